/*
 * Drives the coordination plan through the same handlers and window code the program uses, on
 * plans built by the shared SiGeFixture. Save and open go through FileHandlerSiGe. Open first
 * hands a fresh SiGeClass to the data control and then loads the file into it. Move and copy call
 * the window's private ProcessMoveCopy by reflection with the choice read from the copy/move
 * dialog. The drag test reaches the measure grid's private setup and drop handler in the same way.
 * Items are located by the index keys Idx builds and are checked in sort order, often together
 * with their hierarchical numbers.
 */
using System.Globalization;
using System.Reflection;
using System.Text;
using AVALibrary;
using Baukoordination;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using Baukoordination.UiControls;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// The coordination plan's jobs: saving and opening a .sgx plan, reading the old text format, and moving
    /// and copying measures, each through the classes the program's window uses for them.
    /// </summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGePlanTests(SiGeFixture f)
    {
        /// <summary>
        /// Builds the index key of an item under part 01 Keller from its work, hazard and measure
        /// keywords. Leaving the later keywords empty gives the key of a work or hazard line, as
        /// the hazard target in the copy test uses.
        /// </summary>
        private static string Idx(string l, string g = "", string m = "") =>
            SiGeItemProjekt.GetIndexProject(new SiGeBauteil("01", "Keller"), l, g, m);

        /// <summary>Opens a plan as the window does for a path given at start or picked from the recent list.</summary>
        private SiGeClass Open(string path)
        {
            var loaded = new SiGeClass();
            // The fresh plan is set on the data control before loading, so code reached through
            // f.Dc sees the plan being filled.
            f.Dc.SiGe = loaded;
            var ae = new AvaError("SiGe laden");
            var lop = new LoadFilePathSiGe(f.Dc, f.Dc.Project, loaded.SelectedLb, path, new AvaStatusLabel(), new ToolStripProgressBar());
            // The error object's text is the assertion message, so a failed load shows what went
            // wrong.
            Assert.True(new FileHandlerSiGe(f.Dc, loaded).LoadSiGeFile(lop, null, ae), ae.PrintToString());
            return loaded;
        }

        [Fact]
        public async Task PlanSavedAsSgxLoadsBackWithMeasuresPartsAndSchedule()
        {
            var data = f.NewPlan("Wohnhaus");
            var ae = new AvaError("SiGe speichern");
            // an existing plan is saved to its own path, as "Save" does
            var path = data.GetProjectFilePath(false);
            // SaveProject reports success as its result and collects any errors in ae.
            Assert.True(await new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, path), ae), ae.PrintToString());
            Assert.True(File.Exists(path));

            var loaded = Open(path);

            Assert.Equal("Wohnhaus", loaded.Id.Name);
            Assert.Equal("Wohnhaus Wohnhaus", loaded.Kenndaten.Bauvorhaben);
            var bt = Assert.Single(loaded.Bauteile);
            Assert.Equal(("01", "Keller"), (bt.Nummer, bt.Bezeichnung));
            // Sort order puts a work first, then its hazard, then the hazard's measures.
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz"], loaded.ProjectItems.GetListBySortId().Select(s => s.Text));
            var gelaender = (SiGeItemProjektMain)loaded.ProjectItems[Idx("Aushub", "Absturz", "Geländer")];
            // After loading, the measure points to the very part object held in Bauteile, not to a
            // separate copy, so edits to the part reach its measures.
            Assert.Same(bt, gelaender.Bauteil);
            var bz = Assert.Single(gelaender.Bauzeit);
            Assert.Equal(new DateTime(2025, 3, 3), bz.StartDate.ToDateTime());
            Assert.Equal(new DateTime(2025, 3, 7), bz.EndDate.ToDateTime());
            // Future items are saved and restored alongside the plan's current items.
            Assert.Equal("Wartung Dach", Assert.Single(loaded.ProjectItemsFuture).Text);
            // A freshly opened plan counts as unchanged.
            Assert.False(loaded.IsDirty);
        }

        [Fact]
        public async Task NewAndOpenedPlansHaveOnlyTheirOwnDocuments()
        {
            var data = f.NewPlan("MitDokument");
            Directory.CreateDirectory(SiGeClass.DocumentPathWork);
            // Documents in the working document folder belong to the open plan and are saved with
            // it.
            File.WriteAllText(Path.Combine(SiGeClass.DocumentPathWork, "Baustelle.docx"), "Dokument");
            var ae = new AvaError("SiGe speichern");
            var path = data.GetProjectFilePath(false);
            Assert.True(await new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, path), ae), ae.PrintToString());

            // "Neu", as the window makes a new plan, saved under its own name
            data.ResetContent(ae);
            data.Id.Name = "OhneDokument";
            var pathNew = data.GetProjectFilePath(false);
            Assert.True(await new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, pathNew), ae), ae.PrintToString());
            string[] Documents(string dir) => Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).ToArray() : [];
            // The new plan's own Dokumente folder stays empty, so the reset dropped the earlier
            // plan's document before saving.
            Assert.Empty(Documents(Path.Combine(data.Path, "Dokumente")));

            // Opening replaces the working folder's contents with the opened plan's documents
            // rather than adding to them. The first plan brings its file back, and the second
            // leaves the folder empty.
            Open(path);
            Assert.Equal(["Baustelle.docx"], Documents(SiGeClass.DocumentPathWork));
            Open(pathNew);
            Assert.Empty(Documents(SiGeClass.DocumentPathWork));
        }

        [Fact]
        public void OldTextFormatIsRead()
        {
            // the old export: a header line, then one tab-separated line per work (L), hazard (G) and measure
            // (M); lower case marks shared items; fields: kind, keyword, sources, LV positions, documents,
            // notes, schedule starts, schedule days, long text
            var path = Path.Combine(f.Root, "Alt.sg");
            // The file is written in code page 1252, so the reader must decode that code page for
            // ä and § to come back intact.
            File.WriteAllText(path, string.Join("\r\n",
                "SiGe-Plan",
                "L\tAushub\tErdbau GmbH\t\t\t\t\t\tErdarbeiten",
                "G\tAbsturz\tSturz in die Baugrube\t\t\t\t\t\t",
                "M\tGeländer\tBauV §7\n§8\t\tPlan A\tvor Beginn\t03.03.2025\t5\tGeländer aufstellen",
                "m\tGemeinsam\t\t\t\t\t\t\t"), Encoding.GetEncoding(1252));
            // The dates in the file are in day.month.year form, so de-AT is set while reading. The
            // old culture is restored in finally because the setting stays on the thread for later
            // tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
            SiGeItemCollection items;
            var ae = new AvaError("SiGe laden");
            try
            {
                items = ReadOldSiGe.ReadSiGeFile(f.Dc, path, false, null, out _, ae);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // The lower-case shared line adds no fourth item to the plan's list.
            Assert.Equal(["Aushub", "Absturz", "Geländer"], items.GetListBySortId().Select(s => s.Text));
            var m = (SiGeItemProjektMain)items.GetListBySortId()[2];
            // The measure is linked to the work and hazard lines that come before it in the file.
            Assert.Equal(("Aushub", "Absturz"), (m.Leistung.Stichwort, m.Gefaehrdung.Stichwort));
            // The sources field holds two lines and so gives two entries; they are sorted
            // ordinally because their order isn't asserted.
            Assert.Equal(["BauV §7", "§8"], m.PrimaryDataList.Select(r => r.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal("Plan A", Assert.Single(m.Unterlagen).Name);
            var bz = Assert.Single(m.Bauzeit);
            // A start with 5 days ends four days later, so the start day counts as the first of
            // the five.
            Assert.Equal((new DateTime(2025, 3, 3), new DateTime(2025, 3, 7)), (bz.StartDate.ToDateTime(), bz.EndDate.ToDateTime()));
        }

        /// <summary>The copy/move dialog's choice, carried out by the window as after its OK button.</summary>
        private static void MoveCopy(DataControl dc, SiGeItemProjekt source, SiGeItemProjekt target, string mode)
        {
            // The window is built only to reach its private method. The dialog supplies the chosen
            // action once the radio button named by mode is checked.
            using var window = new FormSiGe(dc);
            using var dialog = new FormSiGeVerschiebenKopieren(dc, source, 1);
            ((RadioButton)dialog.Controls.Find(mode, true).Single()).Checked = true;
            dialog.ClickedItem = target;
            var done = typeof(FormSiGe).GetMethod("ProcessMoveCopy", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(window, [dialog.ClickedItem, new List<string> { source.Index }, dialog.Action]);
            Assert.True((bool)done);
        }

        [Fact]
        public void MovedMeasureTakesItsPlaceBeforeTheTargetAbove()
        {
            var data = f.NewPlan("Verschieben");
            var netz = data.ProjectItems[Idx("Aushub", "Absturz", "Netz")];

            // Netz is dropped on Geländer, which stands above it, so moving puts Netz in front of
            // the target.
            MoveCopy(f.Dc, netz, data.ProjectItems[Idx("Aushub", "Absturz", "Geländer")], "radioButtonMove");

            var items = data.ProjectItems.GetListBySortId();
            Assert.Equal(["Aushub", "Absturz", "Netz", "Geländer"], items.Select(s => s.Text));
            Assert.Same(netz, items[2]);
            // Hierarchical numbers are recalculated after the move, so the two measures swap
            // numbers instead of keeping their old ones.
            Assert.Equal(["01", "01.01", "01.01.01", "01.01.02"], items.Select(s => s.HierachicalNumber.ToString()));
        }

        [Fact]
        public void CopiedMeasureGoesAfterTheTargetBelowAndKeepsTheOriginal()
        {
            var data = f.NewPlan("Kopieren");
            var gelaender = (SiGeItemProjektMain)data.ProjectItems[Idx("Aushub", "Absturz", "Geländer")];

            // Geländer is copied onto Netz, which stands below it, so the copy lands after the
            // target and the original stays in place.
            MoveCopy(f.Dc, gelaender, data.ProjectItems[Idx("Aushub", "Absturz", "Netz")], "radioButtonCopy");

            var items = data.ProjectItems.GetListBySortId();
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz", "Geländer"], items.Select(s => s.Text));
            Assert.Same(gelaender, items[2]);
            var copy = (SiGeItemProjektMain)items[4];
            Assert.NotSame(gelaender, copy);
            // the copy stands under its own key and has its own schedule
            Assert.Equal("001", copy.Mfv);
            Assert.True(data.ProjectItems.Contains(copy.Index));
            // Changing the copy's note leaves the original's note empty, so the schedule entries
            // were copied, not shared.
            copy.Bauzeit.Single().Anmerkung = "verlängert";
            Assert.Equal("", gelaender.Bauzeit.Single().Anmerkung);
            // its schedule entry belongs to it, so the schedule shows it as a bar of its own
            Assert.Same(copy, copy.Bauzeit.Single().Parent);
            Assert.NotEqual(gelaender.Bauzeit.Single().Index, copy.Bauzeit.Single().Index);
            Assert.True(copy.Bauzeit.Contains(copy.Bauzeit.Single().Index));
        }

        [Fact]
        public void MeasureCopiedOntoItsHazardGoesUnderItAndStaysThereOverSaveAndOpen()
        {
            var data = f.NewPlan("KopieGefahr");

            // The target is the hazard line itself, whose key has an empty measure part. The copy
            // therefore goes under it as the last measure, 01.01.03, after Geländer.
            MoveCopy(f.Dc, data.ProjectItems[Idx("Aushub", "Absturz", "Netz")], data.ProjectItems[Idx("Aushub", "Absturz")], "radioButtonCopy");

            string[] Lines(SiGeClass plan) => plan.ProjectItems.GetListBySortId().Select(s => $"{s.HierachicalNumber} {s.Text}").ToArray();
            string[] expected = ["01 Aushub", "01.01 Absturz", "01.01.01 Netz", "01.01.02 Geländer", "01.01.03 Netz"];
            Assert.Equal(expected, Lines(data));
            var ae = new AvaError("SiGe speichern");
            var path = data.GetProjectFilePath(false);
            // saved apart from this thread, which the window took for its own
            Assert.True(Task.Run(() => new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, path), ae)).Result, ae.PrintToString());
            Assert.Equal(expected, Lines(Open(path)));
        }

        [Fact]
        public void HazardDraggedAboveItsWorkJoinsTheWorkBeforeAndIsFoundUnderItsNewKey()
        {
            var data = f.NewPlan("Ziehen");
            // A second work, Dach, and its hazard, Sturz, are added after the plan's four items,
            // so Dach is the row directly above Sturz.
            data.ProjectItems.Add(SiGeFixture.Item(5, data.SelectedBauteil, "Dach"));
            var sturz = SiGeFixture.Item(6, data.SelectedBauteil, "Dach", "Sturz");
            data.ProjectItems.Add(sturz);
            using var window = new FormSiGe(f.Dc);
            var call = (string name, object[] args) => typeof(FormSiGe).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(window, args);
            // The grid is set up and filled through the window's private methods, the same way the
            // window builds it.
            call("InitDataGridViewMassnahmenplan", []);
            call("SetCurrentUiSection", [true, null]);
            var grid = (AvaDataGridViewBauzeit)typeof(FormSiGe).GetField("dataGridViewMassnahmenSiGe", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(window);
            // Finds the one row holding Sturz by the index the grid keeps for each row.
            int row = Enumerable.Range(0, grid.RowCount).Single(r => grid.GetIndex(r) == sturz.Index);

            // the hazard's row dropped on the row above it, as the grid reports a drag upwards
            call("AvaDataGridViewMassnahmenOnDragOperation", [grid, new DragHandlerEventArgs([row], -1)]);

            // Sturz, moved above its own work Dach, now belongs to the preceding work Aushub and
            // follows Aushub's last measure. Dach is left at the end without a hazard.
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz", "Sturz", "Dach"], data.ProjectItems.GetListBySortId().Select(s => s.Text));
            Assert.Equal("Aushub", sturz.Leistung.Stichwort);
            // The hazard's work changed, so its index key changed too. The collection must be
            // keyed by the new index for this lookup to return it.
            Assert.Same(sturz, data.ProjectItems[sturz.Index]);
        }

        /// <summary>
        /// Bauteile → Kopieren with the original's own number: the copy's number was checked as if the
        /// original were being edited, so the second "01" passed.
        /// </summary>
        [Fact]
        public void CopiedBuildingPartRefusesTheNumberOfItsOriginal()
        {
            var data = f.NewPlan("Bauteilkopie");
            // While ShowDialog runs, the driver answers each modal dialog with the given action
            // and collects the messages shown meanwhile.
            using var driver = new AVAUI.Mb.FormDriver();
            using var parts = new FormSiGeBauteile(f.Dc, data.SelectedBauteil);
            driver.Answer<FormSiGeBauteile>(() => parts.ShowDialog(), d =>
            {
                driver.Answer<FormSiGeBauteilItem>(() => AVAUI.Mb.FormDriver.All(d).OfType<Button>().Single(b => b.Text == "Kopieren").PerformClick(), item =>
                {
                    // 01 is the number of the plan's only part, the one being copied.
                    AVAUI.Mb.FormDriver.Find<Control>(item, "textBoxBT").Text = "01";
                    AVAUI.Mb.FormDriver.Find<Button>(item, "buttonOk2").PerformClick();
                    // refused, the dialog stays open for a correction
                    if (item.DialogResult != DialogResult.OK)
                        AVAUI.Mb.FormDriver.Find<Button>(item, "buttonAbbrechen").PerformClick();
                });
                // Closing the parts dialog lets ShowDialog return.
                d.Close();
            });

            // The refused copy leaves one part and the four items unchanged, and an error message
            // asks for the input to be fixed.
            Assert.Single(data.Bauteile);
            Assert.Equal(4, data.ProjectItems.Count);
            Assert.Contains(driver.Messages, m => m.Contains("Fehler beheben"));
        }
    }
}
