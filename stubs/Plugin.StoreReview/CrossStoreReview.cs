// Stand-in for the Plugin.StoreReview package, which is not served here: the phone has no store,
// so a review request is recorded and written out.
namespace Plugin.StoreReview;

public interface IStoreReview
{
    Task RequestReview(bool testMode);
}

public static class CrossStoreReview
{
    public static IStoreReview Current { get; } = new StoreReviewRecorder();
}

public class StoreReviewRecorder : IStoreReview
{
    public int Requests { get; private set; }

    public Task RequestReview(bool testMode)
    {
        Requests++;
        Console.WriteLine("store review requested");
        return Task.CompletedTask;
    }
}
