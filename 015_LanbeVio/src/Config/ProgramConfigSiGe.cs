/*
 * Models a legacy program-config format stored as XML in .cpms files. ReadDeprecatedFile loads
 * such a file, and InitConfigFromDeprecated merges its user variables, templates and UI parameters
 * into a current ProgramConfig.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.Config {
    [Serializable]
    public class ProgramConfigSiGe {
        public VariableCollection UserVariables;
        public string TemplatePreSiGe;
        public string TemplatePreFuture;
        public Output.ParamsUiSiGe UiP;

        public static string FileExtension = ".cpms";

        public ProgramConfigSiGe() {
            UserVariables = new VariableCollection();
            UiP = new Output.ParamsUiSiGe();
        }

        /// <summary>
        /// Returns null when the extension does not match exactly (the comparison is
        /// case-sensitive, so .CPMS is rejected), when the file is missing, or when reading fails;
        /// only a read failure is reported to AvaError.
        /// </summary>
        public static ProgramConfigSiGe? ReadDeprecatedFile(string path, AvaError ae) {
            ProgramConfigSiGe? config = null;
            if (Path.GetExtension(path) == FileExtension && File.Exists(path)) {
                try {
                    FileStream stream = new FileStream(path, FileMode.Open);

                    XmlSerializer file = new XmlSerializer(typeof(ProgramConfigSiGe));
                    config = (ProgramConfigSiGe?)file.Deserialize(stream);
                    stream.Close();
                } catch (Exception ex) { ae.OnErrorFile(path, ErrorType.Error, ex.Message); }
            }
            return config;
        }

        /// <summary>
        /// User variables are added only if pc does not already contain them, so existing entries
        /// are kept. Templates and UI parameters are overwritten, with a null future template
        /// turned into "" and null UI parameters into a new default object; TemplatePreSiGe is
        /// copied even when null.
        /// </summary>
        public static void InitConfigFromDeprecated(ProgramConfig pc, ProgramConfigSiGe pcs) {
            foreach (var item in pcs.UserVariables.Where(v => !pc.UserVariables.Contains(v)))
                pc.UserVariables.Add(item);

            pc.TemplatePreSiGe = pcs.TemplatePreSiGe;
            pc.TemplatePreSiGeFuture = pcs.TemplatePreFuture ?? "";
            pc.UiPSiGe = pcs.UiP ?? new Output.ParamsUiSiGe();
        }
    }
}
