/*
 * Reads and writes the K6 part of a calculation as XML, in the same shape as K4, with fields and
 * K6Line elements directly under the root. K6Loader.Run hands the root to ReadK6Elements. That
 * method stores cd in _cd so ReadK6Line can resolve its two K2 references, skips empty lines and
 * renumbers lines whose ZaNr is not positive or already taken. K6Saver writes Bezeichnung,
 * Kommentar and the lines in GetListBySortId order under a root whose Version is 1.0, matching
 * GetVersion. Each K2 reference is written as its Index, and only when it is set.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Kalkulation
{
    /// <summary>
    /// Loader für FileK6.ava
    /// </summary>
    internal class K6Loader(AvaError ae) : XmlLoader("", ae)
    {
        /// <summary>
        /// Shared state: ReadK6Elements sets it, and ReadK6Line reads it for K2RefLohn and
        /// K2RefSonstiges.
        /// </summary>
        KalkulationData? _cd;

        /// <summary>
        /// Must match the Version attribute written by K6Saver.Run.
        /// </summary>
        protected override decimal GetVersion() => 1.0M;

        /// <summary>
        /// Any exception, including the one for a missing root, is caught and reported through
        /// SendError, and the result is then null.
        /// </summary>
        public K6Data? Run(string filePath, KalkulationData? cd)
        {

            FilePath = filePath;
            K6Data? dr = null;
            try
            {
                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                    throw new XmlException("Datei hat keinen Inhalt!");

                VersionOkOrException();

                // The whole root is read as one K6Data; unlike K3, there is no wrapper element.
                dr = ReadK6Elements(Doc.Root, cd);
            }
            catch (Exception ex)
            {
                SendError(ex.Message);
            }

            return dr;
        }

        /// <summary>
        /// Creates a new K6Data and fills it in document order, so a repeated Bezeichnung or
        /// Kommentar overwrites the earlier one.
        /// </summary>
        public K6Data? ReadK6Elements(XElement el, KalkulationData? cd)
        {
            _cd = cd;

            K6Data up = new();
            foreach (XElement ele in el.Elements())
            {
                switch (ele.Name.ToString())
                {
                    case "Bezeichnung":
                        up.Bezeichnung = ele.Value;
                        break;
                    case "Kommentar":
                        up.Kommentar = ele.Value;
                        break;
                    case "K6Line":
                        var newLine = ReadK6Line(ele);
                        // Empty lines are dropped silently, with no warning or error.
                        if (newLine.IsEmpty())
                            break;
                        // A non-empty line keeps its stored ZaNr when it is valid and unique;
                        // otherwise it is renumbered on load.
                        if (newLine.ZaNr <= 0 || up.Lines.Any(l => l.ZaNr == newLine.ZaNr))
                            newLine.ZaNr = K6Line.GetNextFreeNumber(up.Lines);
                        // Example: stored numbers 0, 5, 5 give three lines. The first and third
                        // take numbers from K6Line.GetNextFreeNumber, computed against the lines
                        // added up to that point.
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
        /// Fills one K6Line; missing children keep the defaults, and unknown ones are reported and
        /// skipped.
        /// </summary>
        public K6Line ReadK6Line(XElement el)
        {
            K6Line line = new();

            foreach (XElement ele in el.Elements())
            {
                switch (ele.Name.ToString())
                {
                    case "ZaNr":
                        line.ZaNr = ReadInt(ele);
                        break;
                    case "ZbBezeichnung":
                        line.ZbBezeichnung = ele.Value;
                        break;
                    case "ZcEinheit":
                        line.ZcEinheit = ele.Value;
                        break;
                    case "ZeAv":
                        line.ZeAv = ReadDecimal(ele);
                        break;
                    case "ZfZuschlagAv":
                        line.ZfZuschlagAv = ReadDecimal(ele);
                        break;
                    case "ZhRepLohn":
                        line.ZhRepLohn = ReadDecimal(ele);
                        break;
                    case "ZhRepSonstiges":
                        line.ZhRepSonstiges = ReadDecimal(ele);
                        break;
                    case "ZiRepZuschlagLohn":
                        line.ZiRepZuschlagLohn = ReadDecimal(ele);
                        break;
                    case "ZiRepZuschlagSonstiges":
                        line.ZiRepZuschlagSonstiges = ReadDecimal(ele);
                        break;
                    case "ZkAndereKostenLohn":
                        line.ZkAndereKostenLohn = ReadDecimal(ele);
                        break;
                    case "ZkAndereKostenSonstiges":
                        line.ZkAndereKostenSonstiges = ReadDecimal(ele);
                        break;

                    // Both references resolve through RestoreKRef against _cd with the same as
                    // cast, so a result that is not a K2Line becomes null.
                    case "K2RefLohn":
                        line.K2RefLohn = (FileHandlerCalc.RestoreKRef<K2Line>(ele.Value, _cd!, Ae, FilePath)) as K2Line;
                        break;
                    case "K2RefSonstiges":
                        line.K2RefSonstiges = (FileHandlerCalc.RestoreKRef<K2Line>(ele.Value, _cd!, Ae, FilePath)) as K2Line;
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
    /// Saver für FileK6.ava
    /// </summary>
    internal class K6Saver(string? path, XmlWriter writer) : XmlSaver(path, writer)
    {
        /// <summary>
        /// Writes the declaration, the root with Version 1.0, and the K6 content, then closes the
        /// root and the document.
        /// </summary>
        public void Run(K6Data k6)
        {
            WriteStartDocument();
            WriteStartElement("SYDANIX-AVA-K6", "Version", "1.0");

            WriteK6(k6);

            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// Writes straight into the open root, which is why the loader reads Doc.Root directly.
        /// </summary>
        public void WriteK6(K6Data k6)
        {
            WriteString("Bezeichnung", k6.Bezeichnung);
            WriteString("Kommentar", k6.Kommentar);
            WriteK6Lines(k6.Lines);
        }
        public void WriteK6Lines(K6LineCol lineCol)
        {
            // Each line carries its ZaNr, so a reload keeps the numbers unless they are not
            // positive or collide.
            foreach (var line in lineCol.GetListBySortId())
            {
                WriteStartElement("K6Line");
                WriteInt("ZaNr", line.ZaNr);
                WriteString("ZbBezeichnung", line.ZbBezeichnung);
                WriteString("ZcEinheit", line.ZcEinheit);
                WriteDecimal("ZeAv", line.ZeAv, 3);
                WriteDecimal("ZfZuschlagAv", line.ZfZuschlagAv, 3);
                WriteDecimal("ZhRepLohn", line.ZhRepLohn, 3);
                WriteDecimal("ZhRepSonstiges", line.ZhRepSonstiges, 3);
                WriteDecimal("ZiRepZuschlagLohn", line.ZiRepZuschlagLohn, 3);
                WriteDecimal("ZiRepZuschlagSonstiges", line.ZiRepZuschlagSonstiges, 3);
                WriteDecimal("ZkAndereKostenLohn", line.ZkAndereKostenLohn, 3);
                WriteDecimal("ZkAndereKostenSonstiges", line.ZkAndereKostenSonstiges, 3);
                WriteDecimal("ZiRepZuschlagLohn", line.ZiRepZuschlagLohn, 3);
                WriteDecimal("ZiRepZuschlagSonstiges", line.ZiRepZuschlagSonstiges, 3);
                // References are stored as their Index and skipped when null; the loader then
                // leaves the property at its default.
                if (line.K2RefLohn != null)
                    WriteString("K2RefLohn", line.K2RefLohn.Index);
                if (line.K2RefSonstiges != null)
                    WriteString("K2RefSonstiges", line.K2RefSonstiges.Index);
                WriteEndElement();
            }
        }
    }
}
