/*
 * Writes Betriebsmittel data as XML through the writer passed to the constructor. The output is
 * either a standalone document under a SYDANIX-AVA-BM root, or content inside an element the
 * caller has opened. Referenced K2, K3, K4 and K6 entries are written before the Bm lists because
 * BmLoader resolves references in document order against what it has already read. Each list
 * becomes one wrapper element holding one entity element per item. Each entity holds the shared
 * block from WriteBetriebsmittel, then its subtype fields, with references stored as the Index of
 * the referenced entry.
 */
using System;
using System.Xml;
using AVAKalkulation.DataTypes;
using LanbeVio.FileOperations.Internal;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    /// 
    /// </summary>
    public class BmSaver : XmlSaver
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="path"></param>
        /// <param name="writer"></param>
        public BmSaver(string path, XmlWriter writer) : base(path, writer)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="referencedK2"></param>
        /// <param name="referencedK3"></param>
        /// <param name="referencedK4"></param>
        /// <param name="referencedK6"></param>
        public void WriteBmDataDocument(BmData data, K2LineCol referencedK2, K3DataCol referencedK3, K4LineCol referencedK4, K6LineCol referencedK6)
        {
            WriteStartDocument();
            // The Version attribute matches the 1.1 that BmLoader.GetVersion returns.
            WriteStartElement("SYDANIX-AVA-BM", "Version", "1.1");
            WriteBmData(data, referencedK2, referencedK3, referencedK4, referencedK6);
            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="referencedK2"></param>
        /// <param name="referencedK3"></param>
        /// <param name="referencedK4"></param>
        /// <param name="referencedK6"></param>
        public void WriteBmData(BmData data, K2LineCol referencedK2 = null, K3DataCol referencedK3 = null, K4LineCol referencedK4 = null, K6LineCol referencedK6 = null)
        {
            // must be written first, else reference's index wont be found!
            if (referencedK2 != null && referencedK2.Count > 0)
            {
                // With the default null arguments, as CalcSaver calls this method, none of these
                // blocks runs and only the lists are written. Each sub-saver gets this saver's
                // writer from GetWriter, so its output lands inside the current element.
                var saver = new K2Saver("", GetWriter());
                saver.WriteK2Lines(referencedK2);
            }

            if (referencedK3 != null && referencedK3.Count > 0)
            {
                var saver = new K3Saver("", GetWriter());
                // Each K3 method is written as its own top-level element. This matches the
                // "SYDANIX-AVA-K3" case in the loader.
                foreach (var k3 in referencedK3)
                {
                    saver.WriteK3Elements(k3);
                }
            }

            if (referencedK4 != null && referencedK4.Count > 0)
            {
                var saver = new K4Saver("", GetWriter());
                saver.WriteK4Lines(referencedK4);
            }

            if (referencedK6 != null && referencedK6.Count > 0)
            {
                var saver = new K6Saver("", GetWriter());
                saver.WriteK6Lines(referencedK6);
            }

            // then write BM-Data itself
            if (data.LohnList.Count > 0) WriteLohnElements(data.LohnList);
            // An empty list produces no wrapper element at all, so on load the matching BmData
            // list stays as a new BmData creates it.
            if (data.MaterialList.Count > 0) WriteMaterialElements(data.MaterialList);
            if (data.GeraetList.Count > 0) WriteGeraetElements(data.GeraetList);
            if (data.NachunternehmerList.Count > 0) WriteNachunternehemerElements(data.NachunternehmerList);
        }

        private void WriteLohnElements(BmCol lohnList)
        {
            WriteStartElement("LohnGehalt");
            foreach (var bm in lohnList)
            {
                // Items of another Bm subtype are skipped silently. If none of the items is a
                // BmLohn, an empty LohnGehalt element is still written.
                if (bm is BmLohn lohn)
                {
                    WriteStartElement("LohnEntity");
                    this.WriteLohn(lohn);
                    WriteEndElement();
                }
            }
            WriteEndElement();
        }

        private void WriteMaterialElements(BmCol materialList)
        {
            WriteStartElement("Material");
            foreach (var bm in materialList)
            {
                // As for Lohn, only BmMaterial items are written, and others are skipped.
                if (bm is BmMaterial material)
                {
                    WriteStartElement("MaterialEntity");
                    this.WriteMaterial(material);
                    WriteEndElement();
                }
            }
            WriteEndElement();
        }

        private void WriteGeraetElements(BmCol geraetList)
        {
            WriteStartElement("Geraet");
            foreach (var bm in geraetList)
            {
                if (bm is BmGeraet geraet)
                {
                    WriteStartElement("GeraetEntity");
                    this.WriteGeraet(geraet);
                    WriteEndElement();
                }
            }
            WriteEndElement();
        }

        private void WriteNachunternehemerElements(BmCol nachunternehmerList)
        {
            WriteStartElement("Nachunternehmer");
            foreach (var bm in nachunternehmerList)
            {
                if (bm is BmNachunternehmer nach)
                {
                    WriteStartElement("NachunternehmerEntity");
                    this.WriteNachunternehmer(nach);
                    WriteEndElement();
                }
            }
            WriteEndElement();
        }

        private void WriteLohn(BmLohn lohn)
        {
            WriteBetriebsmittel(lohn);
            if (lohn.K3Ref != null)
            {
                // References are saved as the Index of the referenced entry, which is the text
                // BmLoader passes to RestoreKRef. An unset reference is left out and reads back as
                // null.
                WriteString("K3Ref", lohn.K3Ref.Index);
            }
        }

        private void WriteMaterial(BmMaterial mat)
        {
            WriteBetriebsmittel(mat);
            if (mat.K4Ref != null)
            {
                WriteString("K4Ref", mat.K4Ref.Index);
            }
            WriteString("EurobauNr", mat.EurobauNr);
        }

        private void WriteGeraet(BmGeraet geraet)
        {
            WriteBetriebsmittel(geraet);
            if (geraet.K6Ref != null)
            {
                // The K6 reference is saved by Index like the other references and is left out
                // when unset.
                WriteString("K6Ref", geraet.K6Ref.Index);
            }
        }

        private void WriteNachunternehmer(BmNachunternehmer nach)
        {
            WriteBetriebsmittel(nach);
            // All four fields follow the common block.
            WriteEnum("NuType", nach.NuType);
            WriteDecimal("AnteilLohn", nach.AnteilLohn);
            WriteDecimal("AnteilSonstiges", nach.AnteilSonstiges);
            WriteDecimal("Summe", nach.Summe);
        }

        private void WriteBetriebsmittel(Bm bm)
        {
            // These element names match the loader's main cases. Zuschlag and K2Ref, which the
            // loader also accepts, are never written.
            WriteString("Name", bm.Name);
            WriteString("Bezeichnung", bm.Bezeichnung);
            WriteString("Einheit", bm.Einheit);
            WriteString("Anmerkung", bm.Anmerkung);
            WriteDecimal("Lohn", bm.KostenLohn);
            WriteDecimal("Sonstiges", bm.KostenSonstiges);
            WriteDecimal("ZuschlagLohn", bm.ZuschlagLohn);
            WriteDecimal("ZuschlagSonstiges", bm.ZuschlagSonstiges);
            if (bm.K2RefLohn != null)
            {
                WriteString("K2RefLohn", bm.K2RefLohn.Index);
            }
            if (bm.K2RefSonstiges != null)
            {
                WriteString("K2RefSonstiges", bm.K2RefSonstiges.Index);
            }
        }
    }
}
