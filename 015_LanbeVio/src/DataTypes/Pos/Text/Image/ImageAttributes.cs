/*
 * Describes an image in a position text: id, source path, size, alignment, reference kind and
 * prefix. Filling it from a GrafikElementA2063 points Source at a file in the work folder's Grafik
 * directory. It then reads that file to set Width and Height in millimetres, capped at a maximum
 * width. Static helpers give null-tolerant comparison, an emptiness test and copying, and Index is
 * derived from Id.
 */
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System;
using System.Drawing;
using System.IO;
using static LanbeVio.FileOperations.Dtr.A2063.Def.GrafikElementA2063;

namespace LanbeVio.DataTypes.Pos.Text.Image
{
    [Serializable]
    public class ImageAttributes : IAvaCollectionItem
    {
        public ImageAlignment Alignment;
        public int Height;
        public int Id;
        public ImageReference Reference;
        public string Source;
        public int Width;
        public string Prefix;

        /// <summary>
        /// Reference and Prefix are not set here and keep their field defaults.
        /// </summary>
        public ImageAttributes(int id, string source, int width, int height, ImageAlignment alignment)
        {
            Alignment = alignment;
            Height = height;
            Id = id;
            Source = source;
            Width = width;
        }

        public string Index { get { return IdToIndex(Id); } }

        public static string IdToIndex(int id)
        {
            // Pads to at least four digits, so 7 gives 0007 while 12345 stays 12345.
            return id.ToString("0000");
        }

        public ImageAttributes(): this(0, "", 40, 30, ImageAlignment.Left)
        {
            Reference = ImageReference.Text;
        }

        /// <summary>
        /// The copy takes Id, Source, size, alignment, Reference and Prefix.
        /// </summary>
        public ImageAttributes(ImageAttributes ia): this(ia.Id, ia.Source, ia.Width, ia.Height, ia.Alignment)
        {
            Reference = ia.Reference;
            Prefix = ia.Prefix;
        }

        public void SetFromGrafiklink(GrafikElementA2063 gra)
        {
            // An unknown format gets no extension, leaving the file name as the bare id.
            string erw = gra.Format switch
            {
                GrafikFormat.Gif => ".gif",
                GrafikFormat.Jpeg => ".jpg",
                GrafikFormat.Png => ".png",
                _ => string.Empty,
            };

            // The file name comes from gra.Id, and this object's own Id is left unchanged.
            this.Source = Path.Combine(Globals.PathWork, "Grafik", $"{gra.Id}{erw}");

            // Reads the image file, so it must exist at Source by now or Image.FromFile throws.
            SetImageDimensions();
        }

        /// <summary>
        /// Converts pixels to millimetres with the stored DPI and scales proportionally down to
        /// maxImportWidth. For example, 1200 x 600 px at 96 dpi is 317.5 x 158.75 mm, and scaling
        /// by 120/317.5 gives 120 x 60.
        /// </summary>
        private void SetImageDimensions(int maxImportWidth = 120)
        {
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(Source))
            {
                // Get Original pixel dimensions
                int widthPx = img.Width;
                int heightPx = img.Height;

                // Bildauflösung aus dem Container holen (DPI = dots per inch)
                float dpiX = img.HorizontalResolution;
                float dpiY = img.VerticalResolution;

                // Originalmaße in mm angeben
                double widthInMm = (widthPx / dpiX) * 25.4;
                double heightInMm = (heightPx / dpiY) * 25.4;

                // Wenn breiter als maxImportWidth, dann scalieren
                if (widthInMm > maxImportWidth)
                {
                    double scale = maxImportWidth / widthInMm;
                    widthInMm = maxImportWidth;
                    heightInMm = heightInMm * scale;
                }

                // Rounding comes after scaling, so each side may be off by up to half a
                // millimetre.
                Width = (int)Math.Round(widthInMm);
                Height = (int)Math.Round(heightInMm);
            }
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            ImageAttributes other = item as ImageAttributes;
            if (other == null) { return false; }
            return ImageAttributes.IsEqual(this, other);
        }

        /// <summary>
        /// Two nulls count as equal. Source is compared by file name only, so the same name in
        /// different folders matches, and Prefix is ignored.
        /// </summary>
        public static bool IsEqual(ImageAttributes ia1, ImageAttributes ia2)
        {
            if (ia1 == null && ia2 == null)
                return true;
            else if (ia1 == null || ia2 == null)
                return false;
            else
                return ia1.Alignment == ia2.Alignment &&
                    ia1.Height == ia2.Height &&
                    ia1.Id == ia2.Id &&
                    ia1.Reference == ia2.Reference &&
                    Path.GetFileName(ia1.Source) == Path.GetFileName(ia2.Source) &&
                    ia1.Width == ia2.Width;
        }

        public override string ToString()
        {
            // The default size and alignment give, for example, __IMG__pic.png|40x30|Left.
            return "__IMG__" + this.Source + "|" + this.Width.ToString() + "x" + this.Height.ToString() + "|" + this.Alignment.ToString();
        }

        public static bool IsEmpty(ImageAttributes ia)
        {
            // Null and an empty Source both count as empty.
            return (ia == null) ? true : string.IsNullOrEmpty(ia.Source);
        }

        public static ImageAttributes Copy(ImageAttributes ia)
        {
            // Null in gives null out; otherwise the copy constructor supplies a new instance.
            return (ia == null) ? null : new ImageAttributes(ia);
        }
    }
}
