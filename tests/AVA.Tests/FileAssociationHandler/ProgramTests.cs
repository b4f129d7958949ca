/*
 * Runs the association helper as a separate process, passing the launcher path and two extensions
 * in one quoted argument. It then checks the console messages and the keys the helper leaves under
 * the registry's classes root.
 */
using Microsoft.Win32;
using Xunit;

namespace AVA.Tests.FileAssociationHandler
{
    public class ProgramTests
    {
        [Fact]
        public void RegistersEachExtensionWithDescriptionIconAndOpenCommand()
        {
            const string exe = "/opt/sydanix/Launcher.exe";

            // Path and extensions arrive as one quoted argument, separated by commas. A newline is
            // passed to the process, and of the returned pair only the output is checked.
            var (_, output) = ProgramRunner.Run("FileAssociationHandler.exe", "\"" + exe + ",.atx,.onlv\"", "\n");

            Assert.Contains("'.atx' wurde mit Sydanix AVA assoziert!", output);
            Assert.Contains("'.onlv' wurde mit Sydanix AVA assoziert!", output);
            // Each extension key's default value names a key built as the extension plus
            // "_auto_file". That key holds the description, the exe as icon index 0 and the open
            // command with the file as %1.
            Assert.Equal(".atx_auto_file", Registry.ClassesRoot.OpenSubKey(".atx").GetValue(""));
            using var progId = Registry.ClassesRoot.OpenSubKey(".onlv_auto_file");
            Assert.Equal("ÖNorm A2063 Datenträger", progId.GetValue(""));
            Assert.Equal("\"" + exe + "\",0", progId.OpenSubKey("DefaultIcon").GetValue(""));
            Assert.Equal("\"" + exe + "\" \"%1\"", progId.OpenSubKey("Shell").OpenSubKey("open").OpenSubKey("command").GetValue(""));
        }
    }
}
