/*
 * Starts the application only when no other process holds a named mutex. The first instance writes
 * its executable folder to a file under the user's documents, resolves missing assemblies from a
 * "devX" subfolder, and passes the mutex to SydanixBaukoordination.Run. A second instance shows an
 * already-running message, or broadcasts its first argument as a window message. Run sets up the
 * UI and globals, shows the loading screen, reserves a license and runs the main form. The form's
 * dialog result then selects a normal exit, a restart, or a launch of the license installer.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using LanbeVio;
using AVALibrary;
using AVALibrary.Launcher;
using Baukoordination;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using LanbeVio.UiControls;
using DevExpress.XtraEditors;
using System.Drawing;

namespace LauncherBaukoordination
{
	internal static class Program
	{
		/// <summary>
		/// Set only when this process creates the mutex, which it then owns until one of the
		/// releases in Run.
		/// </summary>
		static Mutex _mutex;

		// true, if there is no other instance running SYDANIX.Baukoordination
		static bool IsSingleInstance()
		{
			try
			{
				// Opening succeeds only if another process already created the mutex. The handle
				// is closed at once because only its existence matters.
				Mutex.OpenExisting(@"{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}").Close();
				return false;
			}
			catch (Exception)
			{
				// Any exception from OpenExisting counts as no other instance. Passing
				// initiallyOwned true makes this process the owner.
				_mutex = new Mutex(true, @"{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");
				return true;
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			_mutex?.ReleaseMutex();
			if (IsSingleInstance())
			{
				var pathOffice = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Sydanix-Software");
				try
				{
					if (!Directory.Exists(pathOffice))
					{
						Directory.CreateDirectory(pathOffice);
					}

					// The "astart" file gets one line, this executable's folder. Any failure is
					// ignored and startup goes on.
					var sw = new StreamWriter(Path.Combine(pathOffice, "astart"));
					var pathExe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					sw.WriteLine(pathExe);
					sw.Close();
				}
				catch (Exception) { }

				// Registered before the application object is built, so assemblies it needs later
				// can be resolved.
				AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

				new SydanixBaukoordination(_mutex).Run(args);
			}
			else
			{
				if (args.Length == 0)
				{
					AvaMessageBox.Show(Properties.Resources.ProgramSiGe_AlreadyRunning);
				}
				else
				{
					// Hands the argument, e.g. a double-clicked file path, to the running instance
					// instead of starting a second one.
					MessageHelper.SendWindowsStringMessage(MessageHelper.HWND_BROADCAST, 0, args[0]);
				}
			}
		}

		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			var assemblyName = new AssemblyName(args.Name);
			// Searches only the devX folder beside the executable, by simple name. Returning null
			// leaves resolution to fail as usual.
			var path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "devX", assemblyName.Name + ".dll");
			if (File.Exists(path) == false) return null;

			return Assembly.LoadFrom(path);
		}
	}

	public class SydanixBaukoordination : WinFormsApp
	{
		private Mutex _mutex;
		private static DataControl _dc;

		public SydanixBaukoordination(Mutex mutex)
		{
			this._mutex = mutex;
		}

		// Dieser Code wird beim Starten ausgeführt, vor Erstellung des Splashscreens
		public int Run(string[] args)
		{
			ControlLibraryDispatcher.HookOnCurrentAppDomain();
			var dr = DialogResult.OK;
			var startFile = "";
			if (args.Length > 0)
			{
				// Only a first argument with a .sgx extension, in any letter case, becomes the
				// start file. Anything else gives a warning, and the app starts without a file.
				if (Path.GetExtension(args[0]).ToLower() == ".sgx") startFile = args[0];
				else
				{
					FormUtils.ShowMessageBoxWarning("Sydanix Baukoordination kann diese Datei nicht interpretieren!");
				}
			}

			Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
			WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 9);
			WindowsFormsSettings.DefaultMenuFont = new Font("Segoe UI", 9f);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			_dc = new DataControl() {StartFile = startFile};
			// Important: Must be placed before DataControl is initialized
			ProductConfig.Instance.SetToSiGe();
			Globals.InitGlobalStatic();
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(@"de");

			try
			{
				using (var splashScreen = new LoadingScreenSiGe(_dc))
				{
					Globals.InitVariables(_dc.ConfigPrg);
					// If the splash screen is already disposed, no main form opens.
					if (!splashScreen.IsDisposed && DialogResult.OK == splashScreen.ShowDialog())
					{
						Form fm = null;

						// Prüfen, ob noch Lizenzen für Baukoordination vorhanden sind:
						if (_dc.AccessControl.ReserveLicForModule(ProgramModule.MOD_BAUKOORDINATION))
						{
							_dc.CurrentModule = ProgramModule.MOD_BAUKOORDINATION;
							fm = new FormSiGe(_dc, splashScreen.NewsShown ? splashScreen.FormNews : null, true);
						}
						else
						{
							FormUtils.ShowMessageBoxError("Keine (freie) Lizenz für Baukoordination vorhanden!");
						}

						if (fm != null)
						{
							Application.Run(fm);
							// Read after Application.Run returns, so the main form's closing
							// result decides the steps below.
							dr = fm.DialogResult;
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Logged instead of rethrown, so the log is still closed and the DataControl
				// disposed.
				_dc.WriteLog(exception.Message, @"Program Crash");
			}

			_dc.CloseLog();
			_dc.Dispose();

			// Neustart nach Ende
			if (dr == DialogResult.Retry)
			{
				// Released first so the restarted process can pass the single-instance check.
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
				// Started by a relative name, so it resolves against the current working
				// directory.
				Process.Start("LizenzInstall.exe");
				Environment.Exit(0);
			}

			return 0;
		}

		protected override void BackgroundThreadInitialize()
		{

		}

	}

}
