/*
 * Starts two external setup programs with elevation and waits for each to exit. Missing
 * executables and launch failures become fatal entries in the caller's AvaError rather than
 * exceptions. RunHlSetup finds its program in a product-configured subfolder beside the
 * application and asks before reinstalling over an existing lock file. RunCodeInst takes its path
 * from the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

namespace LizenzInstall;

public static class ExternalProgHandler
{
    public static void RunHlSetup(AvaError ae)
    {
        string hlSetupPath = Path.Combine(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProductConfig.Instance.AvaLinkFolderName), "StpSydanixLock.exe");
        try
        {
            // If the user declines this warning, the method returns without starting anything and
            // without an error entry, so ae cannot tell a skip from a success.
            if (File.Exists(Schutz.Handler.SydanixLockHandler.GetSydanixLockPfad()))
            {
                if (AvaMessageBox.Show(Properties.Resources.ExternalProgHandler_HardlockAlreadyInstalledConfirmContinue,
                        ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            if (!File.Exists(hlSetupPath))
            {
                ae.OnError(hlSetupPath, ErrorType.Fatal, @"Das Programm Sydanix-Lock-Installation konnte nicht gefunden werden!");
                return;
            }

            // UseShellExecute must be true for the "runas" verb to request elevation. WaitForExit
            // then blocks the calling thread until the setup window closes.
            Process getProcess = new()
            {
                StartInfo =
                {
                    FileName = hlSetupPath,
                    UseShellExecute = true,
                    Verb = "runas"
                }
            };
            getProcess.Start();
            getProcess.WaitForExit();
        }
        catch (Exception ex)
        {
            ae.OnError(hlSetupPath, ErrorType.Fatal, ex.Message);
        }
    }

    public static void RunCodeInst(string finalCodeInstPath, AvaError ae)
    {
        try
        {
            if (!File.Exists(finalCodeInstPath))
            {
                ae.OnError(finalCodeInstPath, ErrorType.Fatal, @"Das Programm CODEINST.EXE konnte nicht gefunden werden!");
                return;
            }

            // The inner catch turns any start failure, such as a declined elevation prompt, into a
            // message asking the user to run it manually as administrator. The outer catch only
            // sees failures from the existence check.
            try
            {
                Process getProcess = new()
                {
                    StartInfo =
                    {
                        FileName = finalCodeInstPath,
                        UseShellExecute = true,
                        Verb = "runas"
                    }
                };
                getProcess.Start();
                getProcess.WaitForExit();
            }
            catch
            {
                ae.OnError(finalCodeInstPath, ErrorType.Fatal,
                    @"Codeinst.exe konnte nicht als Administrator ausgeführt werden! Bitte rufen Sie diese Anwendung manuell als Administrator auf!");
            }
        }
        catch (Exception ex)
        {
            ae.OnError(finalCodeInstPath, ErrorType.Fatal, ex.Message);
        }
    }

}
