using System;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Licensing;

namespace AVAKostenKontrolle;

/// <summary>
///     Dieses Programm dient zur Überwachung der Kosten.
/// </summary>
public static class Program {
    /// <summary>
    ///     Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    [STAThread]
    public static void Main() {
        //Anwendungsdefaults laden
        Application.EnableVisualStyles();
        // Must run before any window is created, or Windows Forms throws.
        Application.SetCompatibleTextRenderingDefault(false);

        // Static globals are initialised before the DataControl is created, since the config
        // handlers and Globals.PathLocal below read them.
        Globals.InitGlobalStatic();
        var dc = new DataControl();

        //Fehler bei der Programminitialisierung initialisieren
        var err = new AvaError("Programmstart");

        //Grundconfiguration der Applikation laden
        var configLoadHandler = new ConfigLoadHandler(dc, err, true);
        // Base configuration is loaded before the environment opens, which reads it.
        configLoadHandler.LoadConfig();

        //Umgebung initialisieren
        FileHandler.OpenEnvironmentMain(dc, err);

        // The module is set right after the environment opens and before the project config and
        // access control are built, so those later steps see RCheck as the current module.
        dc.CurrentModule = ProgramModule.RCheck;

        //Projektconfiguration laden
        dc.Config = FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), err, true);

        //Zugriffe im Projekt kontrollieren
        dc.AccessControl = new AccessControlClass(dc, err);
        // A refused licence is shown and ends the start.
        if (!err.ShowReportWhenError(dc, "Fehler bei der Lizenzprüfung"))
            return;

        //Diese Modul ist im Debug Mode
        dc.IsDeveloperBuild = true;

        //Projektspecific Parameter Intialisieren
        Globals.InitVariables(dc.ConfigPrg);

        //Applikation starten
        Application.Run(new FormKKMain(dc));
    }
}
