/*
 * Serves as the base for loaders that read an XML file into program data. It checks the file's
 * version, hashes the file on disk, reports errors and warnings tagged with FilePath, and parses
 * element values. The parsers report a bad value as a warning (as an error for dates) and return a
 * default instead of throwing, so one bad node does not stop a load. Each protected instance
 * helper forwards to a public static overload with FilePath and Ae, so the statics also work
 * without a loader instance. Subclasses supply GetVersion as the highest version they accept and
 * must set Doc before Version can return anything other than 1.
 */
using LanbeVio.AvaText;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal
{
    /// <summary>
    /// The primary-constructor parameters are copied into Ae and FilePath; FilePath stays settable
    /// afterwards.
    /// </summary>
    public abstract class XmlLoader(string filePath, AvaError ae)
    {
        protected AvaError Ae = ae;
        protected XDocument? Doc;
        private readonly ParseParams _pp = new(null, ae);

        public string FilePath { get; set; } = filePath;
        public decimal Version
        {
            get
            {
                // A missing Doc, root or Version attribute all end up as null here.
                XAttribute? attr = Doc is { Root: not null } ? Doc.Root.Attribute("Version") : null;
                // A file without a Version attribute counts as version 1, whereas GetFileVersion
                // returns 0 for the same file.
                return attr != null ? ConvertUtils.StringToDecimalInternal(attr.Value, null) : 1m;
            }
        }
        public string Md5Hash
        {
            get
            {
                // The hash is taken from the file currently on disk each time the property is
                // read, not from Doc.
                FileStream file = File.OpenRead(FilePath);
                StringBuilder sb = new();
                using MD5 md5Hasher = MD5.Create();

                byte[] bytes = md5Hasher.ComputeHash(file);
                foreach (byte b in bytes)
                {
                    // "X2" gives two uppercase hex digits per byte, so byte 0x0A becomes "0A" and
                    // the 16-byte MD5 becomes a 32-character string.
                    sb.Append(b.ToString("X2"));
                }
                file.Close();
                return sb.ToString();
            }
        }
        protected abstract decimal GetVersion();
        protected decimal VersionOkOrException()
        {
            // With a file version of 3.1 and GetVersion returning 3.0, this throws; an equal or
            // lower version passes and is returned.
            if (Version > GetVersion())
            {
                throw new InvalidOperationException($"Datei wurde in Datei-Version {Version} erstellt. Ihre Programmversion unterstützt maximal Datei-Version {GetVersion()}");
            }

            return Version;
        }
        protected void VersionOkOrException(XElement el)
        {
            // This overload takes the version from an element's content instead of the root
            // attribute, and a value that cannot be parsed is also reported as a warning by
            // ReadDecimal.
            if (ReadDecimal(el) > GetVersion())
            {
                throw new InvalidOperationException($"Datei wurde in Datei-Version {ReadDecimal(el)} erstellt. Ihre Programmversion unterstützt maximal Datei-Version {GetVersion()}");
            }
        }

        protected void AddUnknownNodeError(XElement el)
        {
            Ae.Ct.ThrowIfCancellationRequested();
            if (el.Parent != null)
            {
                // Naming the parent shows where in the tree the unexpected node appeared.
                SendWarning($"Unbekannter Knoten {el.Name} in {el.Parent.Name}");
            }
            else
            {
                SendWarning($"Unbekannter Knoten {el.Name}");
            }
        }

        public static decimal GetFileVersion(string filePath)
        {
            // Loads the whole document on its own, so a version can be checked before a loader is
            // created.
            XDocument doc = XDocument.Load(filePath);
            XAttribute? attr = doc.Root?.Attribute("Version");
            return attr != null ? ConvertUtils.StringToDecimalInternal(attr.Value, null) : 0;
        }

        #region SendError
        /// <summary>
        /// Only error reporting is virtual, so a subclass can redirect errors while warnings always
        /// go to Ae.
        /// </summary>
        protected virtual void SendError(string s, params object[] args)
        {
            SendError(Ae, FilePath, s, args);
        }

        protected void SendWarning(string s, params object[] args)
        {
            SendWarning(Ae, FilePath, s, args);
        }

        protected void SendDebugWarning(string s, params object[] args)
        {
            SendDebugWarning(Ae, FilePath, s, args);
        }

        public static void SendError(AvaError ae, string filepath, string s, params object[] args)
        {
            ae.OnErrorFile(filepath, ErrorType.Error, s, args);
        }

        public static void SendWarning(AvaError ae, string filepath, string s, params object[] args)
        {
            ae.OnErrorFile(filepath, ErrorType.Warning, s, args);
        }
        public static void SendDebugWarning(AvaError ae, string filepath, string s, params object[] args)
        {
            ae.OnErrorFile(filepath, ErrorType.DebugWarning, s, args);
        }
        #endregion

        #region ReadParser
        protected System.Drawing.Color ReadColor(XElement el)
        {
            return ReadColor(el, FilePath, Ae);
        }

        protected decimal ReadDecimal(XElement el)
        {
            return ReadDecimal(el, FilePath, Ae);
        }

        protected int ReadInt(XElement el)
        {
            return ReadInt(el, FilePath, Ae);
        }
        protected bool ReadBool(XElement el)
        {
            return ReadBool(el, FilePath, Ae);
        }

        protected void ReadEnum<TEnum>(XElement el, out TEnum target) where TEnum : struct
        {
            ReadEnum(el, out target, FilePath, Ae);
        }

        protected AvaDateTime ReadAvaDateTime(XElement el)
        {
            return ReadAvaDateTime(el, FilePath, Ae);
        }

        protected List<string> ReadStringList(XElement el, string itemName)
        {
            return ReadStringList(el, itemName, FilePath, Ae);
        }

        protected List<int> ReadIntList(XElement el)
        {
            return ReadIntList(el, FilePath, Ae);
        }

        protected List<decimal> ReadDecimalList(XElement el)
        {
            return ReadDecimalList(el, FilePath, Ae);
        }
        protected ImageAttributes? ReadImage(XElement el)
        {
            return ReadImage(el, FilePath, Ae);
        }
        public static string ReadMultilineString(XElement el)
        {
            // A null element is accepted here, unlike in the other parsers.
            if (el == null || string.IsNullOrEmpty(el.Value))
            {
                return string.Empty;
            }

            // Paragraph and line-break tags in the text become CRLF, so "<p>a</p><p>b</p>" yields
            // "a\r\nb\r\n".
            return el.Value.Replace("<br />", "\r\n").Replace("</p>", "\r\n").Replace("<p>", "");
        }

        #region Static Parser

        public static System.Drawing.Color ReadColor(XElement el, string filePath, AvaError ae)
        {
            // Color.Empty is what the caller gets when FromHtml throws.
            System.Drawing.Color color = System.Drawing.Color.Empty;
            try
            {
                color = System.Drawing.ColorTranslator.FromHtml(el.Value);
            }
            catch
            {
                // The format arguments are given as value, name, so {1} prints the element name
                // and {0} its value.
                ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültige Farbanagabe {1} {0}", el.Value, el.Name.ToString());
            }

            return color;
        }

        public static decimal ReadDecimal(XElement el, string filePath, AvaError ae)
        {
            // When ok is false the warning is sent and whatever StringToDecimal returned is still
            // passed back.
            decimal value = ConvertUtils.StringToDecimal(el.Value, out bool ok, null);
            if (!ok)
            {
                ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültiger Wert Decimal {1} {0}", el.Value, el.Name.ToString());
            }

            return value;
        }

        public static int ReadInt(XElement el, string filePath, AvaError ae)
        {
            // After a failed parse TryParse has set value to 0, which is returned after the
            // warning.
            if (!int.TryParse(el.Value, out int value))
            {
                ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültiger Wert Int {1} {0}", el.Value, el.Name.ToString());
            }

            return value;
        }

        public static bool ReadBool(XElement el, string filePath, AvaError ae)
        {
            // Accepts "true"/"false" in any case and integers as well: "1" gives true, while "0"
            // and "-5" give false.
            if (!bool.TryParse(el.Value, out bool value))
            {
                if (!int.TryParse(el.Value, out int ivalue))
                {
                    // Text that is neither a boolean nor an integer is reported and read as false.
                    ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültiger Wert Bool {1} {0}", el.Value, el.Name.ToString());
                }
                else
                {
                    value = ivalue > 0;
                }
            }
            return value;
        }

        public static void ReadEnum<TEnum>(XElement el, out TEnum target, string filePath, AvaError ae) where TEnum : struct
        {
            // On failure target becomes default(TEnum), and only a debug warning is raised;
            // numeric strings are also accepted by Enum.TryParse.
            if (!Enum.TryParse(el.Value, out target))
            {
                ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Ungültiger Wert Enum {1} {0}", el.Value, el.Name.ToString());
            }
        }

        public static AvaDateTime ReadAvaDateTime(XElement el, string filePath, AvaError ae)
        {
            // An empty value is not reported and gives AvaDateTime(false).
            if (string.IsNullOrEmpty(el.Value))
            {
                return new AvaDateTime(false);
            }

            AvaDateTime value = new(el.Value);
            if (!value.IsValid())
            {
                // An invalid date counts as an error rather than a warning, and the message
                // carries the whole element markup.
                ae.OnErrorFile(filePath, ErrorType.Error, "Ungültiger Wert {1} {0}", el.ToString(), el.Name.ToString());
            }

            return value;
        }

        public static List<string> ReadStringList(XElement el, string itemName, string filePath, AvaError ae)
        {
            List<string> list = [];
            foreach (XElement childEl in el.Elements())
            {

                // Only children named itemName are kept, with surrounding whitespace trimmed; any
                // other child is reported and skipped.
                if (childEl.Name.ToString() == itemName)
                {
                    list.Add(childEl.Value.Trim());
                    continue;
                }
                ae.AddUnknownNodeError(el, filePath);
            }
            return list;
        }

        public static List<int> ReadIntList(XElement el, string filePath, AvaError ae)
        {
            List<int> list = [];
            // Every child is parsed whatever its name, and a value that fails to parse is added as
            // 0, so the list length equals the number of child elements.
            foreach (XElement childEl in el.Elements())
            {
                list.Add(ReadInt(childEl, filePath, ae));
            }

            return list;
        }

        public static List<decimal> ReadDecimalList(XElement el, string filePath, AvaError ae)
        {
            List<decimal> list = [];
            foreach (XElement childEl in el.Elements())
            {
                list.Add(ReadDecimal(childEl, filePath, ae));
            }

            return list;
        }

        public static ImageAttributes? ReadImage(XElement el, string filePath, AvaError ae)
        {
            ImageAttributes image = new();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Alignment":
                        // The image members are fields, which is what lets them be passed as out
                        // arguments.
                        ReadEnum(childEl, out image.Alignment, filePath, ae); break;
                    case "Height":
                        image.Height = ReadInt(childEl, filePath, ae); break;
                    case "Id":
                        image.Id = ReadInt(childEl, filePath, ae); break;
                    case "Reference":
                        ReadEnum(childEl, out image.Reference, filePath, ae); break;
                    case "Source":
                        // Source is not validated; it only goes through ResolveSemiRelativePath.
                        image.Source = ImageAttributeHandler.ResolveSemiRelativePath(childEl.Value); break;
                    case "Width":
                        image.Width = ReadInt(childEl, filePath, ae); break;
                    default: ae.AddUnknownNodeError(el, filePath); break;
                }
            }

            // An image with no usable data becomes null, so callers handle "no image" as a single
            // case.
            return ImageAttributes.IsEmpty(image) ? null : image;
        }

        #endregion
        #endregion

        protected AvaEnumType ReadAvaEnumType(XElement childEl, AvaEnumType defaultType)
        {
            // If the name is not found, a debug warning is sent and defaultType is returned rather
            // than the value InitFromName produced.
            AvaEnumType readType = AvaEnumType.InitFromName(defaultType, childEl.Value, out bool ok, false);
            if (!ok)
            {
                Ae.OnErrorFile(FilePath, ErrorType.DebugWarning, "Eintrag {0} konnte im Enum {1} nicht gefunden werden", childEl.Value, defaultType.GetType().ToString());
                return defaultType;
            }
            return readType;
        }

        protected Tuple<string?, string?> ReadTuple(XElement el)
        {
            string? item1 = null, item2 = null;
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    // An Item1 or Item2 that is missing stays null; if one appears more than once,
                    // its last occurrence wins.
                    case "Item1": item1 = childEl.Value; break;
                    case "Item2": item2 = childEl.Value; break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }

            return new(item1, item2);
        }
    }
}
