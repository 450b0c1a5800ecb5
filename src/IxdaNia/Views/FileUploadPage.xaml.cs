/*
 * Builds the file upload page in code. The constructor binds the page to the view model, makes its
 * flow direction follow that view model, and sets the file list's row template. Each row is built
 * by the nested template class: a thumbnail on the left, and on the right the name, the size in
 * MB, and preview and remove buttons. The row controls bind to the file item. The buttons look up
 * the page's FileUploadViewModel for their commands and pass the item as the parameter. Resources
 * are looked up on the page first, then on the application.
 */
namespace IxdaNia.Views;

#region Using Statements

using CommunityToolkit.Maui.Converters;
using IxdaNia.Constants;
using IxdaNia.Localization;
using IxdaNia.Models;
using IxdaNia.ViewModels;

#endregion

public partial class FileUploadPage : ContentPage
{
    #region Constructors

    public FileUploadPage(FileUploadViewModel viewModel)
	{
		InitializeComponent();
        Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });
        BindingContext = viewModel;
		// The path is resolved against the view model set just above, so that view model must
		// expose FlowDirectionManager with a FlowDirection property.
		this.SetBinding(VisualElement.FlowDirectionProperty, "FlowDirectionManager.FlowDirection");
        // Each row of the file list is the cell that UserFileCellTemplate builds.
        UserFileList.ItemTemplate = new DataTemplate(new UserFileCellTemplate(this).LoadDataTemplate);
        // Tapping a file offers its actions (preview, remove).
        UserFileList.ItemTapped += (_, e) => viewModel.DisplayFileActionsCommand.Execute(e.Item);
    }

    #endregion

    private sealed partial class UserFileCellTemplate(FileUploadPage root)
    {
        /// <summary>
        /// The DataTemplate calls this for every row it creates. It builds a new ViewCell each
        /// time, so no control is shared between rows.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // The Auto column sizes to the thumbnail, and the Star column gives the details all
            // remaining width.
            var cellGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)
                },
                ColumnSpacing = 16,
                Padding = new Thickness(0, 8)
            };

            var thumbnail = new Image
            {
                Aspect = Aspect.AspectFit,
                MaximumHeightRequest = 150,
                MaximumWidthRequest = 125
            };
            // The converter is looked up by key, so it can be defined on the page or in
            // application resources.
            thumbnail.SetBinding(Image.SourceProperty, new Binding(nameof(UserFile.Source),
                converter: (IValueConverter)FindResource("PDFThumbnailConverter")));
            Grid.SetColumn(thumbnail, 0);
            cellGrid.Children.Add(thumbnail);

            // There are four Auto rows, one each for the name, the size, the preview button and
            // the remove button.
            var detailsGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                },
                RowSpacing = 4
            };
            Grid.SetColumn(detailsGrid, 1);

            var fileNameLabel = new Label
            {
                Style = (Style)FindResource("BoldLabel"),
                LineBreakMode = LineBreakMode.WordWrap
            };
            fileNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFile.FileName)));
            Grid.SetRow(fileNameLabel, 0);
            detailsGrid.Children.Add(fileNameLabel);

            var fileSizeLabel = new Label();
            // The byte count goes through BytesToMBConverter, and the result is placed in "{0}
            // MB". For example, a converted value of 2.5 shows as "2.5 MB".
            fileSizeLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFile.FileSizeInBytes),
                converter: (IValueConverter)FindResource("BytesToMBConverter"),
                stringFormat: "{0} MB"));
            Grid.SetRow(fileSizeLabel, 1);
            detailsGrid.Children.Add(fileSizeLabel);

            var previewButton = new Button
            {
                Style = (Style)FindResource("SmallPrimaryButton")
            };
            // The preview button shows only when the item's Type equals FileType.Image. For any
            // other type it is hidden.
            previewButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(UserFile.Type),
                converter: new EnumToBoolConverter(),
                converterParameter: FileType.Image));
            // The row's binding context is the file item, so the command is taken from the nearest
            // ancestor whose binding context is a FileUploadViewModel.
            previewButton.SetBinding(Button.CommandProperty, new Binding("PreviewUserFileCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FileUploadViewModel))));
            // No service provider is passed to ProvideValue here, and its result is bound as the
            // button's localized text.
            previewButton.SetBinding(Button.TextProperty,
                new TranslateExtension { Name = "PreviewButton" }.ProvideValue(null));
            // "." binds the whole file item, so the command receives the tapped row's item.
            previewButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            var previewIcon = new FontImageSource
            {
                FontFamily = "FontAwesome",
                Glyph = "\uf002",
                Size = 16
            };
            // The icon is white in the light theme and black in the dark theme.
            previewIcon.SetAppThemeColor(FontImageSource.ColorProperty, Colors.White, Colors.Black);
            previewButton.ImageSource = previewIcon;
            Grid.SetRow(previewButton, 2);
            detailsGrid.Children.Add(previewButton);

            var removeButton = new Button
            {
                Style = (Style)FindResource("ErrorButton")
            };
            // This uses the same ancestor lookup as the preview button, so both buttons act on the
            // page's view model.
            removeButton.SetBinding(Button.CommandProperty, new Binding("RemoveUserFileCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FileUploadViewModel))));
            removeButton.SetBinding(Button.TextProperty,
                new TranslateExtension { Name = "RemoveButton" }.ProvideValue(null));
            removeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            var removeIcon = new FontImageSource
            {
                FontFamily = "FontAwesome",
                Glyph = "\uf1f8",
                Size = 16
            };
            removeIcon.SetAppThemeColor(FontImageSource.ColorProperty, Colors.White, Colors.Black);
            removeButton.ImageSource = removeIcon;
            Grid.SetRow(removeButton, 3);
            detailsGrid.Children.Add(removeButton);

            cellGrid.Children.Add(detailsGrid);

            return new ViewCell { View = cellGrid };
        }

        /// <summary>
        /// If neither the page nor the application defines the key, the application dictionary's
        /// indexer throws, and building the row fails.
        /// </summary>
        private object FindResource(string key)
        {
            if (root.Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
