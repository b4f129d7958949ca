/*
 * Declares a filter contract in which each style kind goes in and a style of the same kind comes
 * back, while an image is handled through a void call that can only act on the object it is given.
 */
using LanbeVio.DataTypes.Pos.Text.Image;

#nullable disable
namespace LanbeVio.AvaText.Tree;

public interface IStyleFilter
{
    // Filter für Styles
    FontStyle Filter(FontStyle style);
    ParagraphStyle Filter(ParagraphStyle style);
    TableRowStyle Filter(TableRowStyle style);
    TableCellStyle Filter(TableCellStyle style);
    TableStyle Filter(TableStyle style);

    // Filter für Images
	void FilterImage(ImageAttributes img);
}
