/*
 * Reads a whole calculation file into a new CalcData. The root's children are handled in document
 * order, and each part is read by its own loader into the same CalcData. This lets later parts
 * (SelectedK3, K4, K6, Bm, K7Col) resolve names and references against the parts read before them.
 * Failures are reported through SendError, and the partly filled CalcData is still returned.
 */
using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    /// 
    /// </summary>
    public class CalcLoader : XmlLoader
    {
        /// <summary>
        /// 
        /// </summary>
        public CalcLoader(LanbeVio.DataTypes.Error.AvaError ae) : base("", ae)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override decimal GetVersion()
        {
            // Matches the Version 1.1 that CalcSaver writes on the CALCDATA root.
            return 1.1m;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filePath">Path of file with XML data</param>
        /// <returns>Object containing the read data</returns>
        public CalcData ReadCalcData(string filePath)
        {
            var cd = new CalcData();
            FilePath = filePath;

            try
            {
                Doc = XDocument.Load(FilePath);

                if (Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                VersionOkOrException();

                foreach (var e in Doc.Root.Elements())
                {
                    switch (e.Name.ToString())
                    {
                        case "PrintHeader":
                            cd.PrintHeader = this.ReadPrintHeader(e);
                            break;
                        case "K2":
                            var k2Loader = new K2Loader(Ae);
                            // K2 is replaced as a whole, whereas K3 builds up one method per K3
                            // element.
                            cd.K2 = k2Loader.ReadK2Elements(e);
                            break;
                        case "K3":
                            var k3Loader = new K3Loader(Ae);
                            var k3Data = k3Loader.ReadK3Elements(e, cd);
                            // Each K3 element carries one method, which gets a fresh Id before it
                            // is added. Null, empty or already contained data only causes a
                            // warning that quotes the element's text.
                            if (k3Data != null && !k3Data.IsEmpty() && !cd.K3Col.Contains(k3Data))
                            {
                                k3Data.Id = cd.K3Col.GetNextFreeNumber(K3Line.LineInfo.Bm);
                                cd.K3Col.Add(k3Data);
                            }
                            else
                            {
                                SendWarning("Fehler beim Laden des K3 Segments '{0}'", e.Value);
                            }
                            break;
                        case "SelectedK3":
                            {
                                // The match is by Bezeichnung against the methods read so far, so
                                // a SelectedK3 element must follow its K3 element. With no match
                                // the selection is null. If several methods share the name, the
                                // first one is taken.
                                cd.SelectedK3 = cd.K3Col.FirstOrDefault(x => x.Bezeichnung == e.Value);
                                break;
                            }
                        case "K4":
                            var k4Loader = new K4Loader(Ae);
                            cd.K4 = k4Loader.ReadK4Elements(e, cd);
                            break;
                        case "K6":
                            var k6Loader = new K6Loader(Ae);
                            cd.K6 = k6Loader.ReadK6Elements(e, cd);
                            break;
                        case "Bm":
                            var bmLoader = new BmLoader(Ae);
                            // Besides returning the Bm lists, BmLoader can add K2, K3, K4 and K6
                            // entries to cd.
                            cd.Bm = bmLoader.ReadBmElements(e, cd);
                            break;

                        case "K7Col":
                            cd.K7Col = this.ReadCalcPosData(e, cd, Ae);
                            break;

                        default:
                            AddUnknownNodeError(e);
                            break;
                    }
                }

                // Renumbering runs only after every K3 element is in. It is skipped when an
                // exception stops reading, in which case cd is returned with whatever was read up
                // to that point.
                cd.K3Col.ReNumberList();
            }
            catch (Exception e)
            {
                SendError(e.Message);
            }

            return cd;
        }

        private CalcPrintHeaderData ReadPrintHeader(XElement el)
        {
            var data = new CalcPrintHeaderData();

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "Projekt":
                        data.Projekt = e.Value;
                        break;
                    case "Unternehmen":
                        data.Unternehmen = ReadMultilineText(e);
                        break;
                    case "GzUn":
                        data.GzUn = ReadMultilineText(e);
                        break;
                    case "GzAg":
                        data.GzAg = ReadMultilineText(e);
                        break;
                    case "Druckdatum":
                        data.Druckdatum = ReadAvaDateTime(e);
                        break;
                    case "Preisinformation":
                        data.Preisinformation = e.Value;
                        break;
                    default:
                        AddUnknownNodeError(e);
                        break;
                }
            }
            return data;
        }

        private K7DataCol ReadCalcPosData(XElement el, CalcData cd, LanbeVio.DataTypes.Error.AvaError ae)
        {
            var col = new K7DataCol();
            var loader = new K7Loader(ae);
            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "K7":
                        var k7 = loader.ReadK7Data(e, cd);
                        // An empty K7 is dropped without a warning, while a null result or an
                        // Index already in the collection causes one. Example: of two K7 elements
                        // with the same Index, the first is kept and the second is reported.
                        if (k7 != null && !k7.IsEmpty() && !col.Contains(k7.Index))
                        {
                            col.Add(k7);
                        }
                        else if(k7 == null || col.Contains(k7.Index))
                        {
                            SendWarning("Fehler beim Laden des K7-Segments '{0}'", e.Value);
                        }
                        break;
                    default:
                        AddUnknownNodeError(e);
                        break;
                }
            }
            return col;
        }

    }
}
