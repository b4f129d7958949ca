/*
 * Loading screen for this application that fills the base LoadingScreen hooks: opening the SiGe
 * environment, the background image, the install dialogs, the template files and the auto-update
 * check. RunAutoUpdate builds the updater with the "SIGE" identifier and the beta flag from the
 * program configuration.
 */
using AutoUpdate;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.External;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using AVALibrary.Launcher;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using System;
using System.Drawing;

namespace Baukoordination
{
    public class LoadingScreenSiGe : LoadingScreen
    {
        public LoadingScreenSiGe(DataControl dc) : base(dc) { }

        protected override void OpenEnvironment() => FileHandlerSiGe.OpenEnvironmentSiGe(Dc, Ae);

        /// <summary>
        /// The resource image is scaled to the screen's current Width.
        /// </summary>
        protected override Image SetLoadingScreenBgImage() => DpiLayout.ScaleImage(ConvertUtils.ByteArrayToImage(Resources.setup_hg_ava_baukoordination_2025), Width);

        protected override FormInstallPaths InitFormInstallPath() => new(Dc);

        protected override FormInstallFirstLaunch InitFormFirstLaunch() => new(Dc);

        /// <summary>
        /// Template files are registered under Globals.PathSiGe from the file list of the sige.azf
        /// resource.
        /// </summary>
        protected override void InitTemplateFiles() => Dc.InitVorlagenFiles(null, null, Globals.PathSiGe, AzfExtractor.Program.GetFileList(SystemConfig.GetResSourcePath("sige.azf")));

        protected override bool RunAutoUpdate()
        {
            Dc.AutoUpdate = new AvaAutoUpdate(IniHandler.GetAvaLinkIniPath(), AppDomain.CurrentDomain.BaseDirectory, Dc.ConfigSys.PathHome, Dc.ConfigPrg.EnableBetaUpdate, "SIGE");
            InitPendingRollback();
            // When this check returns true, the system and program configuration are written and
            // ShowReportWhenError is called with a configuration error message. The screen then
            // closes and false is returned; otherwise true is returned.
            if (Dc.AutoUpdate.TestUpdate_ProgStart(true))
            {
                FileSaver fileSaver = new(Dc, Ae);
                fileSaver.WriteSysConfig();
                fileSaver.WritePrgConfig();
                LanbeVio.DataTypes.Error.AvaError.ShowReportWhenError(Dc, "Fehler bei der Initialisierung der Konfiguration", Ae, true);
                Close();
                return false;
            }
            return true;
        }
    }
}
