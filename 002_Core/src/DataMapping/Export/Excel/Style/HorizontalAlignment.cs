/*
 * Horizontal cell alignments that Excel export styling can choose from.
 */
namespace Core.DataMapping.Export.Excel.Style
{
    public enum HorizontalAlignment
    {
        Left,
        Right,
        Center
    }
}
