/*
 * Checks the plan and template file rules through the fixture's shared DataControl. Each test
 * builds a fresh plan with f.NewPlan, saves or loads it with FileHandlerSiGe under the Globals
 * folders, and then checks the dirty flags, the files written and the content loaded back.
 * Templates are opened through OpenTemplate, which points LoadSiGeFile at a template instead of
 * the plan. All tests share one xUnit collection, so they never run in parallel on f.Dc.
 */
using System.Text;
using AVALibrary;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// The rules the plan's file jobs rest on: unsaved changes found by the content hash, autosave writing
    /// only the working copy, templates saved, opened and extended, the shipped templates protected, and
    /// the old format's building-part file.
    /// </summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGeRuleTests(SiGeFixture f)
    {
        /// <summary>
        /// Builds the index key of a plan item under building part "01" "Keller" from the keywords
        /// l, g and m. Callers that name fewer levels pass empty strings for the rest.
        /// </summary>
        private static string Idx(string l, string g = "", string m = "") =>
            SiGeItemProjekt.GetIndexProject(new SiGeBauteil("01", "Keller"), l, g, m);

        /// <summary>
        /// Loads the .sgx at path into the given template rather than into the plan. On failure the
        /// loader returns false and fills ae, which is why callers print ae in the assert. The
        /// status label and progress bar are new and never shown.
        /// </summary>
        private bool OpenTemplate(SiGeTemplate template, string path, AvaError ae) =>
            new FileHandlerSiGe(f.Dc, (SiGeClass)f.Dc.SiGe).LoadSiGeFile(
                new LoadFilePathSiGe(f.Dc, f.Dc.Project, null, path, new AvaStatusLabel(), new ToolStripProgressBar()), template, ae);

        [Fact]
        public void PlanIsDirtyExactlyWhileItsSavedContentDiffers()
        {
            var data = f.NewPlan("Geaendert");
            // a new plan counts as changed until it is saved once
            Assert.True(data.IsDirty);
            // Clearing IsDirty records the current content as the saved state that later changes
            // are compared with.
            data.IsDirty = false;
            Assert.False(data.IsDirty);

            // The Geländer measure must have exactly one Bauzeit entry; Single throws if the
            // fixture gives none or several.
            var bz = ((SiGeItemProjektMain)data.ProjectItems[Idx("Aushub", "Absturz", "Geländer")]).Bauzeit.Single();
            bz.Update(bz.StartDate, new AvaDateTime(2025, 3, 14), null);
            Assert.True(data.IsDirty);
            // Moving the end date back to its stored value clears the flag again, so dirtiness
            // follows the content and not the number of edits.
            bz.Update(bz.StartDate, new AvaDateTime(2025, 3, 7), null);
            Assert.False(data.IsDirty);
        }

        [Fact]
        public async Task PlanWithoutNameTakesProjectAndLvNameFromItsFolder()
        {
            var data = f.NewPlan("Ohne");
            var ae = new AvaError("SiGe speichern");
            // false gives the regular plan file, true the working copy (see the autosave test).
            var saved = data.GetProjectFilePath(false);
            Assert.True(await new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, saved), ae), ae.PrintToString());
            // a plan file that names no project, filed under project "Alpha", LV "LV1"
            var path = Path.Combine(Globals.PathProjects, "Alpha", "LV1", "LV1.sgx");
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            // Empties the ProjectName element of the saved XML, so the loader must take the names
            // from the path: the file's folder is the LV and its parent the project.
            File.WriteAllText(path, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(saved), "<ProjectName>[^<]*</ProjectName>", "<ProjectName />"));

            var loaded = new SiGeClass();
            // f.Dc.SiGe points at the plan being filled, the same object the handler is given.
            f.Dc.SiGe = loaded;
            var lae = new AvaError("SiGe laden");
            Assert.True(new FileHandlerSiGe(f.Dc, loaded).LoadSiGeFile(
                new LoadFilePathSiGe(f.Dc, f.Dc.Project, null, path, new AvaStatusLabel(), new ToolStripProgressBar()), null, lae), lae.PrintToString());

            Assert.Equal(("Alpha", "LV1"), (loaded.Id.Name, loaded.Id.LeistungsverzeichnisName));
        }

        [Fact]
        public async Task AutosaveWritesTheWorkingCopyOnly()
        {
            var data = f.NewPlan("Autosave");
            var fh = new FileHandlerSiGe(f.Dc, data);
            var ae = new AvaError("SiGe-Autosave");
            // The document track starts from SiGePathWork, so DocInfoEqual at the end compares
            // with the state before the autosave.
            data.DocumentTrack.Init(SiGeClass.SiGePathWork, ae);

            // The regular path is handed in, but only the working copy may be written: the true
            // path must exist and the false path must not.
            await data.DoAutosave(fh, new SaveFilePath(Globals.PathProjects, data.GetProjectFilePath(false)), ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.True(File.Exists(data.GetProjectFilePath(true)));
            Assert.False(File.Exists(data.GetProjectFilePath(false)));
            // A non-empty Md5Hash shows that the handler hashed what it wrote.
            Assert.False(string.IsNullOrEmpty(fh.Md5Hash));
            // the working copy and its config changed, no document: closing asks nothing for it
            Assert.True(data.DocumentTrack.DocInfoEqual(ae));
        }

        [Fact]
        public async Task TemplateSavedFromPlanOpensAndKeepsAnInsertedMeasure()
        {
            var data = f.NewPlan("Vorlage");
            var path = Path.Combine(Globals.PathSiGe, "Hochbau.sgx");
            var ae = new AvaError("SiGePlan-Vorlage speichern");
            // TemplateProject mode writes the plan's measures as a template under
            // Globals.PathSiGe.
            Assert.True(await new FileHandlerSiGe(f.Dc, data).SaveSiGeFile(new SaveFilePath(Globals.PathSiGe, path),
                FileHandlerSiGe.SiGeSaveMode.TemplateProject, ae), ae.PrintToString());

            // The plan's own TemplateSiGe object is loaded from the file, so the order checked
            // next comes from what was written.
            var template = data.TemplateSiGe;
            Assert.True(OpenTemplate(template, path, ae), ae.PrintToString());
            Assert.False(template.IsProtected);
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz"], template.Positions.GetListBySortId().Select(s => s.Text));

            // a measure of the plan taken into the template, then the template saved
            var abdeckung = SiGeFixture.Item(5, null, "Aushub", "Absturz", "Abdeckung");
            template.AddPosition(abdeckung, SiGeItem.DataType.Main);
            Assert.True(template.IsDirty);
            // TrySaveFile writes to the file the template was opened from and clears IsDirty.
            Assert.True(template.TrySaveFile(ae), ae.PrintToString());
            Assert.False(template.IsDirty);

            // A fresh template reads the file again, which proves the measure reached the disk and
            // is not only held in memory.
            var reopened = new SiGeTemplate();
            Assert.True(OpenTemplate(reopened, path, ae), ae.PrintToString());
            Assert.Contains("Abdeckung", reopened.Positions.Select(s => s.Text));
        }

        [Fact]
        public async Task ShippedTemplateInTheProgramFolderIsNeitherOverwrittenNorEdited()
        {
            var data = f.NewPlan("Standard");
            var fh = new FileHandlerSiGe(f.Dc, data);
            // A template in the program folder (the AppDomain base directory) counts as shipped.
            var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiGe-Test-Standard.sgx");
            var ae = new AvaError("SiGePlan-Vorlage speichern");
            try
            {
                // Saving there is refused before anything is written: no file appears, and the
                // error names Standardvorlage.
                Assert.False(await fh.SaveSiGeFile(new SaveFilePath(AppDomain.CurrentDomain.BaseDirectory, shipped),
                    FileHandlerSiGe.SiGeSaveMode.TemplateProject, ae));
                Assert.False(File.Exists(shipped));
                Assert.Contains("Standardvorlage", ae.PrintToString());

                // a template placed there by the setup opens protected and takes no new measure
                var userCopy = Path.Combine(Globals.PathSiGe, "Standard.sgx");
                // The file for the program folder is made as a normal user template and then
                // copied in, because saving there directly is refused.
                Assert.True(await fh.SaveSiGeFile(new SaveFilePath(Globals.PathSiGe, userCopy), FileHandlerSiGe.SiGeSaveMode.TemplateProject, new AvaError("")));
                File.Copy(userCopy, shipped);
                var template = new SiGeTemplate();
                var lae = new AvaError("SiGePlan-Vorlage laden");
                Assert.True(OpenTemplate(template, shipped, lae), lae.PrintToString());
                // Only the location differs from the user copy, which opens unprotected in the
                // template test above.
                Assert.True(template.IsProtected);
                // A protected template throws on AddPosition, and TrySaveFile returns false
                // instead of writing.
                Assert.Throws<UnauthorizedAccessException>(() =>
                    template.AddPosition(SiGeFixture.Item(5, null, "Aushub", "Absturz", "Abdeckung"), SiGeItem.DataType.Main));
                Assert.False(template.TrySaveFile(lae));
            }
            finally
            {
                // The copy is removed even when an assert fails, so a leftover file cannot break
                // the File.Exists check on the next run.
                File.Delete(shipped);
            }
        }

        [Fact]
        public void OldFormatBuildingPartsAreReadFromTheirRecords()
        {
            // the old .sgt file: a 64-byte header, then 64-byte records of a 2-byte number and 62 characters
            // (code page 850, padded with NUL)
            var path = Path.Combine(f.Root, "Alt.sgt");
            // Two records follow the header, the ß testing the code-page decoding. Then come 10
            // trailing bytes, shorter than a record, which must not become a third building part.
            using (var bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(new byte[64]);
                foreach (var name in new[] { "Keller", "Erdgeschoß" })
                {
                    // The 2-byte number is written as 0; only the text is expected back.
                    bw.Write((short)0);
                    var text = new byte[62];
                    // The bytes after the name stay zero, which is the NUL padding the reader
                    // trims.
                    Encoding.GetEncoding(850).GetBytes(name).CopyTo(text, 0);
                    bw.Write(text);
                }
                bw.Write(new byte[10]);
            }

            var ae = new AvaError("SiGe laden");
            // The names come back in file order with their padding removed, and no error is
            // logged.
            Assert.Equal(["Keller", "Erdgeschoß"], ReadOldSiGe.ReadSiGeBauteil(path, ae));
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
        }
    }
}
