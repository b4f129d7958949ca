using System.IO;
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Versioning;
using AVAKalkulation.FileOperations;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Datenstruktur für die gesamte Kalkulation.
    /// </summary>
    public class CalcData
    {
        /// <summary>
        /// Referenz auf den LV-Standort: 
        /// - Im Kalkulationsbetrieb ist ProjectRef im physikalischen Speicher der Kalkulation.
        /// - Im AVA-Betrieb ist ProjectRef im LV Manager Speicher einmalig aufgesetzt im Registrierungsvorgang (siehe Kalkulationsinstanz.cs).
        /// </summary>
        public LvProjectData ProjectRef;

        /// <summary>
        /// Das <see cref="CalcPositionsCol"/> dieser <see cref="CalcData"/>
        /// </summary>
        public CalcPositionsCol Cp;

        /// <summary>
        /// Das <see cref="K2Data"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K2Data K2;

        /// <summary>
        /// Das <see cref="K3DataCol"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K3DataCol K3Col;

        /// <summary>
        /// Das selektierte <see cref="K3Data"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K3Data SelectedK3;

        /// <summary>
        /// Das <see cref="K4Data"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K4Data K4;

        /// <summary>
        /// Das <see cref="K6Data"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K6Data K6;

        /// <summary>
        /// Das <see cref="BmData"/> dieser <see cref="CalcData"/>
        /// </summary>
        public BmData Bm;

        /// <summary>
        /// Das <see cref="K7DataCol"/> dieser <see cref="CalcData"/>
        /// </summary>
        public K7DataCol K7Col;

        /// <summary>
        /// Die PrintHeader für diese <see cref="CalcData"/>
        /// </summary>
        public CalcPrintHeaderData PrintHeader;

        /// <summary>
        /// Die Dateiendung für Kalkulationsdaten
        /// </summary>
        public const string FileExtension = ".ACD";

        /// <summary>
        /// Ist ProjectRef im AVA Betrieb sichtbar?
        /// </summary>
        public bool ProjectFromAva;

        /// <summary>
        /// Der Dateiname der Kalkulationsdaten.
        /// </summary>
        public string FileName;

        /// <summary>
        /// MD5-Hash aller Datei-Daten vor der letzten Speicherung
        /// </summary>
        public string CleanHash;

        /// <summary>
        /// initialisiert in Konstruktor für <see cref="CalcData"/>
        /// </summary>
        public CalcData()
        {
            ProjectRef = null;
            Cp = new CalcPositionsCol();
            K2 = new K2Data();
            K3Col = new K3DataCol();
            SelectedK3 = null;
            K4 = new K4Data();
            K6 = new K6Data();
            Bm = new BmData();
            K7Col = new K7DataCol();
            PrintHeader = new CalcPrintHeaderData();
            ProjectFromAva = false;
        }

        /// <summary>
        /// Wird genutzt beim Kalkulatorstart (allgemein mit einer K3 und K2)
        /// </summary>
        public void AddDefaultValues()
        {
            K2.Lines.Add(K2Line.InitDefaultK2Line());
            AddDefaultValuesK3();
        }

        /// <summary>
        /// Wird genutzt beim Kalkulatorstart (allgemein mit einer K3)
        /// </summary>
        public void AddDefaultValuesK3()
        {
            K3Col.Add(K3Data.InitDefaultK3());
            SelectedK3 = K3Col.First();
            // The default K3 is selected and its direct personnel cost share is set to 66.66 %.
            SelectedK3.L12DirektePersonalnebenkostenAnteil = 66.66m;
        }

        public void RefreshAllK2Refs(AvaError ae)
        {
            // References loaded from a file are separate objects; they are looked up again by
            // index so they point at the instances in this calculation.
            foreach(K3Data k3 in K3Col)
                if (k3.K2Ref != null)
                {
                    string k3KeyString = k3.K2Ref.Index;
                    k3.K2Ref = FileHandlerCalc.RestoreKRef<K2Line>(k3KeyString, this, ae, "K3 " + k3.Bezeichnung) as K2Line;
                }

            foreach (K4Line k4Line in K4.Lines)
                if (k4Line.K2Ref != null)
                {
                    string k4KeyString = k4Line.K2Ref.Index;
                    k4Line.K2Ref = FileHandlerCalc.RestoreKRef<K2Line>(k4KeyString, this, ae, "K4 Zeile " + k4Line.ZbName) as K2Line;
                }

            // Resource references to K2 are repaired last, after the K3 and K4 references.
            Bm.RefreshAllK2Refs(this, ae);
        }

        public bool IsDirty
        {
           get
            {
                // Without a stored hash the data never counts as changed.
                if (string.IsNullOrEmpty(CleanHash))
                    return false; //sicherheitshalber
                return GetHash() != CleanHash;
            }

           // Setting true stores a marker that can never equal a real hash; setting false records
           // the current hash as the clean state.
           set => CleanHash = value ? "dirty" : GetHash();
        }

        public string GetHash()
        {
            try
            {
                using CalcSaver saver = new(Path.Combine(Globals.PathWork, "calchash.hs"), null);
                saver.Run(this);
                return saver.Md5Hash;
            }
            catch
            {
                // If saving fails, the data is reported as changed rather than clean.
                return System.Guid.NewGuid().ToString();
            }
        }

        public static string GetFilePath(LvProjectData project, bool isDevBuid)
        {
            // Dev builds always use a fixed demo file, whatever the project.
            if (isDevBuid)
                return Path.Combine(Globals.PathCalculation, "calcdemo.ACD");
            // Otherwise the calculation file sits next to the project work file with the .ACD
            // extension.
            return Path.ChangeExtension(project.ProjektFilePathWork, FileExtension);
        }
    }
}
