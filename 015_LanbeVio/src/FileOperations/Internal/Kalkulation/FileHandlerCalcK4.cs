/*
 * Reads and writes the K4 part of a calculation as XML. Unlike K3, the fields and K4Line elements
 * sit directly under the root, so K4Loader.Run hands the root itself to ReadK4Elements.
 * ReadK4Elements stores cd in _cd before reading lines, because ReadK4Line takes no cd of its own
 * and needs it to resolve K2Ref. It also skips empty lines and renumbers any line whose ZaNr is
 * zero or already taken. K4Saver writes Name, Kommentar and the lines under a root whose Version
 * is 1.0, the value GetVersion expects.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using System.Xml;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Kalkulation
{
    /// <summary>
    /// Loader für FileK4.ava
    /// </summary>
    internal class K4Loader(AvaError ae) : XmlLoader("", ae)
    {
        /// <summary>
        /// Set by ReadK4Elements and read by ReadK4Line; a direct call to ReadK4Line uses whatever
        /// cd the last ReadK4Elements call left here, or null before any call.
        /// </summary>
        KalkulationData? _cd;

        protected override decimal GetVersion() => 1.0M;

        /// <summary>
        /// Returns null if loading or reading throws; the exception message goes to SendError and
        /// nothing is rethrown.
        /// </summary>
        public K4Data? Run(string filePath, KalkulationData? cd)
        {
            FilePath = filePath;
            K4Data? dr = null;
            try
            {


                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                    throw new XmlException("Datei hat keinen Inhalt!");

                VersionOkOrException();

                // The root is passed in directly because the saver writes no wrapper element
                // around the K4 fields.
                dr = ReadK4Elements(Doc.Root, cd);
            }
            catch (Exception ex)
            {
                SendError(ex.Message);
            }

            return dr;
        }

        /// <summary>
        /// Builds a fresh K4Data in document order, with the element Name mapped to Bezeichnung;
        /// missing elements keep the K4Data defaults.
        /// </summary>
        public K4Data? ReadK4Elements(XElement el, KalkulationData? cd)
        {
            _cd = cd;

            K4Data up = new();
            foreach (XElement ele in el.Elements())
            {
                switch (ele.Name.ToString())
                {
                    case "Name":
                        up.Bezeichnung = ele.Value;
                        break;
                    case "Kommentar":
                        up.Kommentar = ele.Value;
                        break;
                    case "K4Line":
                        var newLine = ReadK4Line(ele);
                        // Prüfen, ob gleiche ZaNr schon vorhanden
                        if (newLine.IsEmpty())
                            break;
                        // Only zero triggers renumbering here, so a negative stored ZaNr is kept
                        // when it is unique. Example: for stored numbers 1, 2, 2, the second 2 is
                        // replaced by what K4Line.GetNextFreeNumber returns for the lines read so
                        // far. Empty lines were skipped above without a warning.
                        if (newLine.ZaNr == 0 || up.Lines.Any(l => l.ZaNr == newLine.ZaNr))
                            newLine.ZaNr = K4Line.GetNextFreeNumber(up.Lines);
                        up.Lines.Add(newLine);
                        break;
                    default:
                        AddUnknownNodeError(ele);
                        break;
                }
            }
            return up;
        }

        /// <summary>
        /// Fills a K4Line from its child elements. Missing ones keep the defaults, which decide
        /// IsEmpty in the caller. Resolving K2Ref depends on _cd having been set.
        /// </summary>
        public K4Line ReadK4Line(XElement el)
        {
            K4Line line = new();

            foreach (XElement ele in el.Elements())
            {
                switch (ele.Name.ToString())
                {
                    case "ZaNr":
                        line.ZaNr = ReadInt(ele);
                        break;
                    case "ZbBezeichnung":
                        line.ZbName = ele.Value;
                        break;
                    case "ZcEinheit":
                        line.ZcEinheit = ele.Value;
                        break;
                    case "ZdPreisAbLieferer":
                        line.ZdPreisAbLieferer = ReadDecimal(ele);
                        break;
                    case "ZeTransportkosten":
                        line.ZeTransportkosten = ReadDecimal(ele);
                        break;
                    case "ZgZuschlagMaterialgemeinkosten":
                        line.ZgZuschlagMaterialgemeinkosten = ReadDecimal(ele);
                        break;
                    case "ZiZuschlagLadearbeitManipulation":
                        line.ZiZuschlagLadearbeitManipulation = ReadDecimal(ele);
                        break;
                    case "ZkZuschlagNebenmaterial":
                        line.ZkZuschlagNebenmaterial = ReadDecimal(ele);
                        break;
                    case "ZmZuschlagVerlust":
                        line.ZmZuschlagVerlust = ReadDecimal(ele);
                        break;
                    case "ZpZuschlag":
                        line.ZpZuschlag = ReadDecimal(ele);
                        break;
                    case "K2Ref":
                        // The as cast turns a result that is not a K2Line into null; the saver
                        // leaves K2Ref out when it is null, so a reload then keeps the default.
                        line.K2Ref = (FileHandlerCalc.RestoreKRef<K2Line>(ele.Value, _cd!, Ae, FilePath)) as K2Line;
                        break;
                    default:
                        AddUnknownNodeError(ele);
                        break;
                }
            }
            return line;
        }

    }

    /// <summary>
    /// Saver für FileK4.ava
    /// </summary>
    internal class K4Saver(string? path, XmlWriter writer) : XmlSaver(path, writer)
    {
        /// <summary>
        /// Writes the declaration, the root with Version 1.0 matching K4Loader.GetVersion, and the
        /// K4 content, then closes both.
        /// </summary>
        public void Run(K4Data k4)
        {
            // write XML
            WriteStartDocument();
            WriteStartElement("SYDANIX-AVA-K4", "Version", "1.0");

            WriteK4(k4);

            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// Writes the fields straight into the already open root, which is why the loader reads
        /// Doc.Root without looking for a wrapper.
        /// </summary>
        public void WriteK4(K4Data k4)
        {
            WriteString("Name", k4.Bezeichnung);
            // The loader reads Kommentar back into K4Data on reload.
            WriteString("Kommentar", k4.Kommentar);
            WriteK4Lines(k4.Lines);
        }

        public void WriteK4Lines(K4LineCol lineCol)
        {
            // Lines go out in GetListBySortId order, each with its ZaNr, so a reload keeps those
            // numbers unless one is zero or repeated.
            foreach (var line in lineCol.GetListBySortId())
            {
                WriteStartElement("K4Line");
                WriteInt("ZaNr", line.ZaNr);
                WriteString("ZbBezeichnung", line.ZbName);
                WriteString("ZcEinheit", line.ZcEinheit);
                WriteDecimal("ZdPreisAbLieferer", line.ZdPreisAbLieferer, 3);
                WriteDecimal("ZeTransportkosten", line.ZeTransportkosten, 3);
                WriteDecimal("ZgZuschlagMaterialgemeinkosten", line.ZgZuschlagMaterialgemeinkosten, 3);
                WriteDecimal("ZiZuschlagLadearbeitManipulation", line.ZiZuschlagLadearbeitManipulation, 3);
                WriteDecimal("ZkZuschlagNebenmaterial", line.ZkZuschlagNebenmaterial, 3);
                WriteDecimal("ZmZuschlagVerlust", line.ZmZuschlagVerlust, 3);
                WriteDecimal("ZpZuschlag", line.ZpZuschlag, 3);
                if (line.K2Ref != null)
                    WriteString("K2Ref", line.K2Ref.Index);
                WriteEndElement();
            }
        }
    }
}
