namespace IxdaNia.Localization;

/// <summary>
/// {i18n:Translate Name=Key}: a binding to the key's text in the current language, which follows a
/// language change.
/// </summary>
[ContentProperty(nameof(Name))]
public class TranslateExtension : IMarkupExtension<BindingBase>
{
    public string Name { get; set; }

    public BindingBase ProvideValue(IServiceProvider serviceProvider)
        => new Binding($"[{Name}]", BindingMode.OneWay, source: LocalizationManager.Manager);

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
