using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Wall;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The IFC quantity takeoff as the element forms run it: a file read through DalneTra with the
    /// standard rules, its walls joined into one element, whose quantities become the element's
    /// amounts per quantity code.
    /// </summary>
    public class IfcQuantityTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ava-ifc-" + Guid.NewGuid().ToString("N"));

        public IfcQuantityTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>The DalneTra test wall, with its quantities under the IFC4 set name, and a second wall.</summary>
        private string TwoWalls()
        {
            var lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalneTra", "Data", "Wall4.ifc"))
                .Select(l => l.Replace("'BaseQuantities'", "'Qto_WallBaseQuantities'")).ToList();
            lines.InsertRange(lines.IndexOf("ENDSEC;", lines.IndexOf("DATA;")), new[]
            {
                "#20=IFCWALL('1kTvXnbbzCWw8lcMd1dR4o',#5,'Wand 2',$,$,$,$,$,.SOLIDWALL.);",
                "#21=IFCQUANTITYVOLUME('NetVolume',$,$,1.25,$);",
                "#22=IFCELEMENTQUANTITY('3b1XjlxpX0nwn1R3_CmJ9u',#5,'Qto_WallBaseQuantities',$,$,(#21));",
                "#23=IFCRELDEFINESBYPROPERTIES('0u4wgLe6n5nPXT0YBqvnrs',#5,$,$,(#20),#22);",
            });
            var path = Path.Combine(_dir, "walls.ifc");
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void WallQuantitiesOfAnIfcFileBecomeTheElementAmounts()
        {
            var dc = new DataControl();
            var ae = new AvaError("IFC");
            dc.Em.InitElementManager(dc, new AvaError("Elemente"));
            var file = new IfcFile();
            file.LoadFile(dc, new IfcFileImportParams(TwoWalls(), dc.Em.GetAvaRuleFile("", ae)), out var protocol, ae);
            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.NotNull(protocol);

            var content = new MassenberechnungContent();
            content.AddIfcFile(file, ae);
            var walls = file.FileContent.Where(c => c.Category == ElementCategory.Wall).ToList();
            Assert.Equal(2, walls.Count);
            var element = new Element { Category = ElementCategory.Wall, IfcContent = new WallUnitedIfcContent() };
            element.IfcContent.ElementIds.AddRange(walls.Select(w => w.ElementId));

            var united = content.SetContentFromExistingIds(element, ae);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(new[] { "Wand 1", "Wand 2" }, united.ReferenceDisplay.Split(',').OrderBy(r => r));
            Assert.Equal(5m, united.Properties["NetVolume"].Value.StringToDecimalInternal());
            Assert.Equal(2m, united.Properties[AvaElementPropertyWallConst.Count.Name].Value.StringToDecimalInternal());
            Assert.Equal(12.5m, united.Properties["NetSideArea"].Value.StringToDecimalInternal());
            element.MRatios.InitFromIfc(united);
            Assert.Equal(5m, element.MRatios.GetValue(united.Properties["NetVolume"].Code.ShortDisplay).Result);
        }
    }
}
