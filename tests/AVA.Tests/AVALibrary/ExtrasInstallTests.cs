using System.IO.Compression;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The extras install as its dialog runs it: the install package beside the program is checked
    /// against the target folder and unpacked into it.
    /// </summary>
    public class ExtrasInstallTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ava-extras-" + Guid.NewGuid().ToString("N"));
        private readonly string _package = SystemConfig.GetResSourcePath(LogicExtras.SourceTemplates);
        private readonly bool _resourcesCreated;

        public ExtrasInstallTests()
        {
            Directory.CreateDirectory(_dir);
            _resourcesCreated = !Directory.Exists(Path.GetDirectoryName(_package));
        }

        public void Dispose()
        {
            File.Delete(_package);
            if (_resourcesCreated)
                Directory.Delete(Path.GetDirectoryName(_package), true);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TemplatesPackageIsUnpackedIntoTheTemplatesFolderOnce()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_package));
            using (var zip = ZipFile.Open(_package, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("Deckblatt/Deckblatt.rtf").Open()))
                    w.Write("{\\rtf1 Deckblatt}");
                using (var w = new StreamWriter(zip.CreateEntry("Schlusstext.rtf").Open()))
                    w.Write("{\\rtf1 Schluss}");
            }
            var dc = new DataControl();
            dc.ConfigSys.PathTemplates = Path.Combine(_dir, "Vorlagen");
            Directory.CreateDirectory(dc.ConfigSys.PathTemplates);
            var extras = new LogicExtras(dc);
            var ae = new AvaError("Extras");

            Assert.True(extras.ValidateExtraInstall(LogicExtras.Action.InstallTemplates, true));
            extras.CopyTemplates(ae);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal("{\\rtf1 Deckblatt}", File.ReadAllText(Path.Combine(dc.ConfigSys.PathTemplates, "Deckblatt", "Deckblatt.rtf")));
            Assert.Equal("{\\rtf1 Schluss}", File.ReadAllText(Path.Combine(dc.ConfigSys.PathTemplates, "Schlusstext.rtf")));
            // everything is there now: a silent install has nothing left to do
            Assert.False(extras.ValidateExtraInstall(LogicExtras.Action.InstallTemplates, true));
        }
    }
}
