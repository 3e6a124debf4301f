/*
 * Border line styles for Excel export styling; only Continuous exists.
 */
namespace Core.DataMapping.Export.Excel.Style
{
    public enum BorderLineStyle
    {
        Continuous
    }
}
