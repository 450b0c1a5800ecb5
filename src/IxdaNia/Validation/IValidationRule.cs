namespace IxdaNia.Validation;

/// <summary>
/// Provides a validation rule interface for checking values.
/// </summary>
public interface IValidationRule<T>
{
	/// <summary>
	/// Validates the provided value against the defined validation criteria.
	/// </summary>
	bool Check(T value);
}
