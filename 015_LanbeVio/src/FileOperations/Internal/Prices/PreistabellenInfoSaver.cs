/*
 * Writes the price-table index file in the format PreistabellenInfoLoader reads. Run stores the
 * three collections in fields and then writes, under a root with Version 1.1, the imported-file
 * list followed by the calculated and the estimated table sections. The version matches the
 * loader's expectation, so a file written here is not flagged for rewriting on the next load
 * unless its file entries need rebasing.
 */
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using System.IO;

using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;

namespace LanbeVio.FileOperations.Internal.Prices
{
    public class PreistabellenInfoSaver : XmlSaver
    {
        private ImportedFileCollection _iFiles;
        private PreistabelleCollection _prtEst;
        private PreistabelleCollection _prtCalc;

        public PreistabellenInfoSaver(string path)
            : base(path, null)
        {
        }

        /// <summary>
        /// The fields are only meaningful after this call; the Write methods read them and must run
        /// after the assignments.
        /// </summary>
        public void Run(ImportedFileCollection iFiles,
                        PreistabelleCollection prtEst,
                        PreistabelleCollection prtCalc)
        {
            _iFiles = iFiles;
            _prtEst = prtEst;
            _prtCalc = prtCalc;
            
            WriteStartDocument();
            WriteStartElement("SYDANIX-AVA-PreistabellenInfo", "Version", "1.1");
            WriteImportedPreisdateien();
            WriteCalculatedPreisTables();
            WriteEstimatedPreisTables();
            WriteEndElement();
            WriteEndDocument();
        }

        private void WriteImportedPreisdateien()
        {
            // ImportedFiles is written even when the list is empty, whereas the table sections
            // below are left out entirely when they have no tables.
            WriteStartElement("ImportedFiles");

            foreach (ImportedFile ie in _iFiles)
            {
                WriteStartElement("File");
                WriteString("FilePath", ie.FilePath);
                WriteAvaDateTime("LastWriteTime", ie.LastWriteTime);
                WriteEndElement();
            }

            WriteEndElement();
        }

        private void WriteCalculatedPreisTables()
        {
            if (_prtCalc.Count > 0)
            {
                WriteStartElement("CalculatedPreisTables");

                foreach (Preistabelle prt in _prtCalc)
                {
                    // Entries of another Preistabelle subclass are skipped, so only
                    // PreistabelleCalc objects land in this section.
                    if (prt is not PreistabelleCalc pt)
                        continue;
                    // Calculated tables get no Preisanteile element, so on load their mode stays
                    // NichtGesetzt.
                    WriteStartElement("PreisTable", "Name", pt.Name);
                    WriteInt("Count", pt.PreisCount);
                    // UsedLbs only appears with at least one Leistungsbuch; the loader treats its
                    // absence as an empty list.
                    if (pt.UsedLbs.Count > 0)
                    {
                        WriteStartElement("UsedLbs");
                        foreach (Leistungsbuch lb in pt.UsedLbs)
                        {
                            WriteString("Number", lb.Nummer);
                        }
                        WriteEndElement();
                    }
                    
                    WriteEndElement();
                }

                WriteEndElement();
            }
        }

        private void WriteEstimatedPreisTables()
        {
            if (_prtEst.Count > 0)
            {
                WriteStartElement("EstimatedPreisTables");

                foreach (Preistabelle prt in _prtEst)
                {
                    if (prt is not PreistabelleEst pt)
                        continue;
                    WriteStartElement("PreisTable", "Name", pt.Name);
                    // Estimated tables also record their Preisanteile mode, written before Count;
                    // the loader reads these children in any order.
                    WriteEnum("Preisanteile", pt.Preisanteile);
                    WriteInt("Count", pt.PreisCount);
                    if (pt.UsedLbs.Count > 0)
                    {
                        WriteStartElement("UsedLbs");
                        foreach (Leistungsbuch lb in pt.UsedLbs)
                        {
                            WriteString("Number", lb.Nummer);
                        }
                        WriteEndElement();
                    }

                    WriteEndElement();
                }

                WriteEndElement();
            }
        }
    }
}
