using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Licensing;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// A program as it stands after its start: own work folder and data folder, and the licence
    /// check done (it refuses here, so the program runs as the demo version).
    /// </summary>
    public sealed class CoreFixture : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ava-core-" + Guid.NewGuid().ToString("N"));
        public DataControl Dc { get; } = new();

        public CoreFixture()
        {
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(Root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            Dc.ConfigSys.PathHome = Root;
            Dc.AccessControl = new AccessControlClass(Dc, new AvaError("Programmstart"));
        }

        public void Dispose()
        {
            Dc.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
