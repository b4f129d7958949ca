/*
 * Tests of IfcFileReader on two hand-made wall files, one IFC2X3 and one IFC4, read from the
 * DalneTra/Data folder beside the test assembly, and on variants written to a temporary folder
 * that each test instance owns. A variant is Wall4.ifc with one line replaced, with the rest cut
 * off after that line, or with entities inserted by text replacement. ReadWall holds the
 * expectations both schemas share and returns the transferred wall, so each schema's test can add
 * its own checks. The malformed variants tell apart errors that stop reading, which set Failure,
 * from errors that are only reported while the other entities are still read.
 */
using DalneTra.Step;
using Xunit;

namespace AVA.Tests.DalneTra
{
    public class IfcReadingTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" form gives each test instance its own folder, so tests never share a
        /// variant.ifc file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dalnetra-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder, and Dispose
        /// deletes it with everything written into it.
        /// </summary>
        public IfcReadingTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The path is resolved against the test assembly's base directory, so the data files must
        /// sit in the output folder.
        /// </summary>
        private static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalneTra", "Data", name);

        /// <summary>The wall file with one line replaced, or cut off after it when cut is set.</summary>
        private string Variant(string start, string line, bool cut = false)
        {
            var lines = File.ReadAllLines(Data("Wall4.ifc")).ToList();
            // The first line that starts with the prefix is taken. If none matches, FindIndex
            // returns -1 and the indexer throws, so the prefix must exist in Wall4.ifc.
            int i = lines.FindIndex(l => l.StartsWith(start));
            lines[i] = line;
            // The replaced line stays last: with i = 15 in a 30-line file, 30 - 15 - 1 = 14 lines
            // go, which lets a variant end inside an entity.
            if (cut)
                lines.RemoveRange(i + 1, lines.Count - i - 1);
            var path = Path.Combine(_dir, "variant.ifc");
            File.WriteAllLines(path, lines);
            return path;
        }

        private static RecordingTransfer.Item ReadWall(IfcFileReader model, string file, string schema, string wallType)
        {
            Assert.Null(model.Failure);
            Assert.Empty(model.Errors);
            Assert.Equal(new[] { "ViewDefinition [CoordinationView]", "2;1" }, model.Header["FILE_DESCRIPTION"]);
            Assert.Equal(new[] { file, "2024-01-01T10:00:00", "Tester", "AVA", "DalneTra test", "hand-made", "" }, model.Header["FILE_NAME"]);
            Assert.Equal(new[] { schema }, model.Header["FILE_SCHEMA"]);
            // Both wall files hold 20 entities, so a differing count points at an entity that was
            // lost or added while parsing.
            Assert.Equal(20, model.Db.Count());

            // Only the project and the wall are top-level entities of the transfer; the property
            // set and the quantities hang below the wall as children, found by their Name.
            var transfer = model.Transfer();
            Assert.Equal(new[] { "IFCPROJECT", wallType }, transfer.Entities.Select(e => e.Type));
            var wall = transfer.Entity(wallType);
            Assert.Equal("2O2Fr$t4X7Zf8NOew3FLOH", wall.Values["GlobalId"]);
            Assert.Equal("Wand 1", wall.Values["Name"]);
            Assert.Equal("Außenwand", wall.Values["Description"]);

            Assert.Equal(new[] { "Pset_WallCommon", "BaseQuantities" }, wall.Children.Select(c => c.Name));
            var pset = wall.Child("Pset_WallCommon");
            Assert.Equal("IFCPROPERTYSET", pset.Type);
            Assert.Equal("1HBNyPNHD0tQQW5hXfGbMr", pset.Values["GlobalId"]);
            // Nominal values come back typed: a bool for IsExternal, a string for FireRating, and
            // doubles for the quantities below.
            Assert.Equal(true, pset.Child("IsExternal").Values["NominalValue"]);
            Assert.Equal("F90", pset.Child("FireRating").Values["NominalValue"]);

            var quantities = wall.Child("BaseQuantities");
            Assert.Equal("IFCELEMENTQUANTITY", quantities.Type);
            Assert.Equal(5000.0, quantities.Child("Length").Values["LengthValue"]);
            Assert.Equal(12.5, quantities.Child("NetSideArea").Values["AreaValue"]);
            Assert.Equal(3.75, quantities.Child("NetVolume").Values["VolumeValue"]);
            Assert.Equal(1.0, quantities.Child("Count").Values["CountValue"]);
            return wall;
        }

        [Fact]
        public void Ifc2x3WallIsReadWithHeaderPropertySetAndBaseQuantities()
        {
            var model = IfcFileReader.Read(Data("Wall2x3.ifc"));

            ReadWall(model, "Wall2x3.ifc", "IFC2X3", "IFCWALLSTANDARDCASE");
            // GetEntity takes a Db id, and FileId is the entity's #number in the file; the
            // relation's RelatedObjects hold Db ids, which are mapped back to file ids to show
            // that they point at #9.
            var wall = Assert.IsType<global::DalneTra.Ifc2x3.IfcWallStandardCase>(model.Db.GetEntity(9));
            Assert.Equal(9, wall.FileId);
            Assert.Equal("2O2Fr$t4X7Zf8NOew3FLOH", wall.GlobalId.Val);
            var relation = Assert.IsType<global::DalneTra.Ifc2x3.IfcRelDefinesByProperties>(model.Db.GetEntity(13));
            Assert.Equal(new[] { 9L }, relation.RelatedObjects.Select(id => model.Db.GetEntity(id.DbId).FileId));
        }

        [Fact]
        public void Ifc4WallIsReadWithHeaderPropertySetAndBaseQuantities()
        {
            var model = IfcFileReader.Read(Data("Wall4.ifc"));

            var transferred = ReadWall(model, "Wall4.ifc", "IFC4", "IFCWALL");
            Assert.Equal("SOLIDWALL", transferred.Values["PredefinedType"]);
            var wall = Assert.IsType<global::DalneTra.Ifc4.IfcWall>(model.Db.GetEntity(9));
            Assert.Equal(global::DalneTra.Ifc4.Enums.IfcWallTypeEnum.SOLIDWALL, wall.PredefinedType);
            Assert.Equal("2O2Fr$t4X7Zf8NOew3FLOH", wall.GlobalId.Val);
            var relation = Assert.IsType<global::DalneTra.Ifc4.IfcRelDefinesByProperties>(model.Db.GetEntity(13));
            Assert.Equal(new[] { 9L }, relation.RelatedObjects.Select(id => model.Db.GetEntity(id.DbId).FileId));
        }

        [Theory]
        [InlineData("ISO-10303-21;", "ISO-10303-22;", false, "Fehlerhafte Kennung am Dateianfang: [ISO-10303-22]. \"ISO-10303-21;\" erwartet.")]
        [InlineData("#11=", "#11=IFCPROPERTYSINGLEVALUE('FireRating',$,", true, "Unerwartetes Dateiende.")]
        public void MalformedFileStopsWithItsError(string start, string line, bool cut, string error)
        {
            // Both cases are fatal: a wrong identifier on the first line, and a file cut off
            // inside the argument list of #11. Failure is set, and the error ends with the German
            // message.
            var model = IfcFileReader.Read(Variant(start, line, cut));

            Assert.IsType<InvalidStepFileException>(model.Failure);
            Assert.Contains(model.Errors, e => e.StartsWith("Fatal: ") && e.EndsWith(error));
        }

        [Fact]
        public void MalformedEntityIsReportedAndTheOthersAreRead()
        {
            // The missing '=' after #9 is reported with its line and entry, but reading goes on.
            // Failure stays null, the wall drops out of the transfer, and the property set is
            // still found in Db.
            var model = IfcFileReader.Read(Variant("#9=", "#9 IFCWALL('2O2Fr$t4X7Zf8NOew3FLOH',#5,'Wand 1',$,$,$,$,$,.SOLIDWALL.);"));

            Assert.Null(model.Failure);
            Assert.Contains(model.Errors, e => e.StartsWith("Error: Zeile 16: Eintrag #9: '=' erwartet."));
            var transfer = model.Transfer();
            Assert.Equal(new[] { "IFCPROJECT" }, transfer.Entities.Select(e => e.Type));
            var pset = Enumerable.Range(1, model.Db.Count() - 1).Select(model.Db.GetEntity)
                .OfType<global::DalneTra.Ifc4.IfcPropertySet>().Single();
            Assert.Equal("Pset_WallCommon", pset.Name.Val);
        }

        [Theory]
        [InlineData("Wall2x3.ifc")]
        [InlineData("Wall4.ifc")]
        public void ComplexPropertyAndQuantityKeepTheFollowingOnes(string file)
        {
            var path = Path.Combine(_dir, file);
            // Each new complex entry takes over a number and points at the number given to the old
            // entry, so #10 moves to #20 and #15 moves to #21. The assertions show that the
            // entries after the complex ones are still read.
            File.WriteAllText(path, File.ReadAllText(Data(file))
                .Replace("#10=", "#10=IFCCOMPLEXPROPERTY('Schicht',$,'Aufbau',(#20));\n#20=")
                .Replace("#15=", "#15=IFCPHYSICALCOMPLEXQUANTITY('Schicht',$,(#21),'Aufbau',$,$);\n#21="));
            var model = IfcFileReader.Read(path);

            Assert.Null(model.Failure);
            Assert.Empty(model.Errors);
            // Last() is the wall, because the transfer lists IFCPROJECT first.
            var wall = model.Transfer().Entities.Last();
            Assert.Equal(new[] { "Schicht", "IsExternal", "FireRating" }, wall.Child("Pset_WallCommon").Children.Select(c => c.Name));
            Assert.Equal(new[] { "Length", "Schicht", "NetSideArea", "NetVolume", "Count" }, wall.Child("BaseQuantities").Children.Select(c => c.Name));
            Assert.Equal(3.75, wall.Child("BaseQuantities").Child("NetVolume").Values["VolumeValue"]);
        }

        [Fact]
        public void NameEndingInBackslashIsRead()
        {
            // In the C# literal, "\\" is a single backslash, so the file holds 'Wand 1\' with a
            // backslash right before the closing quote; the name is read without it.
            var model = IfcFileReader.Read(Variant("#9=", "#9=IFCWALL('2O2Fr$t4X7Zf8NOew3FLOH',#5,'Wand 1\\',$,$,$,$,$,.SOLIDWALL.);"));

            Assert.Null(model.Failure);
            Assert.Equal("Wand 1", model.Transfer().Entity("IFCWALL").Values["Name"]);
        }

        [Fact]
        public void Ifc4BinaryValueIsRead()
        {
            // The IFC4 binary literal in double quotes reaches the transfer as a string that
            // contains the literal's digits.
            var model = IfcFileReader.Read(Variant("#11=", "#11=IFCPROPERTYSINGLEVALUE('FireRating',$,IFCBINARY(\"0FF\"),$);"));

            Assert.Empty(model.Errors);
            var pset = model.Transfer().Entity("IFCWALL").Child("Pset_WallCommon");
            Assert.Contains("0FF", (string)pset.Child("FireRating").Values["NominalValue"]);
        }

        [Fact]
        public void Ifc4LoadCaseHandsOnItsSelfWeightCoefficients()
        {
            var path = Path.Combine(_dir, "LoadCase4.ifc");
            // The load case is inserted as #20 ahead of #19. The transfer hands on its coefficient
            // 1.35, and its self-weight list (0.,0.,-1.) comes out as -1.0.
            File.WriteAllText(path, File.ReadAllText(Data("Wall4.ifc")).Replace("#19=",
                "#20=IFCSTRUCTURALLOADCASE('1kTvXnbbzCWw8lcMd1dR4o',#5,'Eigengewicht',$,$,.LOAD_CASE.,.PERMANENT_G.,.DEAD_LOAD_G.,1.35,'ULS',(0.,0.,-1.));\n#19="));
            var model = IfcFileReader.Read(path);

            Assert.Empty(model.Errors);
            var loadCase = model.Transfer().Entity("IFCSTRUCTURALLOADCASE");
            Assert.Equal(1.35, loadCase.Values["Coefficient"]);
            Assert.Equal(-1.0, loadCase.Values["SelfWeightCoefficients"]);
        }
    }
}
