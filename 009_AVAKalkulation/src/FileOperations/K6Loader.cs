/*
 * Reads a K6 XML file into K6Data in the same way K4Loader reads K4 files. Run loads and
 * version-checks the document, ReadK6Elements reads the Bezeichnung, Kommentar and K6Line
 * children, and ReadK6Line fills each line. A line can refer to two K2Line objects, one for Lohn
 * and one for Sonstiges, which are restored from index text against the CalcData given to Run.
 * Failures are reported through SendError or AddUnknownNodeError rather than thrown.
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
    internal class K6Loader : XmlLoader
    {
        #region |   Attribute   |

        /// <summary>
        /// Holds the CalcData only after ReadK6Elements has stored it. ReadK6Line uses it for both
        /// K2 references.
        /// </summary>
        private CalcData _cd;

        #endregion


        public K6Loader(AvaError ae) : base("", ae)
        {
        }


        protected override decimal GetVersion()
        {
            return 1.0m;
        }

        /// <summary>
        /// Returns null if anything in loading or reading throws, and only the message reaches
        /// SendError.
        /// </summary>
        public K6Data Run(string filePath, CalcData cd)
        {
            FilePath = filePath;
            K6Data k6 = null;

            try
            {
                Doc = XDocument.Load(FilePath);
                // A missing root becomes an XmlException so it reaches the same catch as other
                // load errors.
                if (Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                VersionOkOrException();

                k6 = ReadK6Elements(Doc.Root, cd);
            }
            catch (Exception ex)
            {
                SendError(ex.Message);
            }


            return k6;
        }

        /// <summary>
        /// The title comes from Bezeichnung here, not Name as in K4 files, which matches what
        /// K6Saver writes. A repeated tag overwrites the earlier value.
        /// </summary>
        public K6Data ReadK6Elements(XElement el, CalcData cd)
        {
            _cd = cd;
            var k6Data = new K6Data();

            foreach (var tag in el.Elements())
            {
                switch (tag.Name.ToString())
                {
                    case "Bezeichnung":
                        k6Data.Bezeichnung = tag.Value;
                        break;

                    case "Kommentar":
                        k6Data.Kommentar = tag.Value;
                        break;

                    case "K6Line":
                        var nk6Line = ReadK6Line(tag);
                        // Empty lines are skipped before numbering and claim no ZaNr.
                        if (nk6Line.IsEmpty()) break;

                        // As in K4, a line keeps its stored ZaNr when it is valid and unique;
                        // otherwise it gets the next free number.
                        if (nk6Line.ZaNr <= 0 || k6Data.Lines.Any(l => l.ZaNr == nk6Line.ZaNr))
                            nk6Line.ZaNr = K6Line.GetNextFreeNumber(k6Data.Lines);

                        // Every ZaNr in Lines is unique at this point. For example, a line stored
                        // with -1, 0 or a number already taken gets GetNextFreeNumber's result,
                        // while a line with an unused 7 keeps 7.
                        k6Data.Lines.Add(nk6Line);
                        break;

                    default:
                        AddUnknownNodeError(tag);
                        break;
                }
            }

            return k6Data;
        }

        /// <summary>
        /// Child tags may come in any order. Tags that are missing leave the K6Line defaults, and
        /// unknown ones are reported and skipped.
        /// </summary>
        public K6Line ReadK6Line(XElement el)
        {
            var k6Line = new K6Line();

            foreach (var tag in el.Elements())
            {
                switch (tag.Name.ToString())
                {
                    case "ZaNr":
                        // ReadK6Elements replaces this value only when it is missing or taken.
                        k6Line.ZaNr = ReadInt(tag);
                        break;

                    case "ZbBezeichnung":
                        k6Line.ZbBezeichnung = tag.Value;
                        break;

                    case "ZcEinheit":
                        k6Line.ZcEinheit = tag.Value;
                        break;

                    case "ZeAv":
                        k6Line.ZeAv = ReadDecimal(tag);
                        break;

                    case "ZfZuschlagAv":
                        k6Line.ZfZuschlagAv = ReadDecimal(tag);
                        break;

                    case "ZhRepLohn":
                        k6Line.ZhRepLohn = ReadDecimal(tag);
                        break;

                    case "ZhRepSonstiges":
                        k6Line.ZhRepSonstiges = ReadDecimal(tag);
                        break;

                    case "ZiRepZuschlagLohn":
                        k6Line.ZiRepZuschlagLohn = ReadDecimal(tag);
                        break;

                    case "ZiRepZuschlagSonstiges":
                        k6Line.ZiRepZuschlagSonstiges = ReadDecimal(tag);
                        break;

                    case "ZkAndereKostenLohn":
                        k6Line.ZkAndereKostenLohn = ReadDecimal(tag);
                        break;

                    case "ZkAndereKostenSonstiges":
                        k6Line.ZkAndereKostenSonstiges = ReadDecimal(tag);
                        break;

                    case "K2RefLohn":
                        // The Lohn and Sonstiges references are resolved separately. Each as cast
                        // leaves its property null when RestoreKRef does not return a K2Line.
                        k6Line.K2RefLohn =
                            FileHandlerCalc.RestoreKRef<K2Line>(tag.Value, _cd, Ae, FilePath) as K2Line;
                        break;

                    case "K2RefSonstiges":
                        k6Line.K2RefSonstiges =
                            FileHandlerCalc.RestoreKRef<K2Line>(tag.Value, _cd, Ae, FilePath) as K2Line;
                        break;

                    default:
                        AddUnknownNodeError(tag);
                        break;
                }
            }

            return k6Line;
        }
    }
}
