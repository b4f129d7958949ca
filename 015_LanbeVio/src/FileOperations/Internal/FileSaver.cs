/*
 * Writes project data, mirror ("Spiegel") files, price tables and XML configuration files to disk.
 * The project-type writes each build a saver object, call Run, and, when updateMd5 is set, copy
 * the saver's Md5Hash into the matching CleanHash while the saver is still in its using scope.
 * WriteProject additionally encrypts the written file. WriteSpiegel first clears old .bieter
 * files, then writes one file per bidder and finally the Spiegel.avs file. Configuration writes
 * serialize with XmlSerializer, overwrite any existing file, and pass failures to the error object
 * instead of throwing.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.FileOperations.OldInternal;
using System;
using System.IO;
using System.Threading.Tasks;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.FileOperations.Internal
{
    public class FileSaver
    {
        private readonly DataControl _dc;
        private readonly AvaError _ae;

        public FileSaver(DataControl dc, AvaError ae)
        {
            _dc = dc;
            _ae = ae;
        }

        /// <summary>
        /// ! Der Dateipfad in LvProjectData muss bereits angepasst sein
        /// </summary>
        public void WriteProject(LvProjectData p, bool updateMd5)
        {
            // Only the extension of the working path changes, so "C:\work\abc.xyz" becomes
            // "C:\work\abc.ATX".
            string filepath = Path.ChangeExtension(p.ProjektFilePathWork, ".ATX");
            using (ProjectSaver saver = new(p, filepath))
            {
                saver.Run();
                // The hash is read before the encryption step at the end of the method, so
                // CleanHash reflects the file as Run wrote it.
                if (updateMd5)
                    p.CleanHash = saver.Md5Hash;
            }
            // This runs only after the using block has ended, so the saver has been disposed
            // before the file is encrypted.
            Encryption.EncryptAvaFile(_dc.AccessControl.ProgramMode, filepath, _ae, "SYDANIX-AVA-Projekt");
        }

        public async Task WriteOemProject(LvProjectData p, bool toWork = false)
        {
            // toWork selects the working path instead of ProjektFilePath; the write itself runs on
            // a thread-pool thread.
            WriteOldSaves wos = new(_dc, p, _ae);
            try
            {
                await Task.Run(() =>
                {
                    wos.WriteProject(toWork ? p.ProjektFilePathWork : p.ProjektFilePath);
                });
            }
            catch (Exception e)
            {
                // An exception from the background write resurfaces at the await and is reported
                // here, so callers awaiting this method do not see it.
                _ae.OnError(e, "", true);
            }
        }

        public void WriteLbInfo(Leistungsbuch lb)
        {
            // A local book gets no info file.
            if (lb.IsLocalLb())
                return;
            string fileName = "_" + lb.Nummer + ".LBInfo";
            // For Nummer "123" the result is <PathTexts>\123\_123.LBInfo.
            string fullPath = Path.Combine(_dc.ConfigSys.PathTexts, lb.Nummer, fileName);

            using LbInfoSaver saver = new(lb, fullPath, null);
            saver.Run();
        }

        private static void WriteBieter(BieterSpiegel bieter)
        {
            string fileName = bieter.BieterNumber + ".bieter";
            // For BieterNumber 5 the file is <PathWorkSpiegel>\5.bieter, so bidder numbers must be
            // unique or one file overwrites another.
            string fullPath = Path.Combine(Globals.PathWorkSpiegel, fileName);
            using BieterSaver saver = new(bieter, fullPath, null);
            saver.Run();
        }

        /// <summary>
        /// ! Der Dateipfad in LvProjectData muss bereits angepasst sein
        /// </summary>
        public static void WriteMengenberechnung(LvProjectData p, bool updateMd5)
        {
            string filepath = Path.ChangeExtension(p.ProjektFilePathWork, ".MBX");
            // The cast picks the GetMb overload that takes an ICalcGroup, and the file sits beside
            // the project with the .MBX extension.
            using (MbSaver saver = new(p.GetMb((ICalcGroup)null), filepath))
            {
                saver.Run();
                if (updateMd5)
                    p.GetMb((ICalcGroup)null).CleanHash = saver.Md5Hash;
            }
        }

        // alte Spiegeldateien aus Verzeichnis im Arbeitsverzeichnis vorm Speichern löschen!!
        public void WriteSpiegel(LvProjectData p, bool updateMd5)
        {
            // Deleting the old .bieter files keeps bidders no longer present in BieterDictionary
            // from leaving stale files behind.
            if (!Directory.Exists(Globals.PathWorkSpiegel))
            {
                Directory.CreateDirectory(Globals.PathWorkSpiegel);
            }
            else
            {
                foreach (string path in Directory.GetFiles(Globals.PathWorkSpiegel, "*.bieter"))
                {
                    try
                    {
                        // A failed delete is reported, and the loop and the following writes still
                        // go on.
                        File.Delete(path);
                    }
                    catch (Exception e)
                    {
                        _ae.OnError("Datei löschen", ErrorType.Error, e.Message);
                    }
                }
            }

            foreach (BieterSpiegel bieter in p.Spiegel.BieterDictionary.Values)
            {
                WriteBieter(bieter);
            }

            using SpiegelSaver avsSaver = new(p.Spiegel, p.Vergabe, Path.Combine(Globals.PathWorkSpiegel, "Spiegel.avs"));
            avsSaver.Run();
            if (updateMd5)
                p.Spiegel.CleanHash = avsSaver.Md5Hash;
        }

        public void WritePreistabelle(Preistabelle pt, Preistabelle.Type type)
        {
            using PreistabellenSaver saver = new(Path.Combine(_dc.ConfigSys.PathPrices, pt.Name + pt.GetFileExtension()), type);
            saver.Run(pt);
        }

        #region Config

        public void WriteSysConfig()
        {
            WriteSysConfig(ConfigLoadHandler.GetConfigPath(), _dc.ConfigSys, _ae);
        }

        internal static void WriteSysConfig(string configPath, SystemConfig config, AvaError error)
        {
            // The path starts as the bare file name, so a failure in Path.Combine still reports a
            // usable name.
            string path = ProductConfig.Instance.SystemCfgFileName;
            try
            {
                path = Path.Combine(configPath, ProductConfig.Instance.SystemCfgFileName);
                // CreateDirectory does nothing if the folder exists; it lets the first save work
                // on a fresh machine.
                Directory.CreateDirectory(configPath);
                System.Xml.Serialization.XmlSerializer ser = new(typeof(SystemConfig));
                using FileStream fs = new(path, FileMode.Create);
                ser.Serialize(fs, config);
            }
            catch (Exception e)
            {
                error.OnErrorFile(path, ErrorType.Error, e.Message);
            }
        }

        public void WritePrgConfig()
        {
            string path = ProductConfig.Instance.ProgramCfgFileName;
            try
            {
                // Unlike WriteSysConfig, no directory is created here; a missing config folder
                // ends in the catch and is only reported.
                path = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.ProgramCfgFileName);
                System.Xml.Serialization.XmlSerializer ser = new(typeof(ProgramConfig));
                FileStream fs = new(path, FileMode.Create);
                ser.Serialize(fs, _dc.ConfigPrg);
                fs.Close();
            }
            catch (Exception e)
            {
                _ae.OnErrorFile(path, ErrorType.Error, e.Message);
            }
        }

        public void WriteMchConfig()
        {
            string path = ProductConfig.Instance.MachineCfgFileName;
            try
            {
                path = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.MachineCfgFileName);
                System.Xml.Serialization.XmlSerializer ser = new(typeof(MachineConfig));
                FileStream fs = new(path, FileMode.Create);
                ser.Serialize(fs, _dc.ConfigMch);
                fs.Close();
            }
            catch (Exception e)
            {
                _ae.OnErrorFile(path, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// The caller supplies the full target path, and no folder is created for it.
        /// </summary>
        public static void WriteServerConfig(string path, ServerConfig serverConfig, AvaError ae)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new(typeof(ServerConfig));
                FileStream fs = new(path, FileMode.Create);
                ser.Serialize(fs, serverConfig);
                fs.Close();
            }
            catch (Exception e)
            {
                ae.OnErrorFile(path, ErrorType.Error, e.Message);
            }
        }

        public static void WriteProjectConfig(string path, ProjectConfig projectConfig, AvaError ae)
        {
            try
            {
                // For a bare file name GetDirectoryName yields an empty string, so nothing is
                // created and the file is written relative to the current directory.
                string? dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                System.Xml.Serialization.XmlSerializer ser = new(typeof(ProjectConfig));
                FileStream fs = new(path, FileMode.Create);
                ser.Serialize(fs, projectConfig);
                fs.Close();
            }
            catch (Exception e)
            {
                ae.OnErrorFile(path, ErrorType.Error, e.Message);
            }
        }
        #endregion
    }
}
