/*
 * Loads and saves the encrypted billing data file of a project. SaveAbreFile derives the path from
 * the project and stamps the data with the project id. It then rewrites image paths of
 * supplementary positions and quantity sheets, writes and encrypts the file, and stores the
 * project configuration. Errors go to the AvaError, and the save result is its success state.
 * LoadAbreData decrypts the file, parses it into project data and returns null on any failure.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Abre;
using LanbeVio.FileOperations.Internal.Project;
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using AVAAbrechnung.Properties;
using LanbeVio.Licensing;

namespace AVAAbrechnung.FileOperations
{
    public static class FileHandlerAbre
    {
        public static bool SaveAbreFile(DataControl dc, bool updateMd5, AvaError ae)
        {
            // The path also depends on whether this is a developer build, so the two kinds of
            // build use different files.
            string filePath = AbreProjectData.GetFilePath(dc.Project.Id, dc.IsDeveloperBuild);

            try
            {
                // The data's id is reset from the current project before writing.
                dc.AbreData.Id = new(dc.Project.Id);
                UpdateGrafikPathsAmBl(dc.AbreData, ae);
                SaveAbreFile(dc, filePath, dc.AbreData, ae);

                // The module active at save time is recorded in the config file written next.
                dc.Config.LastSelectedModul = dc.CurrentModule;
                FileSaver.WriteProjectConfig(AbreProjectData.GetFilePathConfig(dc.Project, dc.IsDeveloperBuild), dc.Config, ae);

                // The dirty flag is cleared only when the caller asks for it; otherwise the data
                // stays marked as changed after a successful write.
                if (updateMd5)
                {
                    dc.AbreData.IsDirty = false;
                }
            }
            catch (Exception ex)
            {
                ae.OnErrorFile(filePath, LanbeVio.DataTypes.Error.ErrorType.Error, ex.Message);
            }

            return ae.IsSuccessful(false);
        }
        /// <summary>
        /// Updates stored image paths against abreData.GrafikPath for supplementary position texts,
        /// their trash bin, each quantity sheet, and each sheet of single invoices attached to an
        /// Az.
        /// </summary>
        static void UpdateGrafikPathsAmBl(AbreProjectData abreData, AvaError ae)
        {
            foreach(Positionstext pt in abreData.Zusatzpositionen)
            {
                ImageAttributeHandler.UpdateGrafikPath(pt, abreData.GrafikPath, pt.PrintPrefix(), true, ae);
            }
            foreach (Positionstext pt in abreData.ZusatzpositionenTrashBin)
            {
                // Trash-bin entries report to a separate AvaError, so their problems do not reach
                // the caller's ae.
                ImageAttributeHandler.UpdateGrafikPath(pt, abreData.GrafikPath, pt.PrintPrefix(), true, new AvaError("silent"));
            }
            foreach (AbreAmBl bl in abreData.AmBlCol)
            {
                // Each sheet holds two calculations, the listing without remainder and the
                // summary, and both are updated.
                ImageAttributeHandler.UpdateGrafikPath(bl.GetMb(MbType.AuflistungOhneRest), abreData.GrafikPath, "Mengenberechnung", ae);
                ImageAttributeHandler.UpdateGrafikPath(bl.GetMb(MbType.Zusammenfassung), abreData.GrafikPath, "Mengenberechnung", ae);
            }
            foreach(var az in abreData.AzCol)
            {
                foreach (var rg in az.AdditionalRechnungen)
                {
                    // Only additional invoices that are an Einzelrechnung carry sheets here; other
                    // kinds are skipped.
                    if(rg is Einzelrechnung ere)
                    {
                        foreach(AbreAmBl bl in ere.AmBlEzCollection)
                        {
                            ImageAttributeHandler.UpdateGrafikPath(bl.GetMb(MbType.AuflistungOhneRest), abreData.GrafikPath, "Mengenberechnung", ae);
                            ImageAttributeHandler.UpdateGrafikPath(bl.GetMb(MbType.Zusammenfassung), abreData.GrafikPath, "Mengenberechnung", ae);
                        }
                    }
                }
            }
        }

        public static AbreProjectData LoadAbreData(DataControl dc, string filePath, AvaError ae)
        {
            XmlDocument? xml = null;
            AccessControlClass.LizenzMode lm;
            AbreProjectData? abreData;

            if (File.Exists(filePath))
            {
                try
                {
                    // Decryption also yields the license mode the file was written with, which is
                    // used below.
                    Encryption.DecryptProjectFile(out xml, out lm, filePath, ae);
                    AbreLoader loader = new(ae);
                    // The decrypted XmlDocument is serialized and reparsed as an XDocument for the
                    // loader.
                    abreData = loader.ReadAbreData(dc.Pvm, XDocument.Parse(xml.OuterXml), filePath);

                    // The loaded data is returned only if ae shows success; otherwise it is
                    // dropped and null is returned.
                    if (ae.IsSuccessful(false))
                    {
                        return abreData;
                    }

                    // When this program runs in free mode but the file came from another mode, the
                    // user is informed and the program is set read-only, yet the method still
                    // returns null.
                    if (dc.AccessControl.ProgramMode == AccessControlClass.LizenzMode.Free && lm != AccessControlClass.LizenzMode.Free)
                    {
                        ae.OnErrorFile(filePath, LanbeVio.DataTypes.Error.ErrorType.Information, Resources.FileLoader_OpenProject_ProjectIsNonCommercialVersionAndCantBeEdited, lm);
                        dc.ReadOnlyMode = true;
                    }
                }
                catch (Exception ex)
                {
                    ae.OnErrorFile(filePath, LanbeVio.DataTypes.Error.ErrorType.Error, ex.Message);
                }
            }
            else
            {
                ae.OnErrorFile(filePath, LanbeVio.DataTypes.Error.ErrorType.Error, "Datei existiert nicht!");
            }

            return null;
        }

        static void SaveAbreFile(DataControl dc, string filePath, AbreProjectData ad, AvaError ae)
        {
            // The saver writes the data first, and the file is then encrypted in place according
            // to the current program mode with a fixed label.
            AbreSaver saver = new(filePath, null);
            saver.Run(ad);


            Encryption.EncryptAvaFile(dc.AccessControl.ProgramMode, filePath, ae, "SYDANIX-AVA-Abrechnung");

        }




    }
}
