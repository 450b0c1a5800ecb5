// Stand-in for CommunityToolkit.Maui's converters: the ones IxdaNia's XAML and code use.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>A converter that can also be written as a markup extension, {toolkit:Name}.</summary>
public abstract class BaseConverter : IValueConverter, IMarkupExtension<IValueConverter>
{
    public abstract object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

    public virtual object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();

    public IValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;
}

public class InvertedBoolConverter : BaseConverter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;

    public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;
}

public class IntToBoolConverter : BaseConverter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is int i && i != 0;
}

public class EnumToBoolConverter : BaseConverter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => Equals(value, parameter);
}

/// <summary>Runs its converters in order, each on the result of the one before.</summary>
[ContentProperty(nameof(Converters))]
public class MultiConverter : BaseConverter
{
    public List<IValueConverter> Converters { get; } = [];

    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => Converters.Aggregate(value, (current, converter) => converter.Convert(current, targetType, parameter, culture));
}
