using Xunit;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Licensing;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// A program as it stands after its start: own work folder and data folder, the norm's values
    /// set, and the licence check done (it refuses here, so the program runs as the demo version).
    /// </summary>
    public sealed class CoreFixture : IDisposable
    {
        /// <summary>The program's folders are process-wide: tests that use them run one after another.</summary>
        public const string Collection = "LanbeVio core folders";

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ava-core-" + Guid.NewGuid().ToString("N"));
        public DataControl Dc { get; } = new();

        public CoreFixture()
        {
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(Root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            // the backup folder, which the first start's system configuration makes
            Directory.CreateDirectory(Globals.PathBackup);
            Dc.ConfigSys.PathHome = Root;
            // the values of the norm, which the start sets after loading the configuration
            VersionSpecific.InitOenormValues();
            Dc.AccessControl = new AccessControlClass(Dc, new AvaError("Programmstart"));
        }

        public void Dispose()
        {
            Dc.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The work folder and the settings folder belong to the whole process, and other tests set
    /// them too: these tests run on their own, after the others.
    /// </summary>
    [CollectionDefinition(CoreFixture.Collection, DisableParallelization = true)]
    public sealed class CoreFoldersCollection
    {
    }
}
