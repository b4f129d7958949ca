/*
 * Models a legacy per-project configuration: print parameters, header and footer, a contact
 * database file name and user variables, read from .cpts XML files. ReadOldSiGeConfig loads such a
 * file, and InitializeFromOldSiGeConfig moves part of its values into a current ProjectConfig. A
 * snapshot kept in _originalConfig lets IsDirty detect unsaved changes through IsEqual.
 */
using System.Drawing;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using System;
using System.IO;
using System.Xml.Serialization;

namespace LanbeVio.Config {
    [Serializable]
    public class ProjectConfigSiGe : ConfigClass {
        public const string FileExtension = ".cpts";

        public string DisplayName;
        public DruckParamsBauzeitplan DpBauzeitplan;
        public DruckParamsPositionSiGeMassnahmen DpMassnahmenplan;
        public DruckParamsPositionSiGeMassnahmen DpMassnahmenFuture;
        public DruckParamsPositionSiGePruefliste DpPruefliste;
        public HeaderFooterInfo HeaderFooter;
        public string ContactDbFile;

        private ProjectConfigSiGe? _originalConfig;
        /// <summary>
        /// With no snapshot the config always reads as dirty. Setting false stores a deep copy of
        /// the current state as the baseline; setting true stores a default instance, so the config
        /// stays dirty unless it equals the defaults. DisplayName is not part of IsEqual, so a
        /// change to it alone does not make the config dirty.
        /// </summary>
        public bool IsDirty {
            get => _originalConfig == null || !_originalConfig.IsEqual(this);
            set => _originalConfig = value ? new ProjectConfigSiGe() : new ProjectConfigSiGe(this);
        }

        public VariableCollection UserVariables;

        public ProjectConfigSiGe() => InitializeDefaultValues();

        public ProjectConfigSiGe(ProjectConfigSiGe pcs) {
            DisplayName = pcs.DisplayName;
            DpBauzeitplan = new DruckParamsBauzeitplan(pcs.DpBauzeitplan);
            DpMassnahmenplan = new DruckParamsPositionSiGeMassnahmen(pcs.DpMassnahmenplan);
            DpMassnahmenFuture = new DruckParamsPositionSiGeMassnahmen(pcs.DpMassnahmenFuture);
            DpPruefliste = new DruckParamsPositionSiGePruefliste(pcs.DpPruefliste);
            HeaderFooter = new HeaderFooterInfo(pcs.HeaderFooter);
            ContactDbFile = pcs.ContactDbFile;
            UserVariables = new VariableCollection(pcs.UserVariables);
            // The baseline is copied as well, so the copy reports the same dirty state as its
            // source.
            _originalConfig = pcs._originalConfig != null ? new ProjectConfigSiGe(pcs._originalConfig) : null;
        }

        public void InitializeRemainingValues() {
            // Every deserialized file is set to version 1, whatever value it contained.
            Version = 1;
        }

        /// <summary>
        /// Only the Bauzeitplan parameters get fixed level colors and no numbering; all other
        /// members take their types' defaults.
        /// </summary>
        public void InitializeDefaultValues() {
            DisplayName = "";
            DpBauzeitplan = new DruckParamsBauzeitplan { ColorL1 = Color.Orange,
                ColorL2 = Params.InitializeHexColor("#c6d9f8"),
                ColorL3 = Params.InitializeHexColor("#D99694"),
                ColorL4 = Params.InitializeHexColor("#C3D69B"),
                PrintModeNummer = Datatypes.PrintEnums.PrintContentNummerierung.NoNumber
            };
            DpMassnahmenplan = new DruckParamsPositionSiGeMassnahmen();
            DpMassnahmenFuture = new DruckParamsPositionSiGeMassnahmen();
            DpPruefliste = new DruckParamsPositionSiGePruefliste();
            HeaderFooter = new HeaderFooterInfo();
            ContactDbFile = "SiGeCompanies.cbd";
            UserVariables = new VariableCollection();
        }

        public bool IsEqual(ProjectConfigSiGe cs) =>
            DpBauzeitplan.IsEqual(cs.DpBauzeitplan) && DpMassnahmenplan.IsEqual(cs.DpMassnahmenplan) && DpMassnahmenFuture.IsEqual(cs.DpMassnahmenFuture) && DpPruefliste.IsEqual(cs.DpPruefliste) && 
            HeaderFooter.IsEqual(cs.HeaderFooter) && ContactDbFile == cs.ContactDbFile && UserVariables.IsEqual(cs.UserVariables);

        /// <summary>
        /// The print parameter objects are assigned by reference, so pc and pcs share them
        /// afterwards; HeaderFooter and UserVariables are not transferred.
        /// </summary>
        public static void InitializeFromOldSiGeConfig(ProjectConfig pc, ProjectConfigSiGe pcs) {
            pc.DisplayName = pcs.DisplayName;
            pc.DpSiGeBauzeitplan = pcs.DpBauzeitplan;
            pc.DpSiGeMassnahmenplan = pcs.DpMassnahmenplan;
            pc.DpSiGeMassnahmenFuture = pcs.DpMassnahmenFuture;
            pc.DpSiGePruefliste = pcs.DpPruefliste;
            pc.ContactDbFile = pcs.ContactDbFile;
        }

        /// <summary>
        /// A wrong extension (checked case-sensitively), a missing file or a failed read all return
        /// the default instance built at the start; only the read failure is reported to AvaError.
        /// </summary>
        public static ProjectConfigSiGe ReadOldSiGeConfig(string path, AvaError ae) {
            var tmpConfig = new ProjectConfigSiGe();
            if (Path.GetExtension(path) == FileExtension && File.Exists(path)) {
                try {
                    FileStream stream = new FileStream(path, FileMode.Open);

                    XmlSerializer file = new XmlSerializer(typeof(ProjectConfigSiGe));
                    tmpConfig = (ProjectConfigSiGe)file.Deserialize(stream);
                    tmpConfig.InitializeRemainingValues();
                    stream.Close();

                } catch (Exception ex) { ae.OnErrorFile(path, ErrorType.Error, ex.Message); }
            }
            return tmpConfig;
        }
    }
}
