using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using PhoneHost;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxdaNia.Tests;

/// <summary>
/// The server stand-in, started once for the whole run on a free loopback port; IXDANIA_SERVER
/// points the app at it before the app reads its addresses.
/// </summary>
public static class TestServer
{
    public static readonly string UploadFolder = Directory.CreateTempSubdirectory("ixdania-uploads").FullName;
    public static readonly WebApplication App = StartServer();

    static WebApplication StartServer()
    {
        var app = Server.Program.Build(["--urls", "http://127.0.0.1:0", "--UploadFolder", UploadFolder]);
        app.StartAsync().GetAwaiter().GetResult();
        Environment.SetEnvironmentVariable("IXDANIA_SERVER", app.Urls.First());
        return app;
    }

    /// <summary>Changes a server setting for one test; the returned scope puts it back.</summary>
    public static IDisposable Set(string key, string value)
    {
        var before = App.Configuration[key];
        App.Configuration[key] = value;
        return new Restore(() => App.Configuration[key] = before);
    }

    sealed class Restore(Action restore) : IDisposable
    {
        public void Dispose() => restore();
    }
}

/// <summary>Answers that the phone reads when the app asks (alerts, sheets, pickers).</summary>
public class Answers : TextReader
{
    public Queue<string> Lines { get; } = new();

    public override string ReadLine() => Lines.Count > 0 ? Lines.Dequeue() : null;
}

/// <summary>The phone stand-in, driven the way a user drives it: by the texts on the screen.</summary>
public class TestPhone
{
    public readonly Phone Phone;
    public readonly Answers Answers = new();
    public readonly StringWriter Output = new();
    public string Screen { get; private set; }

    public TestPhone(string folder = null, bool offline = false, string version = "1.0", string build = "1")
    {
        _ = TestServer.App;
        Phone = new Phone(new PhoneOptions
        {
            Folder = folder ?? Directory.CreateTempSubdirectory("ixdania-phone").FullName,
            Offline = offline,
            Version = version,
            Build = build,
            Input = Answers,
            Output = Output,
            Patience = TimeSpan.FromSeconds(15)
        });
    }

    public string Folder => Phone.Options.Folder;

    public T Service<T>() => (T)Phone.Services.GetService(typeof(T));

    public TestPhone Start(params string[] answers)
    {
        Answer(answers);
        Phone.Start();
        Service<Services.IFileService>().UpdateUserFiles([]);
        Screen = Phone.Screen();
        return this;
    }

    public TestPhone Answer(params string[] answers)
    {
        foreach (var answer in answers)
            Answers.Lines.Enqueue(answer);
        return this;
    }

    /// <summary>Runs a console command and shows the screen that follows.</summary>
    public TestPhone Do(string command)
    {
        Phone.Command(command);
        Screen = Phone.Screen();
        return this;
    }

    /// <summary>Awaits the app's own async work on the phone's UI thread.</summary>
    public T Await<T>(Func<Task<T>> work)
    {
        Task<T> task = null;
        Phone.Run(() => task = work());
        return task.Result;
    }

    public TestPhone Refresh()
    {
        Screen = Phone.Screen();
        return this;
    }

    /// <summary>The number of the first element whose line is "kind: text…".</summary>
    public int Find(string kind, string text)
    {
        var match = Regex.Match(Screen, $@"^\[(\d+)\] {kind}: (\([ *]\) )?{Regex.Escape(text)}", RegexOptions.Multiline);
        Assert.True(match.Success, $"no {kind} '{text}' on\n{Screen}");
        return int.Parse(match.Groups[1].Value);
    }

    public TestPhone Tap(string text, string kind = "button") => Do($"tap {Find(kind, text)}");

    public TestPhone Type(string kind, string text, int nth = 0) => Do($"type {Nth(kind, nth)} {text}");

    public TestPhone Pick(string title, string item) => Do($"pick {Find("picker", title)} {item}");

    public int Nth(string kind, int nth)
        => int.Parse(Regex.Matches(Screen, $@"^\[(\d+)\] {kind}", RegexOptions.Multiline)[nth].Groups[1].Value);

    public string Page => Regex.Match(Screen, @"^== (\S+)").Groups[1].Value;

    public bool Rtl => Screen.Split('\n')[0].EndsWith(" rtl");

    /// <summary>What the phone showed since the last screen: alerts, sheets, addresses.</summary>
    public string Shown => Output.ToString();
}

public static class TestPhoneExtensions
{
    public static readonly string Files = MakeFiles();

    /// <summary>Two small PNGs, a PDF, an empty file and a text file.</summary>
    static string MakeFiles()
    {
        var folder = Directory.CreateTempSubdirectory("ixdania-files").FullName;
        byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");
        File.WriteAllBytes(Path.Combine(folder, "page1.png"), png);
        File.WriteAllBytes(Path.Combine(folder, "page2.png"), png);
        File.WriteAllText(Path.Combine(folder, "doc.pdf"), "%PDF-1.4\n%%EOF\n");
        File.WriteAllBytes(Path.Combine(folder, "empty.png"), []);
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "notes");
        return folder;
    }

    public static string PathOf(string name) => Path.Combine(Files, name);

    /// <summary>Opens a route the way the app's own navigation does.</summary>
    public static TestPhone Go(this TestPhone phone, string route)
    {
        phone.Phone.Run(() => phone.Service<Services.INavigationService>().NavigateAsync(route));
        return phone.Refresh();
    }

    /// <summary>Signs in through the login page and the sign-in stand-in: the home page follows.</summary>
    public static TestPhone SignIn(this TestPhone phone) => phone.Go("login").Tap("Sign in");

    /// <summary>A signed-in user at the upload page for Chemung, category Income.</summary>
    public static TestPhone AtUpload(this TestPhone phone)
    {
        phone.SignIn().Tap("Capture documents").Type("search", "Chem").Tap("Chemung", "row").Tap("Continue");
        return phone.Pick("Document category", "Income").Tap("Continue");
    }

    /// <summary>Adds a file through the add-document sheet.</summary>
    public static TestPhone Add(this TestPhone phone, string option, string file, params string[] answers)
    {
        var button = phone.Screen.Contains("] button: Add document") ? "Add document" : "Add another";
        return phone.Answer([option, PathOf(file), .. answers]).Tap(button);
    }
}
