using Baukoordination.DataTypes;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// The coordination program's folders in a temporary root (projects, work folder, settings), and its
    /// data control with an empty plan, as the start screen leaves them.
    /// </summary>
    public sealed class SiGeFixture : IDisposable
    {
        public const string Collection = "Baukoordination folders";

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ava-sige-" + Guid.NewGuid().ToString("N"));
        public DataControl Dc { get; } = new();

        public SiGeFixture()
        {
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(Root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            // the backup folder, which the first start's system configuration makes
            Directory.CreateDirectory(Globals.PathBackup);
            Dc.ConfigSys.PathHome = Root;
            Globals.PathProjects = Path.Combine(Root, "Projekte");
            Globals.PathSiGe = Path.Combine(Root, "SiGe");
            Directory.CreateDirectory(Globals.PathProjects);
            Directory.CreateDirectory(Globals.PathSiGe);
            VersionSpecific.InitOenormValues();
            Dc.AccessControl = new AccessControlClass(Dc, new AvaError("Programmstart"));
        }

        /// <summary>
        /// A plan on building part 01 "Keller": work "Aushub" with hazard "Absturz" and the measures
        /// "Geländer" (schedule 3 to 7 March 2025) and "Netz", and one future-works item.
        /// </summary>
        public SiGeClass NewPlan(string name)
        {
            var data = new SiGeClass();
            Dc.SiGe = data;
            data.Id.Name = name;
            var bt = new SiGeBauteil("01", "Keller");
            data.Bauteile.Add(bt);
            data.SelectedBauteil = bt;
            data.Kenndaten.Bauvorhaben = "Wohnhaus " + name;
            data.ProjectItems.Add(Item(1, bt, "Aushub"));
            data.ProjectItems.Add(Item(2, bt, "Aushub", "Absturz"));
            var gelaender = Item(3, bt, "Aushub", "Absturz", "Geländer");
            gelaender.Bauzeit.Add(new SiGeBauzeitItem(gelaender, new AvaDateTime(2025, 3, 3), new AvaDateTime(2025, 3, 7)));
            data.ProjectItems.Add(gelaender);
            data.ProjectItems.Add(Item(4, bt, "Aushub", "Absturz", "Netz"));
            var future = new SiGeItemProjektZukunft { Id = 1 };
            future.Leistung.Stichwort = "Wartung Dach";
            data.ProjectItemsFuture.Add(future);
            return data;
        }

        public static SiGeItemProjektMain Item(int id, SiGeBauteil bt, string l, string g = "", string m = "")
        {
            var sip = new SiGeItemProjektMain { Id = id, Bauteil = bt };
            sip.Leistung.Stichwort = l;
            sip.Gefaehrdung.Stichwort = g;
            sip.Massnahme.Stichwort = m;
            return sip;
        }

        public void Dispose()
        {
            Dc.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
            try { Directory.Delete(Globals.PathWork, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition(SiGeFixture.Collection, DisableParallelization = true)]
    public sealed class SiGeFoldersCollection : ICollectionFixture<SiGeFixture>
    {
    }
}
