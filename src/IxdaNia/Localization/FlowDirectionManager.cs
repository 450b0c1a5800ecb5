using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;

namespace IxdaNia.Localization;

/// <summary>
/// The direction that every page binds its FlowDirection to: right to left for a right-to-left
/// language (Arabic, Urdu, Yiddish), left to right for the others.
/// </summary>
public partial class FlowDirectionManager : ObservableObject
{
    public static FlowDirectionManager Manager { get; } = new();

    [ObservableProperty]
    FlowDirection flowDirection;

    /// <summary>Starts from the language already chosen, which may come before the first page.</summary>
    FlowDirectionManager()
    {
        UpdateFlowDirection();
        WeakReferenceMessenger.Default.Register<CultureChangedMessage>(this, (_, _) => UpdateFlowDirection());
    }

    /// <summary>Reads the direction of the culture that the texts are shown in.</summary>
    public void UpdateFlowDirection()
        => FlowDirection = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
}
