/*
 * Shows alerts, yes/no dialogs and action sheets on the app's main page, and shows error messages
 * as a timed snackbar. Each dialog passes the flow direction held by FlowDirectionManager, so the
 * dialog follows the current text direction. No state is kept between calls, and every method
 * reads Application.Current.MainPage when it is called.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using IxdaNia.Localization;

namespace IxdaNia.Services;

public class AlertDialogService : IAlertDialogService
{
    public Task DisplayAlertAsync(string title, string message, string cancelButtonLabel)
    {
        return Application.Current.MainPage.DisplayAlert(title, message, cancelButtonLabel,  FlowDirectionManager.Manager.FlowDirection);
    }

    public Task<bool> DisplayDialogAsync(string title, string message, string acceptButtonLabel, string cancelButtonLabel)
    {
        // The returned task gives true when the accept button is chosen and false for cancel.
        return Application.Current.MainPage.DisplayAlert(title, message, acceptButtonLabel, cancelButtonLabel,  FlowDirectionManager.Manager.FlowDirection);
    }

    public Task<string> DisplayActionSheetAsync(string title, string cancel, string destruction, params string[] options)
    {
        return Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, FlowDirectionManager.Manager.FlowDirection, options);
    }

    public Task DisplayErrorSnackbarAsync(string message)
    {
        var cancellationTokenSource = new CancellationTokenSource();
        var snackbarOptions = new SnackbarOptions
        {
            BackgroundColor = Color.FromArgb("B52C2C"),
            TextColor = Colors.White,
            ActionButtonTextColor = Colors.White,
            Font = Microsoft.Maui.Font.SystemFontOfSize(14),
            ActionButtonFont = Microsoft.Maui.Font.SystemFontOfSize(14),
        };
        TimeSpan duration = TimeSpan.FromSeconds(7);

        // The action callback is null, so OK only dismisses the snackbar; otherwise it closes
        // after seven seconds.
        var snackbar = Snackbar.Make(message, null, "OK", duration, snackbarOptions);

        return snackbar.Show(cancellationTokenSource.Token);
    }
}
