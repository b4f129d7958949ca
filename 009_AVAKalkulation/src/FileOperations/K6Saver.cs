/*
 * Writes K6Data as XML in the layout K6Loader reads. Run wraps WriteK6 in the document and a root
 * element given the Version/1.0 pair, WriteK6 adds Bezeichnung and Kommentar, and WriteK6Lines
 * writes one K6Line element per line in GetListBySortId order. Every WriteStartElement has a
 * matching WriteEndElement, so the calls must keep their order.
 */
using System.Xml;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;

namespace AVAKalkulation.FileOperations
{
    internal class K6Saver : XmlSaver
    {
        public K6Saver(string path, XmlWriter writer) : base(path, writer)
        {
        }

        public void Run(K6Data k6)
        {
            WriteStartDocument();

            WriteStartElement("SYDANIX-AVA-K6", "Version", "1.0");

            WriteK6(k6);

            WriteEndElement();

            WriteEndDocument();
        }


        public void WriteK6(K6Data k6)
        {
            WriteString("Bezeichnung", k6.Bezeichnung);
            WriteString("Kommentar",    k6.Kommentar);

            WriteK6Lines(k6.Lines);
        }

        public void WriteK6Lines(K6LineCol lineCol)
        {
            foreach (var k6Line in lineCol.GetListBySortId())
            {
                WriteStartElement("K6Line");

                // ZaNr is stored so that the loader keeps each positive, unique number on reload.
                WriteInt("ZaNr",          k6Line.ZaNr);
                WriteString("ZbBezeichnung", k6Line.ZbBezeichnung);
                WriteString("ZcEinheit",    k6Line.ZcEinheit);

                WriteDecimal("ZeAv", k6Line.ZeAv, 3);
                WriteDecimal("ZfZuschlagAv", k6Line.ZfZuschlagAv, 3);
                WriteDecimal("ZhRepLohn", k6Line.ZhRepLohn, 3);
                WriteDecimal("ZhRepSonstiges", k6Line.ZhRepSonstiges, 3);
                WriteDecimal("ZiRepZuschlagLohn", k6Line.ZiRepZuschlagLohn, 3);
                WriteDecimal("ZiRepZuschlagSonstiges", k6Line.ZiRepZuschlagSonstiges, 3);
                WriteDecimal("ZkAndereKostenLohn", k6Line.ZkAndereKostenLohn, 3);
                WriteDecimal("ZkAndereKostenSonstiges", k6Line.ZkAndereKostenSonstiges, 3);
                WriteDecimal("ZiRepZuschlagLohn", k6Line.ZiRepZuschlagLohn, 3);
                WriteDecimal("ZiRepZuschlagSonstiges", k6Line.ZiRepZuschlagSonstiges, 3);

                // Each K2 reference is written as its Index only when it is set. A missing tag
                // leaves that reference at its default when the file is loaded again.
                if (k6Line.K2RefLohn != null)
                {
                    WriteString("K2RefLohn", k6Line.K2RefLohn.Index);
                }

                if (k6Line.K2RefSonstiges != null)
                {
                    WriteString("K2RefSonstiges", k6Line.K2RefSonstiges.Index);
                }

                WriteEndElement();
            }
        }
    }
}
