/*
 * Reads a K4 XML file into a K4Data object. Run loads the document, checks its version and passes
 * the root to ReadK4Elements, which reads the title, the comment and each K4Line through
 * ReadK4Line. Each line gets a unique ZaNr as it is added. K2Ref texts are turned back into K2Line
 * objects against the CalcData given to Run. Load errors go to SendError and unknown tags to
 * AddUnknownNodeError, so nothing is thrown to the caller.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;

namespace AVAKalkulation.FileOperations
{
    internal class K4Loader : XmlLoader
    {
        #region |   Attribute   |

        /// <summary>
        /// ReadK4Elements sets this and ReadK4Line reads it to restore K2Ref, so ReadK4Line depends
        /// on ReadK4Elements having run first with the current CalcData.
        /// </summary>
        private CalcData _cd;

        #endregion


        public K4Loader(AvaError ae) : base("", ae)
        {
        }


        protected override decimal GetVersion()
        {
            return 1.0m;
        }

        /// <summary>
        /// Returns null if loading, the version check or reading throws. Only the exception's
        /// message reaches SendError, so callers must check for null.
        /// </summary>
        public K4Data Run(string filePath, CalcData cd)
        {
            FilePath = filePath;
            K4Data k4 = null;

            try
            {
                Doc = XDocument.Load(FilePath);
                // A missing root becomes an XmlException so it takes the same catch and SendError
                // path as other load errors.
                if (Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                VersionOkOrException();

                k4 = ReadK4Elements(Doc.Root, cd);
            }
            catch (Exception ex)
            {
                SendError(ex.Message);
            }


            return k4;
        }

        /// <summary>
        /// Reads the direct children in document order, so a repeated Name or Kommentar overwrites
        /// the earlier value.
        /// </summary>
        public K4Data ReadK4Elements(XElement el, CalcData cd)
        {
            _cd = cd;
            var k4Data = new K4Data();

            foreach (var tag in el.Elements())
            {
                // XName.ToString puts any namespace in front as {uri}local, so only tags without a
                // namespace match these cases.
                switch (tag.Name.ToString())
                {
                    case "Name":
                        k4Data.Bezeichnung = tag.Value;
                        break;

                    case "Kommentar":
                        k4Data.Kommentar = tag.Value;
                        break;

                    case "K4Line":
                        var nk4Line = ReadK4Line(tag);
                        // Lines whose IsEmpty is true are dropped before numbering, so they never
                        // claim a ZaNr.
                        if (nk4Line.IsEmpty()) break;

                        // Prüfen, ob die ZaNr schon in Verwendung ist
                        if (nk4Line.ZaNr == 0 || k4Data.Lines.Any(l => l.ZaNr == nk4Line.ZaNr))
                        {
                            // Only 0 or a number already in Lines is replaced. For example, lines
                            // read as 3, 3, 0 keep the first 3, while the second 3 and the 0 each
                            // take GetNextFreeNumber's result for the lines added so far.
                            nk4Line.ZaNr = K4Line.GetNextFreeNumber(k4Data.Lines);
                        }

                        k4Data.Lines.Add(nk4Line);
                        break;

                    default:
                        AddUnknownNodeError(tag);
                        break;
                }
            }

            return k4Data;
        }

        public K4Line ReadK4Line(XElement el)
        {
            var k4Line = new K4Line();

            foreach (var tag in el.Elements())
            {
                switch (tag.Name.ToString())
                {
                    case "ZaNr":
                        k4Line.ZaNr = ReadInt(tag);
                        break;

                    case "ZbBezeichnung":
                        k4Line.ZbName = tag.Value;
                        break;

                    case "ZcEinheit":
                        k4Line.ZcEinheit = tag.Value;
                        break;

                    case "ZdPreisAbLieferer":
                        k4Line.ZdPreisAbLieferer = ReadDecimal(tag);
                        break;

                    case "ZeTransportkosten":
                        k4Line.ZeTransportkosten = ReadDecimal(tag);
                        break;

                    case "ZgZuschlagMaterialgemeinkosten":
                        k4Line.ZgZuschlagMaterialgemeinkosten = ReadDecimal(tag);
                        break;

                    case "ZiZuschlagLadearbeitManipulation":
                        k4Line.ZiZuschlagLadearbeitManipulation = ReadDecimal(tag);
                        break;

                    case "ZkZuschlagNebenmaterial":
                        k4Line.ZkZuschlagNebenmaterial = ReadDecimal(tag);
                        break;

                    case "ZmZuschlagVerlust":
                        k4Line.ZmZuschlagVerlust = ReadDecimal(tag);
                        break;

                    case "ZpZuschlag":
                        k4Line.ZpZuschlag = ReadDecimal(tag);
                        break;

                    case "K2Ref":
                        // RestoreKRef resolves the stored index text against _cd and reports
                        // through Ae and FilePath. The as cast leaves K2Ref null when the result
                        // is not a K2Line.
                        k4Line.K2Ref =
                            FileHandlerCalc.RestoreKRef<K2Line>(tag.Value, _cd, Ae, FilePath) as K2Line;
                        break;

                    default:
                        AddUnknownNodeError(tag);
                        break;
                }
            }

            return k4Line;
        }
    }
}
