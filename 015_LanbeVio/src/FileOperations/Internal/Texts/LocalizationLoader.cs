/*
 * Loads the localization definition file and single translation resource files into the static
 * LocalizationManager state. The file path, document, error list and reporting helpers come from
 * the XmlLoader base. ReadVocResourceManagerDefinition appends languages, currencies and
 * registered resource files, then sets the selected translation language and resource file, and on
 * any exception it falls back to a standard resource file. ReadResourceFile(string, ...) loads one
 * translation file and merges it with a standard collection, so the result holds every standard
 * key. Within the definition, the selected resource file is resolved only after all ResourceFiles
 * entries have been registered.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.FileOperations.Internal.Texts
{
    public class LocalizationLoader : XmlLoader
    {
        /// <summary>
        /// The directory passed to every ResourceFile created by ReadResourceFile.
        /// </summary>
        private readonly string _resourcePath;

        #region Constructor
        /// <summary>
        /// The base loader gets an empty file path, and each read method sets FilePath itself
        /// before loading.
        /// </summary>
        public LocalizationLoader(string resourcePath, AvaError ae) : base("", ae)
        {
            this._resourcePath = resourcePath;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Reset to false at the start of each definition read. It is set to true only when that
        /// read added no Error or Fatal entry.
        /// </summary>
        internal bool DefinitionLoadedSuccessfully { get; private set; }

        public void ReadVocResourceManagerDefinition(string filePath)
        {
            DefinitionLoadedSuccessfully = false;
            FilePath = filePath;
            // A missing file returns quietly, with no error sent and no fallback resource file
            // added, and DefinitionLoadedSuccessfully stays false.
            if (!File.Exists(FilePath))
                return;

            // Recording the list length lets the success check consider only errors added by this
            // read, not earlier entries in the shared AvaError.
            var startErrorCount = this.Ae.ErrorList.Count;
            string selectedResourceFile = null;

            try
            {
                Doc = XDocument.Load(FilePath);
                // An empty document is turned into an exception so it takes the same fallback path
                // as a parse failure.
                if (Doc.Root == null)
                    throw new XmlException(Resources.LocalizationLoader_FileHasNoContent);
                VersionOkOrException();
                foreach (var element in Doc.Root.Elements())
                {
                    switch (element.Name.ToString())
                    {
                        case "Languages":
                            // The static LocalizationManager collections are passed by ref, and
                            // the readers append entries to that shared state.
                            ReadLanguages(ref LocalizationManager.Languages, element);
                            break;
                        case "Currencies":
                            ReadCurrencies(ref LocalizationManager.Currencies, element);
                            break;
                        case "ResourceFiles":
                            ReadResourceFile(element);
                            break;
                        case "SelectedResourceFile":
                            // The name is only stored here. It is applied after the loop, once all
                            // ResourceFiles entries are registered, so the element order in the
                            // file does not matter for this lookup.
                            selectedResourceFile = element.Value;
                            break;
                        case "SelectedTranslationLanguage":
                            // The language is resolved at once, so a language defined in this file
                            // is found only if the Languages element comes before this one.
                            LocalizationManager.SelectedTranslationLanguage = LocalizationManager.GetLangById(element.Value);
                            break;
                        default:
                            AddUnknownNodeError(element);
                            break;
                    }
                }
                // For example, if the list held 5 entries before the read and a warning and an
                // Error were added, Skip(5) sees both and the Error makes the flag false. Warnings
                // alone keep it true.
                DefinitionLoadedSuccessfully =
                    !Ae.ErrorList.Skip(startErrorCount).Any(error => error.Type == ErrorType.Error || error.Type == ErrorType.Fatal);
            }
            catch (Exception ex)
            {
                SendError(ex.Message);
                // On any failure the standard resource file is added and selected through an empty
                // name. The method returns before applying selectedResourceFile, and entries
                // appended before the exception remain in place.
                LocalizationManager.ResFiles.Add(PrintTranslationCollection.PopulateStandardFile());
                LocalizationManager.SelectedResourceFile = LocalizationManager.GetResourceFile("");
                return;
            }

            //nachgela den gewählen muss neu sein
            if (selectedResourceFile != null)
                LocalizationManager.SelectedResourceFile = LocalizationManager.GetResourceFile(selectedResourceFile);
        }

        protected override decimal GetVersion()
        {
            return 1.0m;
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Registers each ResourceFile entry by its Bezeichnung. A SprachId is applied to the file
        /// registered by the same entry.
        /// </summary>
        private void ReadResourceFile(XElement el)
        {
            foreach (var rfItem in el.Elements())
            {
                if (rfItem.Name.ToString() == "ResourceFile")
                {
                    ResourceFile rf = null;
                    foreach (XElement item in rfItem.Elements())
                    {
                        switch (item.Name.ToString())
                        {
                            case "Bezeichnung":
                                rf = LocalizationManager.AddResourceFile(item.Value);
                                break;
                            case "SprachId":
                                // A SprachId that comes before any Bezeichnung in the same entry
                                // is dropped, because there is no file yet to attach it to.
                                if (rf == null) break;
                                rf.LangId = item.Value;
                                break;
                            default:
                                AddUnknownNodeError(item);
                                break;
                        }
                    }
                }
                else
                    AddUnknownNodeError(rfItem);
            }
        }

        /// <summary>
        /// Builds one Language per Language element. An entry for which IsEmpty is true is not
        /// added.
        /// </summary>
        private void ReadLanguages(ref LanguageCollection languages, XElement el)
        {
            foreach (var item in el.Elements())
            {
                if (item.Name.ToString() == "Language")
                {
                    var l = new Language();
                    foreach (var subItem in item.Elements())
                    {
                        switch (subItem.Name.ToString())
                        {
                            case "Id":
                                l.Id = subItem.Value;
                                break;
                            case "Bezeichnung":
                                l.Bezeichnung = subItem.Value;
                                break;
                            default:
                                AddUnknownNodeError(subItem);
                                break;
                        }
                    }
                    if (!l.IsEmpty())
                        languages.Add(l);
                }
                else
                    AddUnknownNodeError(item);
            }
        }

        /// <summary>
        /// Builds one Currency per Currency element. Both spellings are accepted for the ratio and
        /// fixed-ratio fields, and the later one wins if both appear.
        /// </summary>
        private void ReadCurrencies(ref CurrencyCollection currencies, XElement el)
        {
            foreach (var item in el.Elements())
            {
                if (item.Name.ToString() == "Currency")
                {
                    var c = new Currency();
                    foreach (var subItem in item.Elements())
                    {
                        switch (subItem.Name.ToString())
                        {
                            case "Kennzeichen":
                                c.Kennzeichen = subItem.Value;
                                break;
                            case "Bezeichnung":
                                c.Bezeichnung = subItem.Value;
                                break;
                            case "SortId":
                                c.Id = ReadInt(subItem);
                                break;
                            case "PrintAppearance":
                                c.PrintAppearance = subItem.Value;
                                break;
                            case "ConvertionRatio":
                            case "ConversionRatio":
                                c.ConversionRatio = ReadDecimal(subItem);
                                break;
                            case "FixedConvertionRatio":
                            case "FixedConversionRatio":
                                c.FixedConversionRatio = ReadBool(subItem);
                                break;
                            default:
                                AddUnknownNodeError(subItem);
                                break;
                        }
                    }

                    // wenn der Kurs geändert wird und es nicht herrausgefunden werden kann ob die Währung Standard ist, 
                    // hier die Kurse anpassen
                    if (currencies.Contains(c) && currencies[c.Index].IsStandard)
                    {
                        currencies[c.Index].PrintAppearance = c.PrintAppearance;
                        currencies[c.Index].ConversionRatio = c.ConversionRatio;
                    }

                    if (!c.IsEmpty())
                        currencies.Add(c);
                }
                else
                    AddUnknownNodeError(item);
            }
        }




        #endregion Private Functions

        #region Resourcen

        /// <summary>
        /// Loads one translation file into a new ResourceFile named after the file name without its
        /// extension. An empty or null path returns the file without IsLoaded being set. Any other
        /// path returns it with IsLoaded set, even when loading failed.
        /// </summary>
        public ResourceFile ReadResourceFile(string filePath, PrintTranslationCollection stdCol)
        {
            FilePath = filePath;
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            var resFile = new ResourceFile(_resourcePath, fileName);
            if (string.IsNullOrEmpty(filePath))
                return resFile;

            try
            {
                Doc = XDocument.Load(FilePath);
                if (Doc.Root != null)
                {
                    foreach (var element in Doc.Root.Elements())
                    {
                        switch (element.Name.ToString())
                        {
                            case "SprachId":
                                resFile.LangId = element.Value;
                                break;
                            case "TranslationPrintDictionary":
                                resFile.Content = ReadTranslationPrintDictionary(element, stdCol);
                                break;
                            default:
                                AddUnknownNodeError(element);
                                break;

                        }
                    }
                }
                else 
                    SendError(Resources.LocalizationLoader_FileNotReadable);

            
            }
            catch (Exception ex)
            {
                // The exception is reported but not rethrown, so the caller gets a file holding
                // whatever LangId and Content were set before the failure.
                SendError(ex.Message);
            }
            
            resFile.IsLoaded = true;
            return resFile;
        }

        /// <summary>
        /// PrintTranslationCollection
        /// </summary>
        /// <param name="el"></param>
        /// <param name="stdCol"></param>
        private PrintTranslationCollection ReadTranslationPrintDictionary(XElement el, PrintTranslationCollection stdCol)
        {
            // Keeps only the items whose key exists in stdCol, then adds every standard item the
            // file lacked. For example, standard keys A, B and C with file keys A and X give A
            // with the file's text plus B and C from the standard collection, while X is reported
            // and dropped.
            var tpCol = new PrintTranslationCollection();
            foreach (XElement item in el.Elements())
            {
                if (item.Name.ToString() == "PrintTranslationItem")
                {
                    PrintTranslationItem tpItem = ReadPrintTranslationItem(item);
                    if (tpItem != null)
                    {
                        if (stdCol.Contains(tpItem.Key))
                        {
                            // Output types always come from the standard entry, because the file's
                            // PrintOutputTypes are not read. ToList gives the loaded item its own
                            // list instead of sharing the standard item's list.
                            tpItem.OutTypes = stdCol[tpItem.Key].OutTypes.ToList();
                            tpCol.Add(tpItem);
                        }
                        else
                            SendDebugWarning(Resources.LocalizationLoader_UnknownVocableXIgnored, tpItem.Key);
                    }
                }
                else
                    AddUnknownNodeError(item);
            }

            //add the missing
            foreach (PrintTranslationItem tItem in stdCol)
                if (!tpCol.Contains(tItem))
                    tpCol.Add(tItem);

            return tpCol;
        }

        /// <summary>
        /// Returns null when no non-empty Key was read, which makes the caller skip the element. A
        /// missing Value gives an empty string.
        /// </summary>
        private PrintTranslationItem ReadPrintTranslationItem(XElement childEl)
        {
            var key = "";
            var value = "";
            foreach (XElement item in childEl.Elements())
            {
                switch (item.Name.ToString())
                {
                    case "Key":
                        key = item.Value;
                        break;
                    case "Value":
                        value = item.Value;
                        break;
                    case "PrintOutputTypes":
                        // Ausgabetypen einzulesen, Anspruch nicht mehr notwendig
                        // Ausgabetypen werden bei Score abgeglichen
                        break;
                    default:
                        AddUnknownNodeError(item);
                        break;
                }
            }
            return string.IsNullOrEmpty(key) ? null : new PrintTranslationItem(key, value);
        }

        #endregion Resourcen
    }
}
