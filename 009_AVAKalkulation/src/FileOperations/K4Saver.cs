/*
 * Writes a K4Data as an XML document in the layout K4Loader reads. Run opens the document and a
 * root element given the Version/1.0 pair, WriteK4 writes Name and Kommentar, and WriteK4Lines
 * writes one K4Line element per line. The start and end calls must stay paired and in this order
 * so that each element closes before its parent.
 */
using System.Xml;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;

namespace AVAKalkulation.FileOperations
{
    internal class K4Saver : XmlSaver
    {
        public K4Saver(string path, XmlWriter writer) : base(path, writer)
        {
        }

        public void Run(K4Data k4)
        {
            WriteStartDocument();

            WriteStartElement("SYDANIX-AVA-K4", "Version", "1.0");

            WriteK4(k4);

            WriteEndElement();

            WriteEndDocument();
        }


        public void WriteK4(K4Data k4)
        {
            WriteString("Name",      k4.Bezeichnung);
            WriteString("Kommentar", k4.Kommentar);

            WriteK4Lines(k4.Lines);
        }

        public void WriteK4Lines(K4LineCol lineCol)
        {
            // Lines are written in GetListBySortId order. Their ZaNr is stored too, so the loader
            // can keep it when it is nonzero and unique.
            foreach (var k4Line in lineCol.GetListBySortId())
            {
                WriteStartElement("K4Line");

                WriteInt("ZaNr",            k4Line.ZaNr);
                WriteString("ZbBezeichnung", k4Line.ZbName);
                WriteString("ZcEinheit",    k4Line.ZcEinheit);

                WriteDecimal("ZdPreisAbLieferer",         k4Line.ZdPreisAbLieferer,         3);
                WriteDecimal("ZeTransportkosten", k4Line.ZeTransportkosten, 3);
                WriteDecimal("ZgZuschlagMaterialgemeinkosten", k4Line.ZgZuschlagMaterialgemeinkosten, 3);
                WriteDecimal("ZiZuschlagLadearbeitManipulation", k4Line.ZiZuschlagLadearbeitManipulation, 3);
                WriteDecimal("ZkZuschlagNebenmaterial", k4Line.ZkZuschlagNebenmaterial, 3);
                WriteDecimal("ZmZuschlagVerlust", k4Line.ZmZuschlagVerlust, 3);
                WriteDecimal("ZpZuschlag", k4Line.ZpZuschlag, 3);

                // K2Ref is written as its Index only when it is set, and K4Loader restores it from
                // this text. Without the tag, the reloaded line keeps its default K2Ref.
                if (k4Line.K2Ref != null)
                {
                    WriteString("K2Ref", k4Line.K2Ref.Index);
                }

                WriteEndElement();
            }
        }
    }
}
