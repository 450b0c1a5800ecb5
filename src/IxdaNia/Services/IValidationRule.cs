/*
 * A single validation rule whose Check reports whether a value passes.
 */
namespace IxdaNia.Services
{
    public interface IValidationRule<T>
    {
        bool Check(T value);
    }
}
