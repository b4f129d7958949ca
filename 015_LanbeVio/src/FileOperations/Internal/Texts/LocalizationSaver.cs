/*
 * Writes the localization state held in LocalizationManager back to XML, both in the definition
 * format and in the resource-file format that LocalizationLoader reads. One static routine
 * produces the definition. It writes either through the saver's own writer or into an indented
 * in-memory document returned as bytes. Currencies that match the standard set exactly are left
 * out.
 */
using System.IO;
using System.Linq;
using System.Xml;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Texts
{
    public class LocalizationSaver : XmlSaver
    {
        public LocalizationSaver(string filePath) : base(filePath, null)
        {
        }
        #region Localization

        /// <summary>
        /// Wraps the shared definition writer in the base saver's document start and end calls.
        /// </summary>
        public void WriteLocalizationDefFile()
        {
            WriteStartDocument();
            WriteLocalizationDefinition(GetWriter());
            WriteEndDocument();
        }

        internal static byte[] SerializeLocalizationDefinition()
        {
            // The writer is disposed at the end of the inner block, which flushes its buffered
            // output into the stream before ToArray reads it.
            using var mStream = new MemoryStream();
            using (var writer = XmlWriter.Create(mStream, new XmlWriterSettings { Indent = true, IndentChars = "  " }))
            {
                writer.WriteStartDocument();
                WriteLocalizationDefinition(writer);
                writer.WriteEndDocument();
            }
            return mStream.ToArray();
        }

        private static void WriteLocalizationDefinition(XmlWriter writer)
        {
            writer.WriteStartElement("SYDANIX-AVA-Res");
            writer.WriteAttributeString("Version", "1.0");

            writer.WriteStartElement("Languages");
            // Languages with an empty Index are not written, and the same rule applies to resource
            // files below.
            var langCol = LocalizationManager.Languages.Where( l => !string.IsNullOrEmpty(l.Index));
            foreach (Language l in langCol)
            {
                writer.WriteStartElement("Language");
                WriteString(writer, "Id", l.Id);
                WriteString(writer, "Bezeichnung", l.Bezeichnung);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Currencies");
            var stdCur = CurrencyCollection.CreateStandardCurrencies();
            // A currency is written if its Index is not in the standard set, or if its print
            // appearance or conversion ratio differs from the standard entry. A standard currency
            // that differs only in Bezeichnung or FixedConversionRatio is not written.
            var curCol = LocalizationManager.Currencies.Where( cur => !stdCur.Contains(cur.Index) || (stdCur[cur.Index].PrintAppearance != cur.PrintAppearance || stdCur[cur.Index].ConversionRatio != cur.ConversionRatio));
            foreach (Currency c in curCol)
            {
                writer.WriteStartElement("Currency");
                WriteString(writer, "Kennzeichen", c.Kennzeichen);
                WriteString(writer, "Bezeichnung", c.Bezeichnung);
                WriteInt(writer, "SortId", c.Id);
                // PrintAppearance is left out when it equals Kennzeichen.
                if (c.PrintAppearance != c.Kennzeichen)
                    WriteString(writer, "PrintAppearance", c.PrintAppearance);
                WriteDecimal(writer, "ConversionRatio", c.ConversionRatio, 8);
                WriteBool(writer, "FixedConversionRatio", c.FixedConversionRatio);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ResourceFiles");
            var rfCol = LocalizationManager.ResFiles.Where( rf => !string.IsNullOrEmpty(rf.Index));
            foreach (ResourceFile resFile in rfCol)
            {
                writer.WriteStartElement("ResourceFile");
                WriteString(writer, "Bezeichnung", resFile.Bezeichnung);
                WriteString(writer, "SprachId", resFile.LangId);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // The selections are stored by Index, and LocalizationLoader resolves the stored value
            // through GetResourceFile and GetLangById.
            if (LocalizationManager.SelectedResourceFile != null)
                WriteString(writer, "SelectedResourceFile", LocalizationManager.SelectedResourceFile.Index);
            if (LocalizationManager.SelectedTranslationLanguage != null)
                WriteString(writer, "SelectedTranslationLanguage", LocalizationManager.SelectedTranslationLanguage.Index);
            writer.WriteEndElement();
        }

        #endregion

        #region ResourcenDatei

        /// <summary>
        /// Writes a SprachId and one Key and Value pair per item, without output types, matching
        /// what LocalizationLoader.ReadResourceFile reads.
        /// </summary>
        public void WriteResourceFile(ResourceFile rfFile)
        {
            WriteStartDocument();
            WriteStartElement("SYDANIX-AVA-ResourceFile", "Version", "1.0");
            WriteString("SprachId", rfFile.LangId);
            WriteTranslationPrintCollection(rfFile.Content);
            WriteEndElement();
            WriteEndDocument();
        }

        private void WriteTranslationPrintCollection(PrintTranslationCollection tpCollection)
        {
            WriteStartElement("TranslationPrintDictionary");
            foreach (PrintTranslationItem item in tpCollection)
            {
                WriteStartElement("PrintTranslationItem");
                WriteString("Key", item.Key);
                WriteString("Value", item.Value);

                WriteEndElement();
            }
            WriteEndElement();
        }

        #endregion

    }
}
