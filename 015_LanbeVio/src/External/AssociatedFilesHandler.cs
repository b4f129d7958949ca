/*
 * Starts a helper executable from the application folder with the runas verb, so it runs elevated,
 * passing the program's path and extensions. It does not wait for the helper to finish.
 */
using LanbeVio.DataTypes.Error;
using System.Diagnostics;

namespace LanbeVio.External
{
	public class AssociatedFilesHandler
	{
		public static void SetAvaAssociations(string[] extensions, AvaError ae)
		{
			try
			{
				var filehandler = new Process();
				filehandler.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileAssociationHandler.exe");
				// Joined as one comma-separated argument, e.g. extensions {"a","b"} give
				// "<base>\Name.exe,a,b".
				filehandler.StartInfo.Arguments = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProductConfig.Instance.ProgramName + ".exe," + string.Join(",", extensions));
				using (var p = filehandler)
				{
					p.StartInfo.Verb = "runas";
					p.Start();
				}
			}
			catch (Exception e)
			{
				// Launch failures are reported as fatal errors instead of being thrown.
				ae.OnError("FileAssociationHandler.exe", ErrorType.Fatal, e.Message);
			}
		}
	}
}
