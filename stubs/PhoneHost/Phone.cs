// The phone that IxdaNia runs on here: it starts the program as Android's MainApplication does,
// gives window and shell their (screenless) handlers, answers alerts, sheets and pickers from its
// input, and shows the current screen as text.
using System.Collections.Concurrent;
using System.Text;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace PhoneHost;

public class PhoneOptions
{
    /// <summary>The phone's folder: preferences, secure storage and the app's data live there.</summary>
    public string Folder { get; set; } = Path.Combine(Environment.CurrentDirectory, ".phone");
    public bool Offline { get; set; }
    public string Version { get; set; } = "1.0";
    public string Build { get; set; } = "1";
    public TextReader Input { get; set; } = Console.In;
    public TextWriter Output { get; set; } = Console.Out;
    /// <summary>How long one command may keep the app busy before the screen is shown anyway.</summary>
    public TimeSpan Patience { get; set; } = TimeSpan.FromSeconds(30);
}

public class Phone
{
    readonly PhoneLoop loop = new();
    readonly PhoneConnectivity connectivity = new();
    readonly List<(Element Element, object Item)> targets = [];
    Window window;

    public Phone(PhoneOptions options)
    {
        Options = options;
        Directory.CreateDirectory(options.Folder);
    }

    public PhoneOptions Options { get; }

    /// <summary>What the phone showed since the last screen: browser addresses, alerts, exceptions.</summary>
    public List<string> Shown { get; } = [];

    public Shell Shell => (Shell)window.Page;

    public Page CurrentPage => Shell.Navigation.ModalStack.LastOrDefault() ?? Shell.CurrentPage;

    public string Route => Shell.CurrentState?.Location?.ToString();

    public bool Online { get => connectivity.Online; set => connectivity.Online = value; }

    /// <summary>The app's own services, as MauiProgram registered them.</summary>
    public IServiceProvider Services { get; private set; }

    /// <summary>Starts the program as MainApplication.CreateMauiApp does, then lets it settle.</summary>
    public void Start()
    {
        SynchronizationContext.SetSynchronizationContext(loop);
        DispatcherProvider.SetCurrent(new PhoneDispatcherProvider(new PhoneDispatcher(loop)));
        Essentials.Install(this, connectivity, Options.Folder);
        connectivity.Online = !Options.Offline;
        Run(() =>
        {
            var mauiApp = IxdaNia.MauiProgram.CreateMauiApp();
            Services = mauiApp.Services;
            var context = new MauiContext(new PhoneServices(mauiApp.Services, this));
            var app = mauiApp.Services.GetRequiredService<IApplication>();
            window = (Window)app.CreateWindow(null);
            window.Handler = new PhoneHandler(context);
            window.Page.Handler = new PhoneHandler(context);
            // The shell is on the screen now that it has a handler: an alert it was asked for
            // before, during its load, comes up, as it does once Android has attached the window.
            typeof(Page).GetMethod("FlushPendingActions", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(window.Page, [window, EventArgs.Empty]);
            return Task.CompletedTask;
        });
    }

    /// <summary>Runs the work on the phone's UI thread until the app has finished reacting.</summary>
    public void Run(Func<Task> work)
    {
        Task task = null;
        loop.Post(_ =>
        {
            try
            {
                task = work();
            }
            catch (Exception e)
            {
                Show($"exception: {e.GetType().Name}: {e.Message}");
            }
        }, null);
        loop.RunUntilIdle(() => task?.IsCompleted == false || CommandsRunning(), e => Show($"exception: {e.GetType().Name}: {e.Message}"), Options.Patience);
    }

    /// <summary>Whether a command of the current page's view model is still at work.</summary>
    bool CommandsRunning()
    {
        var viewModel = window?.Page is Shell ? CurrentPage?.BindingContext : null;
        return viewModel?.GetType().GetProperties()
            .Where(p => typeof(IAsyncRelayCommand).IsAssignableFrom(p.PropertyType))
            .Any(p => (p.GetValue(viewModel) as IAsyncRelayCommand)?.IsRunning == true) == true;
    }

    /// <summary>One console command: tap N, type N text, pick N text, offline, online.</summary>
    public void Command(string line)
    {
        var parts = line.Trim().Split(' ', 3);
        var index = parts.Length > 1 && int.TryParse(parts[1], out var n) ? n - 1 : -1;
        var target = index >= 0 && index < targets.Count ? targets[index] : default;
        var text = parts.Length > 2 ? parts[2] : "";
        switch (parts[0])
        {
            case "offline":
                Online = false;
                break;
            case "online":
                Online = true;
                break;
            case "tap" when target.Element != null:
                Run(() => Tap(target.Element, target.Item));
                break;
            case "type" when target.Element is InputView input:
                Run(() => { input.Text = text; return Task.CompletedTask; });
                break;
            case "pick" when target.Element is Picker picker:
                Run(() => { picker.SelectedIndex = picker.Items.IndexOf(text); return Task.CompletedTask; });
                break;
            default:
                Show($"? {line} (commands: tap N, type N text, pick N text, offline, online, quit)");
                break;
        }
    }

    static Task Tap(Element element, object item)
    {
        switch (element)
        {
            case Button button:
                ((IButton)button).Clicked();
                return (button.Command as IAsyncRelayCommand)?.ExecutionTask ?? Task.CompletedTask;
            case ToolbarItem toolbarItem:
                ((IMenuItemController)toolbarItem).Activate();
                return (toolbarItem.Command as IAsyncRelayCommand)?.ExecutionTask ?? Task.CompletedTask;
            case CheckBox checkBox:
                checkBox.IsChecked = !checkBox.IsChecked;
                break;
            case RadioButton radioButton:
                radioButton.IsChecked = true;
                break;
            case ListView listView:
                listView.NotifyRowTapped(listView.ItemsSource.Cast<object>().ToList().IndexOf(item), null);
                break;
            case SelectableItemsView itemsView:
                itemsView.SelectedItem = item;
                break;
            case View view:
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.Command?.Execute(tap.CommandParameter);
                break;
        }
        return Task.CompletedTask;
    }

    /// <summary>Writes a line at once, and keeps it for the tests.</summary>
    public void Show(string line)
    {
        Shown.Add(line);
        Options.Output.WriteLine(line);
    }

    /// <summary>Asks for one line of input: the answer to an alert, a sheet or a picker.</summary>
    public string Ask(string prompt)
    {
        Show(prompt);
        return Options.Input.ReadLine();
    }

    internal Task<bool> Alert(Page page, AlertArguments arguments)
    {
        var buttons = new[] { arguments.Accept, arguments.Cancel }.Where(b => b != null);
        var answer = Ask($"alert: {arguments.Title} | {arguments.Message} | {string.Join(", ", buttons)}")?.Trim();
        return Task.FromResult(arguments.Accept != null && answer == arguments.Accept);
    }

    internal Task<string> Sheet(Page page, ActionSheetArguments arguments)
    {
        var options = arguments.Buttons.Append(arguments.Destruction).Append(arguments.Cancel).Where(b => b != null).ToList();
        var answer = Ask($"sheet: {arguments.Title} | {string.Join(", ", options)}")?.Trim();
        return Task.FromResult(options.Contains(answer) ? answer : arguments.Cancel);
    }

    /// <summary>The current screen: a header, then each visible element, actionable ones numbered.</summary>
    public string Screen()
    {
        targets.Clear();
        var page = CurrentPage;
        var text = new StringBuilder();
        text.AppendLine($"== {page?.GetType().Name} {Route}{(page?.FlowDirection == FlowDirection.RightToLeft ? " rtl" : "")}");
        if (page != null)
        {
            foreach (var toolbarItem in page.ToolbarItems)
                Add(text, toolbarItem, null, $"toolbar: {(string.IsNullOrEmpty(toolbarItem.Text) ? "menu" : toolbarItem.Text)}");
            Walk(page, text, null);
        }
        Shown.Clear();
        return text.ToString();
    }

    public void PrintScreen()
    {
        try
        {
            Options.Output.Write(Screen());
        }
        catch (Exception e)
        {
            Show($"exception: {e.GetType().Name}: {e.Message}");
        }
    }

    void Add(StringBuilder text, Element element, object item, string description)
    {
        targets.Add((element, item));
        text.AppendLine($"[{targets.Count}] {description}");
    }

    static string LabelText(Label label)
        => (label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text)?.ReplaceLineEndings(" ");

    void Walk(Element element, StringBuilder text, List<string> row)
    {
        if (element is VisualElement { IsVisible: false })
            return;

        switch (element)
        {
            case Button button:
                Add(text, button, null, $"button: {button.Text}");
                return;
            case Picker picker:
                Add(text, picker, null, $"picker: {picker.Title} = {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "")} [{string.Join(", ", picker.Items)}]");
                return;
            case SearchBar searchBar:
                Add(text, searchBar, null, $"search: {searchBar.Text}");
                return;
            case Entry entry:
                Add(text, entry, null, $"entry{(string.IsNullOrEmpty(entry.Placeholder) ? "" : $" ({entry.Placeholder})")}: {entry.Text}");
                return;
            case CheckBox checkBox:
                Add(text, checkBox, null, $"checkbox: [{(checkBox.IsChecked ? "x" : " ")}]");
                return;
            case RadioButton radioButton:
                Add(text, radioButton, null, $"radio: ({(radioButton.IsChecked ? "*" : " ")}) {radioButton.Content}");
                return;
            case ActivityIndicator { IsRunning: true }:
                text.AppendLine("spinner");
                return;
            case ListView listView:
                if (listView.Header is Element header)
                    Walk(header, text, row);
                foreach (var item in listView.ItemsSource ?? Array.Empty<object>())
                {
                    var template = listView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, listView) : listView.ItemTemplate;
                    var cell = template?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
                    cell.BindingContext = item;
                    cell.Parent = listView;
                    WalkRow(listView, item, cell is ViewCell viewCell ? viewCell.View : cell is TextCell textCell ? new Label { Text = textCell.Text } : null, text);
                }
                return;
            case ItemsView itemsView:
                foreach (var item in itemsView.ItemsSource ?? Array.Empty<object>())
                {
                    var view = itemsView.ItemTemplate?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    WalkRow(itemsView, item, view, text);
                }
                return;
            case Label label when label.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                Add(text, label, null, $"link: {LabelText(label)}");
                return;
            case Label label:
                if (!string.IsNullOrEmpty(LabelText(label)))
                {
                    if (row != null)
                        row.Add(LabelText(label));
                    else
                        text.AppendLine($"label: {LabelText(label)}");
                }
                return;
            case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                var words = new List<string>();
                foreach (var child in ((IVisualTreeElement)view).GetVisualChildren())
                    Walk((Element)child, new StringBuilder(), words);
                Add(text, view, null, $"link: {string.Join(" ", words)}");
                return;
        }

        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
            if (child is Element childElement)
                Walk(childElement, text, row);
    }

    void WalkRow(Element list, object item, View view, StringBuilder text)
    {
        var words = new List<string>();
        var inner = new StringBuilder();
        var rowIndex = targets.Count;
        targets.Add((list, item));
        if (view != null)
            Walk(view, inner, words);
        text.AppendLine($"[{rowIndex + 1}] row: {(words.Count > 0 ? string.Join(" | ", words) : item?.ToString())}");
        text.Append(inner);
    }
}

/// <summary>The UI thread: work posted to it runs in order on the thread that pumps it.</summary>
class PhoneLoop : SynchronizationContext
{
    readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = [];
    int operations;

    public Thread Thread { get; private set; }

    public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

    public override void Send(SendOrPostCallback d, object state)
    {
        if (Thread.CurrentThread == Thread)
        {
            d(state);
            return;
        }
        using var done = new ManualResetEventSlim();
        Post(_ => { d(state); done.Set(); }, null);
        done.Wait();
    }

    public override SynchronizationContext CreateCopy() => this;

    /// <summary>async void methods count themselves in and out here.</summary>
    public override void OperationStarted() => Interlocked.Increment(ref operations);

    public override void OperationCompleted() => Interlocked.Decrement(ref operations);

    /// <summary>
    /// Pumps until the work is done, no async void method is still running and nothing new comes for
    /// a moment, or until patience runs out.
    /// </summary>
    public void RunUntilIdle(Func<bool> working, Action<Exception> onError, TimeSpan patience)
    {
        Thread = Thread.CurrentThread;
        var deadline = DateTime.UtcNow + patience;
        while (DateTime.UtcNow < deadline)
        {
            var busy = working() || Volatile.Read(ref operations) > 0;
            if (queue.TryTake(out var work, busy ? 20 : 100))
            {
                try
                {
                    work.Callback(work.State);
                }
                catch (Exception e)
                {
                    onError(e);
                }
            }
            else if (!busy)
            {
                return;
            }
        }
    }
}

class PhoneDispatcher(PhoneLoop loop) : IDispatcher
{
    public bool IsDispatchRequired => Thread.CurrentThread != loop.Thread;

    public bool Dispatch(Action action)
    {
        loop.Post(_ => action(), null);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new PhoneTimer(this);
}

class PhoneTimer(PhoneDispatcher dispatcher) : IDispatcherTimer
{
    Timer timer;

    public TimeSpan Interval { get; set; }
    public bool IsRepeating { get; set; } = true;
    public bool IsRunning => timer != null;
    public event EventHandler Tick;

    public void Start() => timer ??= new Timer(_ =>
    {
        if (!IsRepeating)
            Stop();
        dispatcher.Dispatch(() => Tick?.Invoke(this, EventArgs.Empty));
    }, null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);

    public void Stop()
    {
        timer?.Dispose();
        timer = null;
    }
}

class PhoneDispatcherProvider(IDispatcher dispatcher) : IDispatcherProvider
{
    public IDispatcher GetForCurrentThread() => dispatcher;
}

/// <summary>A handler with no screen behind it: it gives the element the services to make pages from.</summary>
class PhoneHandler(IMauiContext context) : IViewHandler
{
    public IElement VirtualView { get; private set; }
    IView IViewHandler.VirtualView => VirtualView as IView;
    public object PlatformView => null;
    public IMauiContext MauiContext => context;
    public bool HasContainer { get; set; }
    public object ContainerView => null;
    public void SetMauiContext(IMauiContext mauiContext) { }
    public void SetVirtualView(IElement view) => VirtualView = view;
    public void UpdateValue(string property) { }
    public void Invoke(string command, object args = null) { }
    public void DisconnectHandler() => VirtualView = null;
    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
}

/// <summary>The app's services, with the phone answering MAUI's alerts and action sheets.</summary>
class PhoneServices(IServiceProvider services, Phone phone) : IServiceProvider, IKeyedServiceProvider
{
    public object GetService(Type serviceType) => services.GetService(serviceType);

    public object GetKeyedService(Type serviceType, object serviceKey) => serviceKey switch
    {
        "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)phone.Alert,
        "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)phone.Sheet,
        _ => (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey)
    };

    public object GetRequiredKeyedService(Type serviceType, object serviceKey)
        => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}.");
}
