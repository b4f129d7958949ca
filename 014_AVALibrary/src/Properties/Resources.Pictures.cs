// The pictures of Properties.Resources. The original picture files are not part of the code, so each
// picture is a blank (transparent) placeholder of the size the screens show it in, made in code.
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace AVALibrary.Properties
{
    internal partial class Resources
    {
        /// <summary>Pictures stored as PNG bytes, by name, with their size.</summary>
        private static readonly Dictionary<string, Size> PngPictures = new()
        {
            ["Actions_FolderClose"] = new Size(16, 16),
            ["Actions_FolderOpen"] = new Size(16, 16),
            ["ifcTyp_beam"] = new Size(16, 16),
            ["ifcTyp_column"] = new Size(16, 16),
            ["ifcTyp_covering"] = new Size(16, 16),
            ["ifcTyp_curtainwall"] = new Size(16, 16),
            ["ifcTyp_decke"] = new Size(16, 16),
            ["ifcTyp_door"] = new Size(16, 16),
            ["ifcTyp_empty"] = new Size(16, 16),
            ["ifcTyp_folder"] = new Size(16, 16),
            ["ifcTyp_footing"] = new Size(16, 16),
            ["ifcTyp_freeType"] = new Size(16, 16),
            ["ifcTyp_furniture"] = new Size(16, 16),
            ["ifcTyp_none"] = new Size(16, 16),
            ["ifcTyp_plate"] = new Size(16, 16),
            ["ifcTyp_railing"] = new Size(16, 16),
            ["ifcTyp_roof"] = new Size(16, 16),
            ["ifcTyp_room"] = new Size(16, 16),
            ["ifcTyp_stair"] = new Size(16, 16),
            ["ifcTyp_unkown"] = new Size(16, 16),
            ["ifcTyp_wall"] = new Size(16, 16),
            ["ifcTyp_window"] = new Size(16, 16),
            ["kdb_kontakt_anzeigen"] = new Size(32, 32),
            ["kdb_kontakt_export"] = new Size(32, 32),
            ["kdb_kontakt_import"] = new Size(32, 32),
            ["m_Pos_nurAVA_16"] = new Size(16, 16),
            ["m_Pos_unterbrochen_16"] = new Size(16, 16),
            ["m_Pos_verknüpft_16"] = new Size(16, 16),
            ["setup_hg_ava_2025"] = new Size(500, 300),
        };

        /// <summary>Pictures stored as bitmaps, by name, with their size.</summary>
        private static readonly Dictionary<string, Size> BitmapPictures = new()
        {
            ["Arrow_UndoRevertRestore_16xLG_color"] = new Size(16, 16),
            ["ava_druckvorschau_16"] = new Size(16, 16),
            ["ava_textedit_16"] = new Size(16, 16),
            ["Find_16x16"] = new Size(16, 16),
            ["Find_32x32"] = new Size(32, 32),
            ["Next_16x16"] = new Size(16, 16),
            ["Next_32x32"] = new Size(32, 32),
            ["OpenFile_16x16"] = new Size(16, 16),
            ["PenColor_16x16"] = new Size(16, 16),
            ["posauswahl_element"] = new Size(1200, 120),
            ["posauswahl_normal"] = new Size(1200, 120),
            ["posauswahl_uebernehmen"] = new Size(1200, 120),
            ["Prev_16x16"] = new Size(16, 16),
            ["Prev_32x32"] = new Size(32, 32),
            ["refresh"] = new Size(16, 16),
            ["SiGeplanLogo"] = new Size(98, 70),
            ["sydanix_ava2016_icon50x50"] = new Size(50, 50),
        };

        /// <summary>
        /// Makes a new 32-bit ARGB bitmap on every call, so each caller gets its own object that it
        /// may change or dispose without affecting others; a 16×16 entry gives a 16×16 bitmap at 96
        /// dpi.
        /// </summary>
        private static Bitmap BlankBitmap(Size size)
        {
            // A picture file carries its resolution; under Mono a bitmap made in code has none (0),
            // which the screens that copy it (SetResolution) are refused with "Parameter is not valid".
            var bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            bitmap.SetResolution(96, 96);
            return bitmap;
        }

        /// <summary>
        /// Encodes a blank bitmap of the given size as PNG and returns the file bytes, so the
        /// byte[] properties hand out a complete PNG image rather than raw pixels.
        /// </summary>
        private static byte[] BlankPng(Size size)
        {
            // Both the bitmap and the stream are disposed when the method ends; ToArray copies the
            // written bytes out first, so the returned array stays valid afterwards.
            using var bitmap = BlankBitmap(size);
            using var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }

        /// <summary>
        /// Looks the name up in the PNG table first and then in the bitmap table. It returns byte[]
        /// for the first, a Bitmap for the second and null for a name in neither; a new object is
        /// built on every call and nothing is cached.
        /// </summary>
        private static object GetPicture(string name)
        {
            // The tables use the default string comparer, so the lookup is case-sensitive:
            // Find_16x16 is found but find_16x16 is not, and a null name throws
            // ArgumentNullException here.
            if (PngPictures.TryGetValue(name, out var size))
                return BlankPng(size);
            // Only reached when the name isn't in the PNG table, so a name listed in both tables
            // would always come back as PNG bytes.
            if (BitmapPictures.TryGetValue(name, out size))
                return BlankBitmap(size);
            // Null lets PictureResourceManager fall back to its base lookup. The properties below
            // never reach this line, since each passes a name listed in the table that matches its
            // type.
            return null;
        }

        /// <summary>Serves the pictures by name, as the texts are served from the resx file.</summary>
        private sealed class PictureResourceManager : ResourceManager
        {
            /// <summary>
            /// Passes the base name and assembly of the resource file on unchanged; only the lookup
            /// of objects is overridden, so strings still come from the base class.
            /// </summary>
            public PictureResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
            {
            }

            /// <summary>
            /// The culture-less overload forwards with a null culture, so both overloads take the
            /// same path; the base class then uses the current UI culture when a name falls
            /// through.
            /// </summary>
            public override object GetObject(string name) => GetObject(name, null);

            /// <summary>
            /// A picture name wins over any entry of the same name in the resource file; every
            /// other name, e.g. a text key, is answered by the base ResourceManager.
            /// </summary>
            public override object GetObject(string name, CultureInfo culture) =>
                GetPicture(name) ?? base.GetObject(name, culture);
        }

        /// <summary>
        /// Each of these properties builds a new PNG byte array on every read, so reading one twice
        /// gives two distinct arrays with equal contents.
        /// </summary>
        internal static byte[] Actions_FolderClose => (byte[])GetPicture("Actions_FolderClose");

        internal static byte[] Actions_FolderOpen => (byte[])GetPicture("Actions_FolderOpen");

        internal static byte[] ifcTyp_beam => (byte[])GetPicture("ifcTyp_beam");

        internal static byte[] ifcTyp_column => (byte[])GetPicture("ifcTyp_column");

        internal static byte[] ifcTyp_covering => (byte[])GetPicture("ifcTyp_covering");

        internal static byte[] ifcTyp_curtainwall => (byte[])GetPicture("ifcTyp_curtainwall");

        internal static byte[] ifcTyp_decke => (byte[])GetPicture("ifcTyp_decke");

        internal static byte[] ifcTyp_door => (byte[])GetPicture("ifcTyp_door");

        internal static byte[] ifcTyp_empty => (byte[])GetPicture("ifcTyp_empty");

        internal static byte[] ifcTyp_folder => (byte[])GetPicture("ifcTyp_folder");

        internal static byte[] ifcTyp_footing => (byte[])GetPicture("ifcTyp_footing");

        internal static byte[] ifcTyp_freeType => (byte[])GetPicture("ifcTyp_freeType");

        internal static byte[] ifcTyp_furniture => (byte[])GetPicture("ifcTyp_furniture");

        internal static byte[] ifcTyp_none => (byte[])GetPicture("ifcTyp_none");

        internal static byte[] ifcTyp_plate => (byte[])GetPicture("ifcTyp_plate");

        internal static byte[] ifcTyp_railing => (byte[])GetPicture("ifcTyp_railing");

        internal static byte[] ifcTyp_roof => (byte[])GetPicture("ifcTyp_roof");

        internal static byte[] ifcTyp_room => (byte[])GetPicture("ifcTyp_room");

        internal static byte[] ifcTyp_stair => (byte[])GetPicture("ifcTyp_stair");

        internal static byte[] ifcTyp_unkown => (byte[])GetPicture("ifcTyp_unkown");

        internal static byte[] ifcTyp_wall => (byte[])GetPicture("ifcTyp_wall");

        internal static byte[] ifcTyp_window => (byte[])GetPicture("ifcTyp_window");

        internal static byte[] kdb_kontakt_anzeigen => (byte[])GetPicture("kdb_kontakt_anzeigen");

        internal static byte[] kdb_kontakt_export => (byte[])GetPicture("kdb_kontakt_export");

        internal static byte[] kdb_kontakt_import => (byte[])GetPicture("kdb_kontakt_import");

        internal static byte[] m_Pos_nurAVA_16 => (byte[])GetPicture("m_Pos_nurAVA_16");

        internal static byte[] m_Pos_unterbrochen_16 => (byte[])GetPicture("m_Pos_unterbrochen_16");

        internal static byte[] m_Pos_verknüpft_16 => (byte[])GetPicture("m_Pos_verknüpft_16");

        /// <summary>
        /// Like the others, this property takes its size, 500×300, from PngPictures, so changing
        /// the table entry changes the picture without touching the property.
        /// </summary>
        internal static byte[] setup_hg_ava_2025 => (byte[])GetPicture("setup_hg_ava_2025");

        /// <summary>
        /// Each Bitmap property returns a new bitmap on every read; the caller owns it and should
        /// dispose of it, since nothing here keeps or disposes it.
        /// </summary>
        internal static Bitmap Arrow_UndoRevertRestore_16xLG_color => (Bitmap)GetPicture("Arrow_UndoRevertRestore_16xLG_color");

        internal static Bitmap ava_druckvorschau_16 => (Bitmap)GetPicture("ava_druckvorschau_16");

        internal static Bitmap ava_textedit_16 => (Bitmap)GetPicture("ava_textedit_16");

        internal static Bitmap Find_16x16 => (Bitmap)GetPicture("Find_16x16");

        internal static Bitmap Find_32x32 => (Bitmap)GetPicture("Find_32x32");

        internal static Bitmap Next_16x16 => (Bitmap)GetPicture("Next_16x16");

        internal static Bitmap Next_32x32 => (Bitmap)GetPicture("Next_32x32");

        internal static Bitmap OpenFile_16x16 => (Bitmap)GetPicture("OpenFile_16x16");

        internal static Bitmap PenColor_16x16 => (Bitmap)GetPicture("PenColor_16x16");

        internal static Bitmap posauswahl_element => (Bitmap)GetPicture("posauswahl_element");

        internal static Bitmap posauswahl_normal => (Bitmap)GetPicture("posauswahl_normal");

        internal static Bitmap posauswahl_uebernehmen => (Bitmap)GetPicture("posauswahl_uebernehmen");

        internal static Bitmap Prev_16x16 => (Bitmap)GetPicture("Prev_16x16");

        internal static Bitmap Prev_32x32 => (Bitmap)GetPicture("Prev_32x32");

        internal static Bitmap refresh => (Bitmap)GetPicture("refresh");

        internal static Bitmap SiGeplanLogo => (Bitmap)GetPicture("SiGeplanLogo");

        /// <summary>
        /// The property name and the string passed must match the table key exactly; a mismatch
        /// would make GetPicture return null and the property return null.
        /// </summary>
        internal static Bitmap sydanix_ava2016_icon50x50 => (Bitmap)GetPicture("sydanix_ava2016_icon50x50");

    }
}
