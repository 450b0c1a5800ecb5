/*
 * Shared contract that lets buttons and radio buttons act as selectable, valued options.
 */
namespace IxdaNia.Services
{
    public interface ISelection
    {
        bool IsSelected { get; set; }

        object Value { get; set; }
        bool IsDisabled { get; set; }

        event System.EventHandler Clicked;
    }
}
