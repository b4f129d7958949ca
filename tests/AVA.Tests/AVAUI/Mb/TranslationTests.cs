/*
 * Tests the localisation dialogs on a project from FormDriver. The private MakeLv adds what these
 * dialogs need: the work folder, the norm values, the resources folder and the localisation
 * manager, with English enabled unless asked otherwise. Each test drives one dialog, for a
 * position text, a main group title or print texts. It then checks the translation where it ends
 * up: in the project saved and opened again, in the project's translations, or in the resource
 * file read again after reinitialising.
 */
using System.Windows.Forms;
using AVAUI.General;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// Localisation as the main window's menu opens it: a position's text translated into another
    /// language, kept when the project is saved and opened again.
    /// </summary>
    public class TranslationTests : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        /// <summary>
        /// Passing withLanguage as false leaves no translation language, which the warning test
        /// relies on.
        /// </summary>
        private DataControl MakeLv(bool withLanguage = true)
        {
            var dc = _driver.MakeLv();
            // the work folder and the norm's values, as the start sets them
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(_driver.Dir), "work");
            Directory.CreateDirectory(Globals.PathWork);
            VersionSpecific.InitOenormValues();
            dc.ConfigSys.PathHome = _driver.Dir;
            dc.ConfigSys.PathResources = Path.Combine(_driver.Dir, "Resources");
            Directory.CreateDirectory(dc.ConfigSys.PathResources);
            var ae = new AvaError("Sprachen");
            // Initialisation and AddLanguage share one AvaError, checked once, so an error from
            // either one stops the test before any dialog opens.
            LocalizationManager.InitLocalizationManager(dc, ae);
            if (withLanguage)
                LocalizationManager.AddLanguage("en");
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            return dc;
        }

        [Fact]
        public void TranslatedPositionTextIsKeptWithTheProject()
        {
            var dc = MakeLv();
            var pos = Position(dc, "Mauerwerk");
            // The position's texts are kept in Zusatzpositionen under its TextIndex. The form
            // edits that entry, and the reopened project is read at the same index.
            var pt = dc.Project.Zusatzpositionen[pos.TextIndex];
            // The form writes into the ProjTranslations of this wrapper, which is assigned back to
            // the project after the form closes and before the save.
            var translations = new TranslationUiData(dc.Project.Translations, null);

            // As FormTranslation opens it for the chosen position and language.
            using (var f = new FormTranslationPosition(dc, pt, "en", new PositionCollection([pos]), translations.ProjTranslations))
            {
                f.Show();
                Find<TextBox>(f, "textBoxStichwortTranslation").Text = "Masonry";
                Find<Button>(f, "buttonOkay").PerformClick();
            }
            dc.Project.Translations = translations.ProjTranslations;

            dc.Project.Id = new ProjectName { Name = "Schule", LeistungsverzeichnisName = "LV1", AvaProjectPath = _driver.Dir };
            var ae = new AvaError("Projekt");
            FileHandler.SaveXmlProject(dc, dc.Project, ae, true, null);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // A blank project whose Id is a new ProjectName built from the saved one.
            // OpenXmlProject fills it, so the assertions see only what came back from the file.
            var loaded = new LvProjectData((LeistungsbuchCollection)null, true) { Id = new ProjectName(dc.Project.Id) };
            // The project is opened from the work project path with its extension changed to ATX.
            new FileLoader(dc, ae).OpenXmlProject(loaded, dc.Config, Path.ChangeExtension(dc.Project.ProjektFilePathWork, ".ATX"), out _);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // Content object 0 holds the translations keyed by language id; the English entry is
            // cast to TranslationPostext to read its short text.
            var content = loaded.Zusatzpositionen[pos.TextIndex].GetContentObject(0);
            Assert.Equal("Masonry", ((TranslationPostext)content.Translations["en"]).Kurztext);
        }

        [Fact]
        public void TranslatingWithoutALanguageGetsTheFormsWarning()
        {
            var dc = MakeLv(withLanguage: false);
            using var f = new FormTranslation(dc, new AvaError("Übersetzung"));
            f.Show();

            Find<Button>(f, "buttonPositionTranslate").PerformClick();

            // With no language added, pressing the translate button must produce the form's
            // prompt, found among the driver's messages.
            Assert.Contains(_driver.Messages, m => m.Contains("Bitte Sprache auswählen"));
        }

        [Fact]
        public void MainGroupTitleTranslationGoesToTheProject()
        {
            var dc = MakeLv();
            // The language is selected before the form is built, because the form receives that
            // language's Index as an argument.
            LocalizationManager.SelectedTranslationLanguage = LocalizationManager.GetLangById("en");
            var hg = dc.Project.Positions.Cast<Position>().First(p => p.Typ == PosTyp.Hg);

            // As the menu Lokalisierung / Hauptgruppen-Obergruppen übersetzen opens it; the title typed into its grid.
            using (var f = new FormTranslationHgOg(dc, dc.Project.Positions, LocalizationManager.SelectedTranslationLanguage.Index, dc.Project.Translations))
                _driver.Answer<FormTranslationHgOg>(() => f.ShowDialog(), d =>
                {
                    var grid = Find<AvaDataGridView>(d, "dataGridView");
                    // The row is matched by PosIndex, which is a string both in the grid cell and
                    // on the position; Single requires exactly one match.
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == hg.PosIndex);
                    grid.SelectRow(row.Index);
                    grid.CurrentCell = row.Cells["Übersetzung"];
                    // The edit goes through BeginEdit, the editing control's text and EndEdit, as
                    // typing would, so the grid's own commit stores the value.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Masonry work";
                    grid.EndEdit();
                    Find<Button>(d, "buttonOk").PerformClick();
                });

            // The form was given dc.Project.Translations itself, and no assignment follows, so OK
            // must have written the title into that object.
            Assert.Equal("Masonry work", dc.Project.Translations.GetGroupTranslation(hg, "en"));
        }

        [Fact]
        public void PrintTextTranslationIsSavedWithTheResourceFile()
        {
            var dc = MakeLv();
            // a resource file for English, as the resource file dialog adds it
            var rf = LocalizationManager.AddResourceFile("Englisch");
            rf.LangId = "en";
            rf.Content = (PrintTranslationCollection)LocalizationManager.ResFiles[""].Content.ItemCopy();
            // Marked loaded and selected, so the print text form edits this file.
            rf.IsLoaded = true;
            LocalizationManager.SelectedResourceFile = rf;
            string key = null;

            // As the menu Lokalisierung / Drucktexte übersetzen opens it; a translation typed into its grid.
            using (var f = new FormTranslationPrintTexts(dc))
                _driver.Answer<FormTranslationPrintTexts>(() => f.ShowDialog(), d =>
                {
                    var grid = Find<AvaDataGridView>(d, "dataGridView");
                    // The first row's key is kept so the entry can be looked up in the file when
                    // it is read again.
                    key = (string)grid.Rows[0].Cells["Key"].Value;
                    grid.CurrentCell = grid.Rows[0].Cells["Value"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Page";
                    grid.EndEdit();
                    Find<Button>(d, "buttonOkay").PerformClick();
                });

            // a restart reads the resource files again
            var ae = new AvaError("Sprachen");
            LocalizationManager.InitLocalizationManager(dc, ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString() + string.Join(" / ", _driver.Messages));
            // After reinitialising, LoadResourceFile reads the English file again, and its entry
            // under the kept key must hold the typed text.
            Assert.Equal("Page", LocalizationManager.LoadResourceFile("Englisch").Content[key].Value);
        }
    }
}
