/*
 * Puts a SearchBar above a single-selection CollectionView inside the text input layout. Each
 * outer bindable property is forwarded to the inner controls by a binding whose source is the
 * ComboBox itself, so the forwarding works whatever BindingContext the parent sets. Typed text
 * flows out through SearchText and the search runs through SearchCommand. A tapped row flows back
 * through SelectedItem.
 */
using System.Collections;
using System.Windows.Input;
using IxdaNia.Behavior;
using Syncfusion.Maui.Toolkit.TextInputLayout;

namespace IxdaNia.Controls
{
    /// <summary>
    /// A search box over a list: every change of the text runs SearchCommand with it, the list of
    /// ItemsSource shows while IsListVisible, and choosing a row sets SelectedItem.
    /// </summary>
    public class ComboBox : SfTextInputLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ComboBox));

        /// <summary>
        /// Two-way, so a row tapped in the list reaches the bound view model, and a value set there
        /// selects the row.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ComboBox), null, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to true, so the list shows until a binding turns it off.
        /// </summary>
        public static readonly BindableProperty IsListVisibleProperty = BindableProperty.Create(nameof(IsListVisible), typeof(bool), typeof(ComboBox), true);

        public static readonly BindableProperty SearchCommandProperty = BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(ComboBox));

        /// <summary>
        /// Two-way, so the search bar text is mirrored in both directions.
        /// </summary>
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(nameof(SearchText), typeof(string), typeof(ComboBox), null, BindingMode.TwoWay);

        public ComboBox()
        {
            var searchBar = new SearchBar();
            searchBar.Behaviors.Add(new TextChangedBehavior());
            // The source is this control rather than the BindingContext, so a page that binds
            // SearchText on the ComboBox sees what the user types.
            searchBar.SetBinding(SearchBar.TextProperty, new Binding(nameof(SearchText), BindingMode.TwoWay, source: this));
            searchBar.SetBinding(SearchBar.SearchCommandProperty, new Binding(nameof(SearchCommand), source: this));

            // Single selection, because SelectedItem holds one object.
            var list = new CollectionView { SelectionMode = SelectionMode.Single };
            list.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: this));
            list.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding(nameof(SelectedItem), BindingMode.TwoWay, source: this));
            list.SetBinding(IsVisibleProperty, new Binding(nameof(IsListVisible), source: this));

            Content = new VerticalStackLayout { Children = { searchBar, list } };
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public bool IsListVisible { get => (bool)GetValue(IsListVisibleProperty); set => SetValue(IsListVisibleProperty, value); }

        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }

        public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }
    }
}
