/*
 * Launches the external coordination program koord.exe from the AVALink folder beside the
 * application for the current project. It runs only in Standard license mode and shows an error
 * message box in any other mode. Before the call it writes the old program ini file and builds the
 * project arguments. It blocks until the program exits. A missing executable is reported as a
 * fatal error to the AvaError passed in, and nothing is thrown.
 */
using System;
using System.IO;
using System.Diagnostics;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics.Validator;
using LanbeVio.FileOperations.Access;

using LanbeVio.UiControls;

namespace LanbeVio.External
{
    public class BaukoordinationHandler
    {
        private readonly DataControl                          _dc;
        private readonly AvaError                             _ae;

        public BaukoordinationHandler(DataControl dc, AvaError ae)
        {
            _dc                     = dc;
            _ae                     = ae;

        }

        public void GoToBaukoordination()
        {
            // Every license mode other than Standard, such as a demo mode, is refused here before
            // any file is written.
            if (_dc.AccessControl.ProgramMode != AccessControlClass.LizenzMode.Standard)
            {
                FormUtils.ShowMessageBoxError("Diese Funktion steht nur in der Vollversion zur Verfügung!");
                return ;
            }
            // The ini file is written before the start so the external program sees current
            // settings.
            PrepareCallBaukoordination(_dc);
            CallBaukoordination();
        }
     
        private static void PrepareCallBaukoordination(DataControl dc)
        {
            IniHandler.SetOldProgramIniFile(dc);
        }
        
        private void CallBaukoordination()
        {
            RunBaukoordination("koord.exe",
                                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink"),
                                GetBaukoordinationParameters(_dc.Project), _ae);
        }

        /// <summary>
        /// The abrename parameter holds the coordination executable's name, here always koord.exe.
        /// </summary>
        private static void RunBaukoordination(string abrename, string avaLinkPath, string parameters, AvaError ae)
        {
            string abrePath = Path.Combine(avaLinkPath, abrename);
            if (!File.Exists(abrePath))
            {
                ae.OnError("Modul Baukoordination",
                    ErrorType.Fatal,
                    "Programm Baukoordination konnte nicht gefunden werden! (Pfad : {0})",
                    new [] {abrePath});
                return;
            }
            Process proc = new()
            {
                StartInfo =
                {
                    FileName               = abrePath,
                    Arguments              = parameters,
                    UseShellExecute        = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory       = AppDomain.CurrentDomain.BaseDirectory
                }
            };
            // Standard output is redirected and read to the end before WaitForExit, so the caller
            // waits for the program to finish.
            proc.Start();
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();

        }

        /// <summary>
        /// Example: project name P and LV name L give "-sgtrue -p \"P\" -g \"L\""; with an empty project
        /// name only "-sgtrue -p \"L\"" is passed.
        /// </summary>
        private static string GetBaukoordinationParameters(LvProjectData p)
        {
            string paramStr = "";
            paramStr += "-sgtrue ";
            paramStr += (!string.IsNullOrEmpty(p.Id.Name)
                            ? "-p \"" + p.Id.Name + "\" -g \"" + p.Id.LeistungsverzeichnisName + "\""
                            : "-p \"" + p.Id.LeistungsverzeichnisName + "\"");
            return paramStr;
        }
    }
}
