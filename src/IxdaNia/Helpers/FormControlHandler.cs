using Microsoft.Maui.Handlers;

namespace IxdaNia.Helpers;

public static class FormControlHandler
{
    /// <summary>
    /// Gives the keyboard of every entry a Done key, so a form field can be left without moving to
    /// the next one.
    /// </summary>
    public static void AddDone()
    {
        EntryHandler.Mapper.AppendToMapping(nameof(AddDone), (handler, entry) =>
        {
            if (entry is Entry formEntry)
                formEntry.ReturnType = ReturnType.Done;
        });
    }
}
