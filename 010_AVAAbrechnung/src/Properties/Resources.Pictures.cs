// The pictures of Properties.Resources. The original picture files are not part of the code, so each
// picture is a blank (transparent) placeholder of the size the screens show it in, made in code.
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace AVAAbrechnung.Properties
{
    internal partial class Resources
    {
        /// <summary>Pictures by name, with their size.</summary>
        private static readonly Dictionary<string, Size> Pictures = new()
        {
            ["down"] = new Size(16, 16),
            ["up"] = new Size(16, 16),
            ["Find_16x16"] = new Size(16, 16),
            ["Find_32x32"] = new Size(32, 32),
            ["ExpandCollapseButtonPivotTable_16x16"] = new Size(16, 16),
            ["mb_MT_80_formel_x2"] = new Size(32, 32),
            ["mb_MT_80_kommentar_x2"] = new Size(32, 32),
            ["mb_MT_80_position_x2"] = new Size(32, 32),
            ["mb_MT_80_referenz_x2"] = new Size(32, 32),
            ["mb_MT_80_summe_x2"] = new Size(32, 32),
            ["posauswahl_element"] = new Size(1200, 120),
            ["posauswahl_normal"] = new Size(1200, 120),
            ["posauswahl_uebernehmen"] = new Size(1200, 120),
        };

        /// <summary>Background and button pictures read as PNG file contents, by name, with their size.</summary>
        private static readonly Dictionary<string, Size> PngPictures = new()
        {
            ["mb_MT_80_formel"] = new Size(80, 80),
            ["mb_MT_80_kommentar"] = new Size(80, 80),
            ["mb_MT_80_position"] = new Size(80, 80),
            ["mb_MT_80_referenz"] = new Size(80, 80),
            ["mb_MT_80_summe"] = new Size(80, 80),
            ["ava_5_abrechnung_BG2025_A"] = new Size(1200, 130),
            ["ava_5_abrechnung_BG2025_B"] = new Size(1200, 130),
        };

        private static byte[] Png(Size size)
        {
            using var bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }

        /// <summary>Serves the pictures by name, as the texts are served from the resx file.</summary>
        private sealed class PictureResourceManager : ResourceManager
        {
            public PictureResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
            {
            }

            public override object GetObject(string name) => GetObject(name, null);

            public override object GetObject(string name, CultureInfo culture) =>
                Pictures.TryGetValue(name, out var size)
                    ? new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb)
                    : PngPictures.TryGetValue(name, out size) ? Png(size) : base.GetObject(name, culture);
        }
    }
}
