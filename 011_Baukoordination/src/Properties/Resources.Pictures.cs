// The pictures of Properties.Resources. The original picture files are not part of the code, so each
// picture is a blank (transparent) placeholder of the size the screens show it in, made in code.
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Baukoordination.Properties
{
    internal partial class Resources
    {
        /// <summary>Pictures by name, with their size.</summary>
        private static readonly Dictionary<string, Size> Pictures = new()
        {
            ["ava_variable_16"] = new Size(16, 16),
            ["kdb_kontakt_import"] = new Size(16, 16),
            ["Save_6530"] = new Size(16, 16),
            ["SiGeplanLogo"] = new Size(200, 50),
        };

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
                    : base.GetObject(name, culture);
        }
    }
}
