/*
 * Starts the update window and passes true when the first argument equals "sige" in any letter
 * case.
 */
using System;
using System.Windows.Forms;

namespace ProgramFilesCopy
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var siGe = args.Length >= 1 && args[0].Equals("sige", StringComparison.OrdinalIgnoreCase);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormProgramCopy(siGe));
        }
    }
}
