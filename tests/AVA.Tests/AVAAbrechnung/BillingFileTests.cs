/*
 * Saves a billing that carries one discount on a group and one on the whole LV to its billing
 * file, then opens that file again. It checks that each discount comes back alone under its own
 * key with its value. The AvaError collects what the save and the load report, so a failed assert
 * prints it.
 */
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.FileOperations;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis.Discount;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The billing file (.ABX) as the billing saves and opens it.</summary>
    [Collection(CoreFixture.Collection)]
    public class BillingFileTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void SaveAndOpenKeepTheDiscountsOfTheWholeLvAndOfAGroup()
        {
            var p = new BilledProject(_f);
            // The project path, name and LV name decide the project folder and the file path that
            // GetFilePath derives for the load. The folder has to exist before the save.
            p.Dc.Project.Id.AvaProjectPath = _f.Root;
            p.Dc.Project.Id.Name = "Schule";
            p.Dc.Project.Id.LeistungsverzeichnisName = "Rohbau";
            Directory.CreateDirectory(p.Dc.Project.ProjektDirectoryPath);
            // A position with no unit set is what the group discount is tied to.
            var group = p.Abre.Positions.Cast<Position>().First(pos => !EinheitClass.IsSet(pos.Einheit));
            p.Abre.Discounts.Add(new Nachlass(group, -0.1m));
            p.Abre.Discounts.Add(new Nachlass(null, 0.05m));
            var ae = new AvaError("Abrechnung speichern");

            Assert.True(FileHandlerAbre.SaveAbreFile(p.Dc, true, ae), ae.PrintToString());
            var opened = FileHandlerAbre.LoadAbreData(p.Dc, AbreProjectData.GetFilePath(p.Dc.Project.Id, false), ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal(-0.1m, Assert.Single(opened.Discounts[group.PosIndex].Entries.Cast<NachlassEntry>()).Value);
            // The discount with a null group is read back under the empty key, and the group
            // discount under the group's PosIndex.
            Assert.Equal(0.05m, Assert.Single(opened.Discounts[""].Entries.Cast<NachlassEntry>()).Value);
        }
    }
}
