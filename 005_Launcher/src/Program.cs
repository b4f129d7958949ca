using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.Launcher;
using AVAUI.General;
using AVAAbrechnung;
using AVAKalkulation;
using AVAKostenKontrolle;
using Baukoordination;

namespace Launcher
{
	internal static class Program
	{
		static Mutex _mutex;

		// true, if there is no other instance of the main program running
		static bool IsSingleInstance()
		{
			try
			{
				Mutex.OpenExisting(@"{5C1E2D7B-3A4F-4E0B-9D61-0A7B3C2E91F4}").Close();
				return false;
			}
			catch (Exception)
			{
				_mutex = new Mutex(true, @"{5C1E2D7B-3A4F-4E0B-9D61-0A7B3C2E91F4}");
				return true;
			}
		}

		/// <summary>
		/// The main entry point of the main program: start screen with its licence check, then the main window.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			if (IsSingleInstance())
				return new SydanixAva(_mutex).Run(args);

			// A second copy started with a project file hands the path to the running one
			// (FormMain.WndProc opens it), then ends.
			if (args.Length == 0)
				AvaMessageBox.Show("Das Programm läuft bereits.");
			else
				MessageHelper.SendWindowsStringMessage(MessageHelper.HWND_BROADCAST, 0, Path.GetFullPath(args[0]));
			return 0;
		}
	}

	public class SydanixAva : WinFormsApp
	{
		private readonly Mutex _mutex;

		public SydanixAva(Mutex mutex)
		{
			_mutex = mutex;
		}

		public int Run(string[] args)
		{
			ControlLibraryDispatcher.HookOnCurrentAppDomain();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			var startMode = StartMode.Normal;
			var developerBuild = false;
#if DEBUG
			// Developer builds choose the program to start; each start still runs through the start
			// screen and its licence check below.
			using (var formDevParams = new FormDevParams())
			{
				if (formDevParams.ShowDialog() != DialogResult.OK)
					return 0;
				startMode = formDevParams.StartMode;
			}
			developerBuild = true;
#endif

			var dc = new DataControl { StartFile = args.Length > 0 ? Path.GetFullPath(args[0]) : "", IsDeveloperBuild = developerBuild };
			if (startMode == StartMode.SiGe)
				ProductConfig.Instance.SetToSiGe();
			Globals.InitGlobalStatic();
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(@"de");

			var dr = DialogResult.OK;
			try
			{
				using var splashScreen = startMode == StartMode.SiGe ? new LoadingScreenSiGe(dc) : new LoadingScreen(dc);
				Globals.InitVariables(dc.ConfigPrg);
				if (!splashScreen.IsDisposed && splashScreen.ShowDialog() == DialogResult.OK)
				{
					var news = splashScreen.NewsShown ? splashScreen.FormNews : null;
					var fm = CreateMainForm(startMode, dc, news);
					if (fm != null)
					{
						StartupBackgroundChecks.Attach(fm, dc, news);
						Application.Run(fm);
						// Retry restarts the program, Abort starts the licence installer.
						dr = fm.DialogResult;
					}
				}
			}
			catch (Exception exception)
			{
				dc.WriteLog(exception.Message, @"Program Crash");
			}

			dc.CloseLog();
			dc.Dispose();

			if (dr == DialogResult.Retry)
			{
				// released first, else the new process would take itself for a second copy
				_mutex?.ReleaseMutex();
				Thread.Sleep(1000);
				Application.Restart();
				Environment.Exit(0);
			}

			// may occur if > 1 concurrent users are restricted to 1
			if (dr == DialogResult.Abort)
			{
				_mutex?.ReleaseMutex();
				Thread.Sleep(1000);
				Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LizenzInstall.exe"));
				Environment.Exit(0);
			}

			return 0;
		}

		/// <summary>
		/// The window of the chosen program; a module started on its own first reserves its licence.
		/// </summary>
		private static Form CreateMainForm(StartMode startMode, DataControl dc, Form news)
		{
			if (startMode == StartMode.Normal)
				return new FormMain(dc, news);

			var module = startMode switch
			{
				StartMode.SiGe => ProgramModule.MOD_BAUKOORDINATION,
				StartMode.Kalk => ProgramModule.Kalkulation,
				StartMode.Abre => ProgramModule.Abrechnung,
				_ => ProgramModule.Kostenkontrolle
			};
			if (!dc.AccessControl.ReserveLicForModule(module))
			{
				FormUtils.ShowMessageBoxError("Keine (freie) Lizenz für dieses Modul vorhanden!");
				return null;
			}
			dc.CurrentModule = module;
			return startMode switch
			{
				StartMode.SiGe => new FormSiGe(dc, news, true),
				StartMode.Kalk => new FormCalcMain(dc, false),
				StartMode.Abre => new FormAbrechnungMain(dc),
				_ => new FormKKMain(dc)
			};
		}

		protected override void BackgroundThreadInitialize()
		{
		}
	}
}
