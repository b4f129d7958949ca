using System.Reflection;
using AVALibrary.RichTextEdit;
using Baukoordination;
using Baukoordination.FileOperations;
using AVALibrary;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using DevExpress.XtraScheduler;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// The coordination window as the start opens it: its content loads behind the loading cover,
    /// then the plan's measures stand in the grid and their schedule in the Gantt chart beside it.
    /// </summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGeWindowTests(SiGeFixture f) : IDisposable
    {
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly Control _thread = CreateThreadControl();

        private static Control CreateThreadControl()
        {
            var control = new Control();
            control.CreateControl();
            // the window's awaits continue on this thread, as on the program's UI thread
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThreadContext(control));
            return control;
        }

        private sealed class ThreadContext(Control control) : SynchronizationContext
        {
            public override SynchronizationContext CreateCopy() => this;
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_previous);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _thread.Dispose();
        }

        private static T Field<T>(FormSiGe window, string name) => (T)typeof(FormSiGe).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(window);

        /// <summary>The window shown as the start shows it, once its content has loaded.</summary>
        private static FormSiGe Show(DataControl dc)
        {
            var window = new FormSiGe(dc);
            window.Show();
            var end = DateTime.Now.AddSeconds(60);
            while ((Field<SchedulerControl>(window, "schedulerControl") == null || window.IsLoading) && !window.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.False(window.IsLoading);
            return window;
        }

        /// <summary>The measure's row clicked in the plan, then "Löschen".</summary>
        private static void DeleteMeasure(FormSiGe window, string text)
        {
            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Text"].Value?.ToString() == text).Index);
            Field<Button>(window, "buttonDelete").PerformClick();
        }

        [Fact]
        public void OpenedWindowShowsThePlanAndItsSchedule()
        {
            f.NewPlan("Fenster");
            using var window = Show(f.Dc);
            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz"], grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Text"].Value?.ToString()));
            var storage = Field<SchedulerDataStorage>(window, "_dataStorage");
            var appointment = Assert.Single(storage.Appointments.Items.Cast<Appointment>());
            Assert.Equal(new DateTime(2025, 3, 3), appointment.Start.Date);

            // closing asks whether to save the new plan: "Nein"
            using var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                    dialog.DialogResult = DialogResult.No;
            };
            answer.Start();
            window.Close();
        }

        /// <summary>
        /// A date with hyphens typed into the plan's start cell is a date, not a shift: the relative
        /// syntax took "-03" out of "2025-03-01" and moved the bar by three days.
        /// </summary>
        [Fact]
        public void DateWithHyphensTypedIntoTheStartCellIsTheSegmentsStart()
        {
            var data = f.NewPlan("Datum");
            using var window = Show(f.Dc);
            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");
            // "Bauzeit" shows the start, duration and end cells; "2025-03-01" is typed into the start of "Geländer"
            Field<Button>(window, "checkBoxBauzeit").PerformClick();
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Text"].Value?.ToString() == "Geländer").Cells["Start"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "2025-03-01";
            // Enter, then "Nein" to carrying the date over to the rows below
            using var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                    dialog.DialogResult = DialogResult.No;
            };
            answer.Start();
            var enter = Message.Create(grid.EditingControl.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.Enter, IntPtr.Zero);
            grid.EditingControl.PreProcessMessage(ref enter);

            var gelaender = (global::Baukoordination.DataTypes.SiGeItemProjektMain)data.ProjectItems.GetListBySortId().Single(s => s.Text == "Geländer");
            Assert.Equal(new DateTime(2025, 3, 1), Assert.Single(gelaender.Bauzeit).StartDate.ToDateTime());
        }

        [Fact]
        public void BarOfAMeasureFilteredOutOfThePlanIsDeletedWithoutTouchingTheListedOnes()
        {
            f.NewPlan("Filter");
            using var window = Show(f.Dc);
            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");

            // "Netz" typed into the plan's filter: only that measure stays listed
            var filter = Field<FilterControl>(window, "filterControl").Controls.Find("textBoxFilter", true).OfType<TextBox>().Single();
            filter.Focus();
            filter.SelectedText = "Netz";
            AVAUI.MainWindow.WaitFor(() => grid.RowCount == 1, 10, "for the filter");

            // the bar of "Geländer" still stands in the Gantt chart: the user deletes it there
            var storage = Field<SchedulerDataStorage>(window, "_dataStorage");
            storage.Appointments.Remove(Assert.Single(storage.Appointments.Items.Cast<Appointment>()));

            var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(("Netz", "", ""), (row.Cells["Text"].Value?.ToString(), row.Cells["Start"].Value?.ToString(), row.Cells["Ende"].Value?.ToString()));
        }

        [Fact]
        public void SavedPlanClosedWithSavingIsWrittenBeforeTheWindowCloses()
        {
            var data = f.NewPlan("Schliessen");
            using var window = Show(f.Dc);
            var path = data.GetProjectFilePath(false);
            // Datei → Speichern, then the measure "Netz" is deleted
            Field<ToolStripMenuItem>(window, "menuDateiSigePlanSpeichern").PerformClick();
            AVAUI.MainWindow.WaitFor(() => File.Exists(path) && !data.IsDirty, 60, "for the save");
            Assert.Contains("<Stichwort>Netz</Stichwort>", File.ReadAllText(path));
            DeleteMeasure(window, "Netz");

            // closing asks whether to save the changes: "Ja"
            using var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && x.DialogResult == DialogResult.None).ToList())
                    dialog.DialogResult = DialogResult.Yes;
            };
            answer.Start();
            window.Close();

            Assert.True(window.IsDisposed);
            Assert.DoesNotContain("<Stichwort>Netz</Stichwort>", File.ReadAllText(path));
        }

        /// <summary>Each dialog that comes is noted and answered "Ja"; the Save-As dialog is cancelled.</summary>
        private static System.Windows.Forms.Timer AnswerYesAndCancelSaveAs(List<Form> asked)
        {
            var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && AVAUI.MainWindow.Shown(x) && !asked.Contains(x)).ToList())
                {
                    asked.Add(dialog);
                    if (dialog is global::Baukoordination.UiControls.FormSiGeSaveDialog)
                        dialog.BeginInvoke(new Action(((Button)dialog.Controls.Find("buttonAbbrechen", true).Single()).PerformClick));
                    else
                        dialog.DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
            return answer;
        }

        [Fact]
        public void NewPlanWhoseSaveAsIsCancelledOnClosingStaysOpen()
        {
            // a plan without a name, as "Neu" makes it
            f.NewPlan("");
            using var window = Show(f.Dc);
            DeleteMeasure(window, "Netz");

            // closing asks whether to save the changes: "Ja"; the user cancels the Save-As dialog
            var asked = new List<Form>();
            using var answer = AnswerYesAndCancelSaveAs(asked);
            window.Close();

            Assert.Contains(asked, d => d is global::Baukoordination.UiControls.FormSiGeSaveDialog);
            Assert.False(window.IsDisposed);
            Assert.True(window.Visible);
        }

        [Fact]
        public void ChangedPlanWhoseSaveAsIsCancelledOnNewStaysLoaded()
        {
            f.NewPlan("");
            using var window = Show(f.Dc);
            DeleteMeasure(window, "Netz");

            // Datei → Neu asks whether to save the changes: "Ja"; the user cancels the Save-As dialog
            var asked = new List<Form>();
            using var answer = AnswerYesAndCancelSaveAs(asked);
            Field<ToolStripMenuItem>(window, "menuDateiNeu").PerformClick();
            AVAUI.MainWindow.WaitFor(() => asked.Any(d => d is global::Baukoordination.UiControls.FormSiGeSaveDialog && !d.Visible) && Field<bool>(window, "_fileOperationInProgress") == false, 30, "for the cancelled save");
            for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end;)
                Application.DoEvents();

            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");
            Assert.Equal(["Aushub", "Absturz", "Geländer"], grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Text"].Value?.ToString()));
        }

        [Fact]
        public void PlanOpenedRightAfterTheStartAsksNothingAboutTheNewOne()
        {
            // the start's plan (OpenEnvironmentSiGe), new and so changed until the window takes it up
            f.Dc.SiGe = new global::Baukoordination.DataTypes.SiGeClass();
            using var window = Show(f.Dc);

            // Datei → Öffnen: every dialog that comes is noted and cancelled
            var asked = new List<string>();
            using var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && x.DialogResult == DialogResult.None).ToList())
                {
                    asked.Add(dialog.GetType().Name + ": " + string.Join(" ", AVAUI.Mb.FormDriver.All(dialog).OfType<Label>().Select(l => l.Text)));
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            answer.Start();
            Field<ToolStripMenuItem>(window, "menuDateiSiGePlanOeffnen").PerformClick();
            AVAUI.MainWindow.WaitFor(() => !Field<bool>(window, "_fileOperationInProgress"), 30, "for the open");

            Assert.NotEmpty(asked);
            Assert.DoesNotContain(asked, a => a.Contains("Sollen die Änderungen gespeichert werden?"));
            window.Close();
        }

        [Fact]
        public void SecondCompanyTypedForAWorkShowsItsPersonsPhone()
        {
            var data = f.NewPlan("Firmen");
            // the company database with one person in each company
            f.Dc.ContactMgr.InitContactManager(new AvaError("Firmen"));
            foreach (var (name, person, phone) in new[] { ("Bau Huber GmbH", "Huber", "0732 1111"), ("Elektro Maier", "Maier", "0732 2222") })
            {
                var company = new ContactInfoDb { FirmenName = name, Adressdaten = new Address() };
                company.Personen.Add(new ContactInfoPersonDb { Nachname = person, Adressdaten = new Address { TelefonNummer = phone } });
                f.Dc.ContactMgr.AddContact(company);
            }
            using var window = Show(f.Dc);

            // "Bearbeiten" on the work "Aushub": its details show the company field
            Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe").SelectedIndex = data.ProjectItems.GetListBySortId().Single(s => s.Text == "Aushub").Index;
            Field<Button>(window, "buttonEdit").PerformClick();
            var details = Application.OpenForms.OfType<FormSiGeDetails>().Single();
            AVAUI.MainWindow.WaitFor(() => AVAUI.MainWindow.Shown(details), 10, "for the details");
            var box = details.Controls.Find("contactSelectorSiGe", true).Single().Controls.OfType<TextBox>().Single();
            foreach (var name in new[] { "Bau Huber GmbH", "Elektro Maier" })
            {
                box.Focus();
                box.SelectAll();
                box.SelectedText = name;
            }

            Assert.Equal("0732 2222", details.Controls.Find("textBoxFirmenTelNr", true).Single().Text);
        }

        [Fact]
        public void DocumentListPutIntoItsBoxIsTheOneItsChangeEventReads()
        {
            // the list box of the details window, filled as SetFormContent fills it
            using var box = new AvaDataGridViewListBox();
            box.InitializeControl("Unterlage", 60);
            List<string> read = null;
            box.ValueChanged += (_, _) => read = box.Value;
            box.Value = ["Plan A", "Plan B"];
            Assert.Equal(["Plan A", "Plan B"], read);
        }

        [Fact]
        public void MeasureTypedInItsDetailsIsSavedWithThePlan()
        {
            var data = f.NewPlan("Eingabe");
            using var window = Show(f.Dc);
            Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe").SelectedIndex = data.ProjectItems.GetListBySortId().Single(s => s.Text == "Netz").Index;

            // "Neu" on the measure "Netz": the user types a measure and its long text, then "Okay"
            FormSiGeDetails details = null;
            using var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (_, _) =>
            {
                if (Application.OpenForms.OfType<FormSiGeDetails>().FirstOrDefault(d => d.Visible && AVAUI.MainWindow.Shown(d)) is not { } d || d == details) return;
                details = d;
                d.BeginInvoke(new Action(() =>
                {
                    d.Controls.Find("textBoxText", true).Single().Text = "Absperrung";
                    var box = ((DevXEditor)d.Controls.Find("devXEditorLText", true).Single()).RichEditControl;
                    if (!box.ReadOnly) box.AppendText("Baugrube absperren");
                    ((Button)d.Controls.Find("buttonOkay", true).Single()).PerformClick();
                    // a refused Okay leaves the window open: it is closed so the test ends
                    if (!d.IsDisposed) d.Close();
                }));
            };
            answer.Start();
            Field<Button>(window, "buttonNew").PerformClick();

            var absperrung = data.ProjectItems.GetListBySortId().Single(s => s.Text == "Absperrung");
            Assert.Equal(("Aushub", "Absturz"), (absperrung.Leistung.Stichwort, absperrung.Gefaehrdung.Stichwort));
            var ae = new AvaError("SiGe speichern");
            var path = data.GetProjectFilePath(false);
            // saved as "Speichern" does, the window's thread going on meanwhile
            var save = new FileHandlerSiGe(f.Dc, data).SaveProject(new SaveFilePath(Globals.PathProjects, path), ae);
            AVAUI.MainWindow.WaitFor(() => save.IsCompleted, 60, "saving");
            Assert.True(save.Result, ae.PrintToString());
            var saved = File.ReadAllText(path);
            Assert.Contains("<Stichwort>Absperrung</Stichwort>", saved);
            Assert.Contains("Baugrube absperren", saved);
        }

        [Fact]
        public void NewMeasureDeclinedOnClosingIsNotAdded()
        {
            var data = f.NewPlan("Verworfen");
            using var window = Show(f.Dc);
            Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe").SelectedIndex = data.ProjectItems.GetListBySortId().Single(s => s.Text == "Netz").Index;

            // "Neu" on the measure "Netz": the user types a measure, then "Abbrechen", and answers
            // "Nein" to saving it
            FormSiGeDetails details = null;
            using var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (_, _) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && x is not FormSiGeDetails && x.DialogResult == DialogResult.None).ToList())
                    box.DialogResult = DialogResult.No;
                if (Application.OpenForms.OfType<FormSiGeDetails>().FirstOrDefault(d => d.Visible && AVAUI.MainWindow.Shown(d)) is not { } d || d == details) return;
                details = d;
                d.BeginInvoke(new Action(() =>
                {
                    d.Controls.Find("textBoxText", true).Single().Text = "Absperrung";
                    ((Button)d.Controls.Find("buttonCancel", true).Single()).PerformClick();
                }));
            };
            answer.Start();
            Field<Button>(window, "buttonNew").PerformClick();

            Assert.NotNull(details);
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz"], data.ProjectItems.GetListBySortId().Select(s => s.Text));
        }
    }
}
