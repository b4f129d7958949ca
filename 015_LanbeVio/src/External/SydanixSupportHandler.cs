/*
 * Starts a remote-support executable from a fixed vendor folder under the common program files
 * directory and returns without waiting for it. A missing file or any exception while starting is
 * reported as a fatal error to the given AvaError. Title and ErrorMsgFailedToStart are instance
 * strings taken from resources, and the static RunTeamViewer does not use them.
 */
using System;
using System.IO;
using System.Diagnostics;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.Properties;

namespace LanbeVio.External;

public class SydanixSupportHandler
{
    public string Title =  Resources.Teamviewer_OperationName;

    public string ErrorMsgFailedToStart = Resources.Teamviewer_ErrorStartingRemoteServicing;

       
    public static void RunTeamViewer(AvaError ae)
    {
        // The path is built from the machine-wide common program files folder, not the application
        // folder.
        string program = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                                                  "SYDANIX-Software"),"sydanix_teamviewer_de.exe");

        try
        {
            if (!File.Exists(program))
            {
                ae.OnError(Resources.Teamviewer_AppName,
                    ErrorType.Fatal,
                    Resources.Teamviewer_ProgramNotFoundteateamvie);
                return ;
            }
            Process proc = new()
            {
                StartInfo =
                {
                    FileName = program,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                }
            };
            proc.Start();
        }
        catch (Exception exc)
        {
            ae.OnError(Resources.Teamviewer_AppName,
                ErrorType.Fatal,
                exc.Message);
        }
    }
}
