/*
 * Partial model class carrying one settable integer count, with no validation.
 */
namespace IxdaNia.Models
{
    public partial class NextKeys
    {
        /// <summary>
        /// Accepts any int value, including zero and negatives.
        /// </summary>
        public int NumKeys { get; set; }
    }
}
