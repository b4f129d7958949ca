// Stands in for DevExpress (DevExpress.Drawing, DevExpress.Drawing.Printing): fonts, margins and paper
// kinds of the reports, mapped onto System.Drawing.
using System.Drawing.Imaging;

namespace DevExpress.Drawing
{
	[Flags]
	public enum DXFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }

	/// <summary>A font of the report controls; converts to and from a System.Drawing font.</summary>
	public class DXFont
	{
		public DXFont(string name, float size, DXFontStyle style = DXFontStyle.Regular, GraphicsUnit unit = GraphicsUnit.Point)
		{
			Name = name; Size = size; Style = style; Unit = unit;
		}

		public DXFont(DXFont prototype, DXFontStyle style) : this(prototype?.Name ?? "Arial", prototype?.Size ?? 10f, style, prototype?.Unit ?? GraphicsUnit.Point) { }

		public string Name { get; }
		public float Size { get; }
		public float SizeInPoints => Unit == GraphicsUnit.Point ? Size : GraphicsUnitConvert(Size, Unit);
		public DXFontStyle Style { get; }
		public GraphicsUnit Unit { get; }
		public bool Bold => (Style & DXFontStyle.Bold) != 0;
		public bool Italic => (Style & DXFontStyle.Italic) != 0;
		public bool Underline => (Style & DXFontStyle.Underline) != 0;
		public bool Strikeout => (Style & DXFontStyle.Strikeout) != 0;

		static float GraphicsUnitConvert(float size, GraphicsUnit unit) => DevExpress.XtraPrinting.GraphicsUnitConverter.Convert(size, unit, GraphicsUnit.Point);

		public Font ToFont() => new Font(Name, Size, (FontStyle)(int)Style, Unit);

		public static implicit operator DXFont(Font font) => font == null ? null : new DXFont(font.Name, font.Size, (DXFontStyle)(int)font.Style, font.Unit);
		public static implicit operator Font(DXFont font) => font?.ToFont();
	}

	public enum DXImageFormat { Png, Bmp, Jpeg, Gif, Tiff, Emf, Wmf, Icon, Svg }

	static class DXImageFormatExt
	{
		internal static ImageFormat ToImageFormat(this DXImageFormat f) => f switch
		{
			DXImageFormat.Bmp => ImageFormat.Bmp,
			DXImageFormat.Jpeg => ImageFormat.Jpeg,
			DXImageFormat.Gif => ImageFormat.Gif,
			DXImageFormat.Tiff => ImageFormat.Tiff,
			_ => ImageFormat.Png
		};
	}

	/// <summary>Page margins in the report's units.</summary>
	public class DXMargins
	{
		public DXMargins() : this(100, 100, 100, 100) { }
		public DXMargins(float left, float right, float top, float bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public float Left { get; set; }
		public float Right { get; set; }
		public float Top { get; set; }
		public float Bottom { get; set; }
		public static implicit operator DXMargins(System.Drawing.Printing.Margins m) => m == null ? null : new DXMargins(m.Left, m.Right, m.Top, m.Bottom);
	}

	public class DXImage
	{
		public DXImage(Image image) { Image = image; }
		public Image Image { get; }
		public static DXImage FromImage(Image image) => image == null ? null : new DXImage(image);
		public static implicit operator DXImage(Image image) => FromImage(image);
		public static implicit operator Image(DXImage image) => image?.Image;
	}
}

namespace DevExpress.Drawing.Printing
{
	/// <summary>
	/// Only five paper kinds are listed in this stub, with the same numbers as
	/// System.Drawing.Printing.PaperKind; the DevExpress enum has many more kinds, so a report that
	/// names any other size cannot be expressed here.
	/// </summary>
	public enum DXPaperKind { Custom = 0, Letter = 1, A3 = 8, A4 = 9, A5 = 11 }

}
