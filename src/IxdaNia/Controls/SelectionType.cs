/*
 * Kinds of selection control; numbering starts at one, so zero matches no member.
 */
namespace IxdaNia.Controls
{
    public enum SelectionType
    {
        Button = 1,
        CheckBox,
        RadioButton
    }
}
