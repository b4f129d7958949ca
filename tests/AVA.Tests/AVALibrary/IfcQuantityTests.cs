using AVALibrary.Ifc;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Space;
using LanbeVio.DataTypes.Ifc.Wall;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.Logics.Validator;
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

        private IfcFile Load(AvaError ae)
        {
            var dc = new DataControl();
            dc.Em.InitElementManager(dc, new AvaError("Elemente"));
            var file = new IfcFile();
            file.LoadFile(dc, new IfcFileImportParams(TwoWalls(), dc.Em.GetAvaRuleFile("", ae)), out var protocol, ae);
            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.NotNull(protocol);
            return file;
        }

        [Fact]
        public void WallQuantitiesOfAnIfcFileBecomeTheElementAmounts()
        {
            var ae = new AvaError("IFC");
            var file = Load(ae);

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
    
        /// <summary>
        /// An IFC2X3 file in the 3D quantity takeoff: its wall (IFCWALLSTANDARDCASE, quantities in
        /// "BaseQuantities") checked in the tree gives the element to create
        /// its quantities, and the name proposed for it is one the element's save takes.
        /// </summary>
        [Fact]
        public void Ifc2x3WallCheckedInTheTreeGivesTheElementItsQuantitiesAndName()
        {
            var ae = new AvaError("IFC");
            var dc = new DataControl();
            dc.Em.InitElementManager(dc, new AvaError("Elemente"));
            using var browser = new IfcContentBrowser();
            browser.InitControl(dc);
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalneTra", "Data", "Wall2x3.ifc");
            // off this thread, whose window context the load's await would wait for
            var (file, _) = Task.Run(() => browser.LoadFileAsync(dc, dc.Project, new IfcFileImportParams(path, dc.Em.GetAvaRuleFile("", ae)), ae)).GetAwaiter().GetResult();
            browser.CheckIds([file.FileContent.Single(c => c.Category == ElementCategory.Wall).ElementId], true);

            var united = browser.ReadSelectedTreeContent(ae);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(3.75m, united.Properties["NetVolume"].Value.StringToDecimalInternal());
            var element = new Element { Category = ElementCategory.Wall, IfcContent = united };
            element.MRatios.InitFromIfc(united);
            Assert.Equal(3.75m, element.MRatios.GetValue(united.Properties["NetVolume"].Code.ShortDisplay).Result);

            // Erstellen: the node the user chose names the element ("Wand: Wand 1" was refused)
            var tree = (TreeView)Assert.Single(browser.Controls.Find("treeViewIfc", true));
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Wand: Wand 1");
            Assert.Equal("Wand 1", browser.SelectedNodeText);
            Assert.True(Validator.CheckElementName(browser.SelectedNodeText).IsEmpty());
        }

        /// <summary>
        /// The test file's project with the given entities in place of its wall, one of them of the
        /// category checked in the tree of the 3D quantity takeoff: the content it gives.
        /// </summary>
        private UnitedIfcContent ReadChecked(ElementCategory category, AvaError ae, params string[] entities)
        {
            var lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalneTra", "Data", "Wall4.ifc")).ToList();
            var data = lines.IndexOf("DATA;");
            lines.RemoveRange(data + 9, lines.IndexOf("ENDSEC;", data) - data - 9); // keeps the project, drops the wall
            lines.InsertRange(data + 9, entities);
            var path = Path.Combine(_dir, "content.ifc");
            File.WriteAllLines(path, lines);
            var dc = new DataControl();
            dc.Em.InitElementManager(dc, new AvaError("Elemente"));
            using var browser = new IfcContentBrowser();
            browser.InitControl(dc);
            // off this thread, whose window context the load's await would wait for
            var (file, _) = Task.Run(() => browser.LoadFileAsync(dc, dc.Project, new IfcFileImportParams(path, dc.Em.GetAvaRuleFile("", ae)), ae)).GetAwaiter().GetResult();
            browser.CheckIds([file.FileContent.Single(c => c.Category == category).ElementId], true);
            return browser.ReadSelectedTreeContent(ae);
        }

        /// <summary>
        /// A space whose Pset_SpaceCommon gives its gross planned area (GrossPlannedArea), checked
        /// in the tree of the 3D quantity takeoff: the area is the element's Brutto-Nutzfläche.
        /// </summary>
        [Fact]
        public void SpaceGrossPlannedAreaIsRead()
        {
            var ae = new AvaError("IFC");
            var united = ReadChecked(ElementCategory.Space, ae,
                "#9=IFCSPACE('0BTBFw6f90Nfh9rP1dlXr2',#5,'Raum 1',$,$,$,$,'Buero',.ELEMENT.,.INTERNAL.,$);",
                "#10=IFCPROPERTYSINGLEVALUE('GrossPlannedArea',$,IFCAREAMEASURE(42.5),$);",
                "#11=IFCPROPERTYSET('2HBNyPNHD0tQQW5hXfGbMs',#5,'Pset_SpaceCommon',$,(#10));",
                "#12=IFCRELDEFINESBYPROPERTIES('1Xr1m7d0X6UBo8Zj5Plsk1',#5,$,$,(#9),#11);");

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(42.5m, united.Properties[AvaElementPropertySpaceConst.GrossPlannedArena.Name].Value.StringToDecimalInternal());
        }

        /// <summary>A generic element (proxy) whose surface area and volume have decimals: the takeoff bills them whole.</summary>
        [Fact]
        public void ProxyAreaAndVolumeKeepTheirDecimals()
        {
            var ae = new AvaError("IFC");
            var united = ReadChecked(ElementCategory.BuildingElementProxy, ae,
                "#9=IFCBUILDINGELEMENTPROXY('0BTBFw6f90Nfh9rP1dlXr2',#5,'Block 1',$,$,$,$,$,.ELEMENT.);",
                "#10=IFCQUANTITYAREA('NetSurfaceArea',$,$,12.5,$);",
                "#11=IFCQUANTITYVOLUME('NetVolume',$,$,1.25,$);",
                "#12=IFCELEMENTQUANTITY('2HBNyPNHD0tQQW5hXfGbMs',#5,'Qto_BuildingElementProxyQuantities',$,$,(#10,#11));",
                "#13=IFCRELDEFINESBYPROPERTIES('1Xr1m7d0X6UBo8Zj5Plsk1',#5,$,$,(#9),#12);");
            var element = new Element { Category = ElementCategory.BuildingElementProxy, IfcContent = united };
            element.MRatios.InitFromIfc(united);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(12.5m, element.MRatios.GetValue(Massencode.Oberflaeche.ShortDisplay).Result);
            Assert.Equal(1.25m, element.MRatios.GetValue(Massencode.Volumen.ShortDisplay).Result);
        }

        /// <summary>
        /// Properties read back from their XML form: a number keeps its value, an empty one stays
        /// unset.
        /// </summary>
        [Fact]
        public void PropertiesReadFromXmlKeepNumbersAndUnsetValues()
        {
            static string Property(string name, string type, string value) =>
                $"<Property><Id>1</Id><Name>{name}</Name><IfcName>{name}</IfcName><IfcPropertySet/><DisplayName/><DisplayNameOriginal/><Description/><Code/>" +
                $"<EnumTypeName/><Type>{type}</Type><PropertyIsUnknown>false</PropertyIsUnknown><PropertySetIsUnknown>false</PropertySetIsUnknown>" +
                $"<StackMode>Add</StackMode><ValueObject>{value}</ValueObject></Property>";
            using var reader = System.Xml.XmlReader.Create(new StringReader("<Properties>" + Property("NetVolume", "DecimalNumber", "1.25") +
                Property("Count", "Number", "3") + Property("FireRating", "String", "") + "</Properties>"));
            reader.MoveToContent();
            var props = new AvaElementPropertyCollection();

            props.ReadXml(reader);

            Assert.Equal(1.25m, props["NetVolume"].DecimalValue);
            Assert.Equal(3m, props["Count"].DecimalValue);
            Assert.False(props["FireRating"].IsSet);
        }

        /// <summary>The IDS filter of the element list: only the walls the rule of the IDS file applies to.</summary>
        [Fact]
        public void IdsRuleSelectsTheExternalWalls()
        {
            var ae = new AvaError("IFC");
            var walls = Load(ae).FileContent.Where(c => c.Category == ElementCategory.Wall).ToList();
            var path = Path.Combine(_dir, "aussenwand.ids");
            File.WriteAllText(path,
                "<ids xmlns=\"http://standards.buildingsmart.org/IDS\"><info><title>Außenwände</title><version>1.0.0</version></info>" +
                "<specifications><specification name=\"Außenwände\" ifcVersion=\"IFC4\"><applicability maxOccurs=\"unbounded\">" +
                "<entity><name><simpleValue>IFCWALL</simpleValue></name></entity>" +
                "<property><propertySet><simpleValue>Pset_WallCommon</simpleValue></propertySet>" +
                "<baseName><simpleValue>IsExternal</simpleValue></baseName><value><simpleValue>true</simpleValue></value></property>" +
                "</applicability><requirements /></specification></specifications></ids>");

            var spec = Assert.Single(IdsXmlHandler.Load(path, ae).Specifications.SpecificationList);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(new[] { "Wand 1" }, walls.Where(w => IdsPartFilter.Matches(spec, w, null)).Select(w => w.Name));
        }

        /// <summary>An IDS file whose requirement limits a text's length (the facet carries its number in a value attribute).</summary>
        [Fact]
        public void IdsFileWithALengthRequirementLoadsWithItsLength()
        {
            var ae = new AvaError("IFC");
            var walls = Load(ae).FileContent.Where(c => c.Category == ElementCategory.Wall).ToList();
            var path = Path.Combine(_dir, "laenge.ids");
            File.WriteAllText(path,
                "<ids xmlns=\"http://standards.buildingsmart.org/IDS\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><info><title>Namen</title><version>1.0.0</version></info>" +
                "<specifications><specification name=\"Namen\" ifcVersion=\"IFC4\"><applicability maxOccurs=\"unbounded\">" +
                "<entity><name><simpleValue>IFCWALL</simpleValue></name></entity>" +
                "<property><propertySet><simpleValue>Pset_WallCommon</simpleValue></propertySet>" +
                "<baseName><simpleValue>IsExternal</simpleValue></baseName><value><simpleValue>true</simpleValue></value></property>" +
                "</applicability><requirements><attribute><name><simpleValue>Name</simpleValue></name>" +
                "<value><xs:restriction base=\"xs:string\"><xs:minLength value=\"3\"/><xs:maxLength value=\"20\"/></xs:restriction></value>" +
                "</attribute></requirements></specification></specifications></ids>");

            var spec = Assert.Single(IdsXmlHandler.Load(path, ae).Specifications.SpecificationList);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            var length = Assert.Single(spec.Requirements.AttributeList).Value.Restriction;
            Assert.Equal<int?>(3, length.MinLength);
            Assert.Equal<int?>(20, length.MaxLength);
            Assert.Equal(new[] { "Wand 1" }, walls.Where(w => IdsPartFilter.Matches(spec, w, null)).Select(w => w.Name));
        }

        /// <summary>
        /// A status that lists two members, as a property holding several values gives it, is a
        /// mix: it reads as None with a warning, not as the member whose number is the two ORed
        /// (NEW,EXISTING would give DEMOLISH).
        /// </summary>
        [Fact]
        public void StatusListingTwoValuesReadsAsNoneWithAWarning()
        {
            var ae = new AvaError("IFC");

            Assert.Equal(IfcElementStatus.None, new IfcEnumExtensions().Parse<IfcElementStatus>("NEW,EXISTING", ae));
            Assert.Contains("Unterschiedliche Enumerationen", ae.PrintToString());
        }
    }
}
