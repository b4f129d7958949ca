/*
 * Base class for XML writers. The constructor chooses a mode: write to a caller's `XmlWriter`
 * without owning it, or create the target directory and a truncating `FileStream` for a path.
 * `WriteStartDocument` builds the writer on that stream; section writes follow, and
 * `WriteEndDocument` closes writer and stream. The static `Write*` helpers leave out elements
 * holding a default value unless `forceWrite` is set, so readers must treat a missing element as
 * that default. The instance overloads pass the current writer to the static helpers. Other
 * members check whether the file parses as XML and compute its MD5.
 */
using LanbeVio.FileOperations.Access;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal
{
    public class XmlSaver : IDisposable
    {
        protected string FilePath;
        private FileStream _fs;
        private XmlWriter _writer;
        /// <summary>
        /// True only when the saver got a path and no writer. `Dispose` uses it so that a writer
        /// owned by the caller is never disposed here.
        /// </summary>
        private readonly bool _xmlWriterCreated;

        protected readonly XmlWriterSettings XmlSettings;

        public bool FileIsXml => TestFile();

        /// <summary>
        /// A given writer wins and the path is then only stored, not opened. With neither a writer
        /// nor a path, no stream exists and only the static helpers or `HandleHashOnlyMode` can be
        /// used.
        /// </summary>
        protected XmlSaver(string path = null, XmlWriter? writer = null)
        {
            XmlSettings = CreateXmlSettings();

            FilePath = path;
            if (writer != null) { _writer = writer; return; }
            if (string.IsNullOrEmpty(FilePath)) { return; }
            _xmlWriterCreated = true;
            var dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // `FileMode.Create` creates the file or truncates an existing one at construction, so
            // its previous content is gone before anything is written.
            _fs = new FileStream(path, FileMode.Create);
        }

        protected static XmlWriterSettings CreateXmlSettings()
        {
            // Uses two-space indentation; every other setting keeps its `XmlWriterSettings`
            // default, such as UTF-8 encoding and an XML declaration.
            return new XmlWriterSettings { Indent = true, IndentChars = "  " };
        }

        protected void DeleteFile()
        {
            // The own stream is closed first so that the saver's open handle does not block the
            // delete.
            _fs?.Close();
            File.Delete(FilePath);
        }

        protected XmlWriter GetWriter()
        {
            return _writer;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// True only if the file at `FilePath` parses as XML and has a root element. Any failure,
        /// including a missing file, gives false; `FileIsXml` repeats this full parse on every
        /// access.
        /// </summary>
        protected bool TestFile()
        {
            try
            {
                var xDoc = XDocument.Load(FilePath);
                return xDoc.Root != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string Md5Hash
        {
            get
            {
                // Hashes the whole file and prints each byte as two uppercase hex digits, for
                // example 0x0A as `0A`, giving a 32-character string.
                var fileStream = File.OpenRead(FilePath) as Stream;
                var sb = new StringBuilder();
                using (var md5Hash = MD5.Create())
                {
                    foreach (var b in md5Hash.ComputeHash(fileStream))
                        sb.Append(b.ToString("X2"));
                }
                fileStream.Close();
                return sb.ToString();
            }
        }

        ~XmlSaver()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            // The finalizer path does nothing; streams are released only through an explicit
            // `Dispose`.
            if (!disposing) { return; }
            _fs?.Dispose();
            if (_writer != null && _xmlWriterCreated)
            {
                _writer.Dispose();
            }
        }

        public static void WriteColor(XmlWriter writer, string name, Color color, bool forceWrite = false)
        {
            // `Color.Empty` counts as not set. `ColorTranslator.ToHtml` gives a name for known
            // colours and `#RRGGBB` for others.
            if (!forceWrite && color == Color.Empty) { return; }
            writer.WriteElementString(name, ColorTranslator.ToHtml(color));
        }

        public static void WriteString(XmlWriter writer, string name, string? value, bool forceWrite = false)
        {
            if (!forceWrite && string.IsNullOrEmpty(value)) { return; }
            writer.WriteElementString(name, value);
        }

        public static void WriteBool(XmlWriter writer, string name, bool value, bool forceWrite = false)
        {
            // Only true is written by default; with `forceWrite`, false is written as `False`.
            if (!forceWrite && !value) { return; }
            WriteString(writer, name, value.ToString(), forceWrite);
        }

        public static void WriteBool(XmlWriter writer, string name, bool? value, bool forceWrite = false)
        {
            // Null passes this guard, but `ToString` of a null `bool?` is an empty string, so
            // without `forceWrite` the element is still omitted; with it, an empty element is
            // written.
            if (!forceWrite && value == false) { return; }
            WriteString(writer, name, value.ToString(), forceWrite);
        }
        public static void WriteInt(XmlWriter writer, string name, int value, bool forceWrite = false)
        {
            if (!forceWrite && value == 0) { return; }
            WriteString(writer, name, value.ToString(), forceWrite);
        }

        public static void WriteDecimal(XmlWriter writer, string name, decimal value, int digits = 6, bool forceWrite = false)
        {
            if (!forceWrite && value == 0) { return; }
            // Formatted with the internal number format and `digits` decimals, six by default.
            WriteString(writer, name, ConvertUtils.DecimalToString(value, NumberFormatParams.DefaultInternalFormatParams(), digits), forceWrite);
        }

        public static void WriteAvaDateTime(XmlWriter writer, string name, AvaDateTime value, bool forceWrite = false)
        {
            if (!forceWrite && (value == null || !value.IsValid())) { return; }
            // The `?.` only matters with `forceWrite`: a null date then writes an empty element.
            WriteString(writer, name, value?.StoreString, forceWrite);
        }

        public static void WriteEnum<TEnum>(XmlWriter writer, string name, TEnum value, bool forceWrite = false)
        {
            // Any enum member whose name is `None` counts as the default and is left out.
            if (!forceWrite && value.ToString() == "None") { return; }
            WriteString(writer, name, value.ToString(), forceWrite);
        }

        public static void WriteEinheit(XmlWriter writer, EinheitClass eh, bool forceWrite = false)
        {
            if (!forceWrite && EinheitClass.IsSet(eh) == false) { return; }
            WriteString(writer, "Einheit", EinheitClass.ToString(eh, false), forceWrite);
        }

        public static void WriteFormattedText(XmlWriter writer, string name, LargeString text, bool forceWrite = false)
        {
            if (!forceWrite && LargeString.IsEmpty(text)) { return; }
            writer.WriteStartElement(name);
            // Any exception while writing the text is swallowed; the end tag is still written, so
            // the element nesting stays balanced.
            try
            {
                writer.WriteCData((string)text);
            }
            catch (Exception)
            { }

            writer.WriteEndElement();
        }
        public static void WriteMultilineString(XmlWriter writer, string name, string? value)
        {
            if (string.IsNullOrEmpty(value)) { return; }
            writer.WriteStartElement(name);
            // Carriage returns are dropped and line feeds become a literal `<br />`; for example
            // `a\r\nb` is stored as `a<br />b`. There is no `forceWrite`, so an empty value never
            // writes an element.
            writer.WriteCData(value.Replace("\r", "").Replace("\n", "<br />"));
            writer.WriteEndElement();
        }
        protected void WriteMultilineString(string name, string? value)
        {
            WriteMultilineString(GetWriter(), name, value);
        }

        public static void WriteImage(XmlWriter writer, string name, ImageAttributes ia,
            bool forceWrite = false)
        {
            if (!forceWrite && ImageAttributes.IsEmpty(ia))
            {
                return;
            }

            writer.WriteStartElement(name);
            WriteEnum(writer, "Alignment", ia.Alignment);
            WriteInt(writer, "Height", ia.Height);
            WriteInt(writer, "Id", ia.Id);
            WriteEnum(writer, "Reference", ia.Reference);
            // The image path is stored in the form returned by `MakePathSemiRelative` rather than
            // as given.
            WriteString(writer, "Source", ImageAttributeHandler.MakePathSemiRelative(ia.Source));
            WriteInt(writer, "Width", ia.Width);
            writer.WriteEndElement();
        }

        protected void HandleHashOnlyMode()
        {
            // Sends output to `projecthash.hs` in the work directory. This must happen before
            // `WriteStartDocument`, which builds the writer on `_fs`.
            FilePath = Path.Combine(Globals.PathWork, "projecthash.hs");
            _fs = new FileStream(FilePath, FileMode.Create);
        }

        protected void WriteStartDocument()
        {
            // Builds a new writer on `_fs` and replaces any writer set before, including one given
            // to the constructor.
            _writer = XmlWriter.Create(_fs, XmlSettings);
            _writer.WriteStartDocument();
        }

        protected void WriteEndDocument()
        {
            _writer.WriteEndDocument();
            // Closes the writer before the stream so that buffered output is flushed to the file
            // first; the saver cannot write afterwards.
            _writer.Close();
            _fs.Close();
        }

        protected void WriteAttributeString(string name, string value)
        {
            _writer.WriteAttributeString(name, value);
        }
        protected void WriteStartElement(string name)
        {
            _writer.WriteStartElement(name);
        }

        protected void WriteEndElement()
        {
            _writer.WriteEndElement();
        }

        protected void WriteStartElement(string name, string attrName, string attrValue)
        {
            WriteStartElement(name);
            // The attribute is written only when a name is given, so passing null or empty for
            // `attrName` gives a bare start tag.
            if (!string.IsNullOrEmpty(attrName))
                _writer.WriteAttributeString(attrName, attrValue);
        }

        protected void WriteStartElementWithProgramVersion(string name) => WriteStartElementWithProgramVersion(name, null, null);

        protected void WriteStartElementWithProgramVersion(string name, string versionAttrName, string versionAttrValue)
        {
            WriteStartElement(name);
            if (!string.IsNullOrEmpty(versionAttrName))
                _writer.WriteAttributeString(versionAttrName, versionAttrValue);
            // `GetEntryAssembly` can return null, for example when hosted from unmanaged code, so
            // the executing assembly is the fallback; a missing version gives `Unknown`.
            var assemblyForVersion = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            var programVersion = assemblyForVersion.GetName().Version?.ToString()
                             ?? "Unknown";
            _writer.WriteAttributeString("ProgramVersion", programVersion);
        }

        protected void WriteString(string name, string? value, bool forceWrite = false)
        {
            WriteString(_writer, name, value, forceWrite);
        }

        protected void WriteColor(string name, Color color, bool forceWrite = false)
        {
            WriteColor(_writer, name, color, forceWrite);
        }

        protected void WriteBool(string name, bool value, bool forceWrite = false)
        {
            WriteBool(_writer, name, value, forceWrite);
        }

        protected void WriteInt(string name, int value, bool forceWrite = false)
        {
            WriteInt(_writer, name, value, forceWrite);
        }

        protected void WriteDecimal(string name, decimal value, int digits = 6, bool forceWrite = false)
        {
            WriteDecimal(_writer, name, value, digits, forceWrite);
        }

        protected void WriteAvaDateTime(string name, AvaDateTime value, bool forceWrite = false)
        {
            WriteAvaDateTime(_writer, name, value, forceWrite);
        }

        protected void WriteEnum<TEnum>(string name, TEnum value, bool forceWrite = false)
        where TEnum : struct
        {
            WriteEnum(_writer, name, value, forceWrite);
        }

        protected void WriteEinheit(EinheitClass eh)
        {
            WriteEinheit(_writer, eh, false);
        }

        protected void WriteStringList(string name, List<string> content, string itemName, bool forceWrite = false)
        {
            // An empty list writes no wrapper element; items that are empty strings are left out
            // unless `forceWrite` is set.
            if (!forceWrite && content.Count == 0) { return; }
            WriteStartElement(name);
            foreach (var t in content) { WriteString(itemName, t, forceWrite); }
            WriteEndElement();
        }

        protected void WriteIntList(string name, List<int> content, string itemName, bool forceWrite = false)
        {
            if (!forceWrite && content.Count == 0) { return; }
            WriteStartElement(name);
            foreach (int t in content) { WriteInt(itemName, t, true); } //"true" in WriteString because we want a value!
            WriteEndElement();
        }

        protected void WriteFormattedText(string name, LargeString text)
        {
            WriteFormattedText(_writer, name, text, false);
        }

        protected void WriteImage(string name, ImageAttributes ia)
        {
            WriteImage(_writer, name, ia, false);
        }

        protected void WriteTuple(string name, Tuple<string, string>? t)
        {
            // A null tuple writes nothing; an item that is empty is left out of the element.
            if (t == null) { return; }
            WriteStartElement(name);
            WriteString("Item1", t.Item1);
            WriteString("Item2", t.Item2);
            WriteEndElement();
        }
    }
}
