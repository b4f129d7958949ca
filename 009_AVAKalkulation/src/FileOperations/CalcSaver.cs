/*
 * Writes a complete CalcData as one XML document under a CALCDATA root with Version 1.1. Each part
 * is handed to its own saver, and all of them share the same writer. The parts are written in the
 * order CalcLoader needs: K3 methods before SelectedK3, which is stored by Bezeichnung, and the K
 * tables before the Bm and K7 data that refer to them.
 */
using System;
using AVAKalkulation.DataTypes;
using LanbeVio.FileOperations.Internal;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    /// 
    /// </summary>
    public class CalcSaver : XmlSaver
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="path"></param>
        /// <param name="writer"></param>
        public CalcSaver(string path, System.Xml.XmlWriter writer) : base(path, writer)
        {
            
        }

        /// <summary>
        /// Start the whole saver process and beginn writing the XML file.
        /// </summary>
        /// <param name="calcData"></param>
        public void Run(CalcData calcData)
        {
            WriteStartDocument();
            WriteCalcElements(calcData);
            WriteEndDocument();
        }

        /// <summary>
        /// Iterates over CalcData elements and start to write values.
        /// </summary>
        /// <param name="calcData">Data for calc export.</param>
        private void WriteCalcElements(CalcData calcData)
        {
            WriteStartElement("CALCDATA", "Version", "1.1");

            WritePrintHeader(calcData.PrintHeader);
            
            WriteK2Data(calcData.K2);
            // K3 methods get no wrapper element. Each is written as its own top-level element, in
            // GetListBySortId order.
            WriteK3DataCol(calcData.K3Col);
            if (calcData.SelectedK3 != null)
            {
                // Only the name is stored. CalcLoader restores the selection by matching
                // Bezeichnung against the methods already loaded, which is why this comes after
                // WriteK3DataCol.
                WriteString("SelectedK3", calcData.SelectedK3.Bezeichnung);
            }
            WriteK4Data(calcData.K4);
            WriteK6Data(calcData.K6);
            // The K tables are already written at top level above, so the Bm block is written
            // without referenced entries of its own.
            WriteBmData(calcData.Bm);
            WriteK7DataCol(calcData.K7Col);
            WriteEndElement();
        }

        private void WritePrintHeader(CalcPrintHeaderData cp)
        {
            WriteStartElement("PrintHeader");

            WriteString("Projekt", cp.Projekt);
            WriteMultilineText("Unternehmen", cp.Unternehmen);
            WriteMultilineText("GzUn", cp.GzUn);
            WriteMultilineText("GzAg", cp.GzAg);
            WriteAvaDateTime("Druckdatum", cp.Druckdatum);
            WriteString("Preisinformation", cp.Preisinformation);
            WriteEndElement();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="k2Data"></param>
        private void WriteK2Data(K2Data k2Data)
        {
            WriteStartElement("K2");
            var saver = new K2Saver(FilePath, GetWriter());
            saver.WriteK2(k2Data);
            WriteEndElement();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="k3Data"></param>
        private void WriteK3DataCol(K3DataCol k3Data)
        {
            // K3-Methode sollte nicht nach Bezeichnung sortiert sein!
            var saver = new K3Saver(FilePath, GetWriter());
            // The sort-Id order is the order CalcLoader reads the methods back in, before it
            // renumbers them.
            foreach (var k3 in k3Data.GetListBySortId())
            {
                saver.WriteK3Elements(k3);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="k4Data"></param>
        private void WriteK4Data(K4Data k4Data)
        {
            WriteStartElement("K4");
            var saver = new K4Saver(FilePath, GetWriter());
            saver.WriteK4(k4Data);
            WriteEndElement();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="k6Data"></param>
        private void WriteK6Data(K6Data k6Data)
        {
            WriteStartElement("K6");
            var saver = new K6Saver(FilePath, GetWriter());
            saver.WriteK6(k6Data);
            WriteEndElement();
        }

        private void WriteBmData(BmData bmData)
        {
            WriteStartElement("Bm");
            var saver = new BmSaver(FilePath, GetWriter());
            saver.WriteBmData(bmData);
            WriteEndElement();
        }

        private void WriteK7DataCol(K7DataCol k7DataCol)
        {
            WriteStartElement("K7Col");

            foreach (var k7 in k7DataCol)
            {
                // Empty K7 entries are left out, and CalcLoader would drop them on load anyway.
                if (!k7.IsEmpty())
                {
                    WriteStartElement("K7");
                    WriteK7Calc(k7);
                    WriteEndElement();
                }
            }

            WriteEndElement();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="k7"></param>
        private void WriteK7Calc(K7Data k7)
        {
            // Unlike the K2 to K6 savers, which receive FilePath, this sub-saver is given an empty
            // path, but it writes through the same writer.
            var saver = new K7Saver("", GetWriter());
            saver.WriteK7Data(k7);
        }
    }
}
