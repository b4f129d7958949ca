using System.Reflection;
using AVAUI.General;
using AVAUI.Print;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using AVALibrary.Misc;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window's jobs as the program runs them, behind the licence check (see MainWindow).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void StartShowsTheMainWindowWithANewProjectInTheModuleOfTheSeat()
        {
            var form = _mw.Show();

            Assert.True(form.Visible);
            Assert.Empty(_mw.Messages);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
            Assert.Empty(_mw.Dc.Project.Positions);
            Assert.False(_mw.Dc.Project.IsDirty);
        }

        [Fact]
        public void TheGroupSelectorsButtonsFillTheirCellsAndShowTheirCaptions()
        {
            // the selectors lay out a cell of the selector button's size; a margin there shrank the
            // buttons under Mono until their captions (HG, OG, LT, Pos) no longer fitted
            var form = _mw.Show();
            Pump(1000);

            var buttons = Mb.FormDriver.All(form).OfType<Button>().Where(b => b.Name is "buttonHg" or "buttonOg" or "buttonLT" or "buttonPos").ToList();

            Assert.Equal(new[] { "buttonHg", "buttonLT", "buttonOg", "buttonPos" }, buttons.Select(b => b.Name).Distinct().OrderBy(n => n));
            foreach (var button in buttons)
            {
                Assert.NotEmpty(button.Text);
                Assert.Equal(Padding.Empty, button.Margin);
                Assert.True(button.Height >= button.Font.Height + 8, $"{button.Name}: {button.Size}");
            }
        }

        [Fact]
        public void TheLvPrintDialogShowsItsSettingsAndItsPreviewComesInFrontOfIt()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            FormReporting preview = null;

            _mw.Answer<FormPrintLeistungsverzeichnis>(() => _mw.Click("menuDruckenLeistungsverzeichnis"), d =>
            {
                try
                {
                    MainWindow.WaitFor(() => !d.IsLoading, 60, "for the print dialog");
                    // the offer LV's settings page stands in place of the first page, which Load removes
                    Assert.True(Mb.FormDriver.Find<TabPage>(d, "tabPageEinstellungenAng").Visible);

                    // the closing text is to be printed but has none: a message, a dialog of the print dialog's
                    _mw.Answer<FormErrorProtocol>(() => Mb.FormDriver.Find<Button>(d, "buttonPrintPreview").PerformClick(), p => p.DialogResult = DialogResult.OK);
                    MainWindow.WaitFor(() => (preview = Application.OpenForms.OfType<FormReporting>().FirstOrDefault()) != null, 60, "for the preview");

                    // Mono sends the activation of a window whose loop context is the modal dialog's
                    // back to the dialog; after the message the dialog's is cleared, as a modeless window's
                    var context = typeof(Form).GetField("context", BindingFlags.Instance | BindingFlags.NonPublic)!;
                    Assert.NotSame(context.GetValue(d), context.GetValue(preview));
                }
                finally
                {
                    d.Close();
                }
            });

            // without an owner the main window, activated again when the print dialog closed, covered it
            Assert.Same(_mw.Form, preview.Owner);
        }

        /// <summary>
        /// Zusätze → Bauzeitplan → Drucken... → Seitenansicht → Abbrechen, and Zusätze → Kalkulation
        /// → Drucken → K2 → Vorschau, whose options dialog is opened without an owner: each preview
        /// belongs to the modal window the print was started from and is kept above it once the
        /// print dialog is closed (it was given the main window, which that window covered, and the
        /// window manager raises a modal window above the windows it owns).
        /// </summary>
        [Fact]
        public void PreviewsOfPrintsStartedFromModalWindowsBelongToThoseWindows()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 10m);
            var previews = new List<FormReporting>();
            FormReporting Preview(Action open, Form dialog)
            {
                var before = Application.OpenForms.OfType<FormReporting>().ToList();
                open();
                FormReporting preview = null;
                MainWindow.WaitFor(() => (preview = Application.OpenForms.OfType<FormReporting>().Except(before).SingleOrDefault()) != null, 60, "for the preview; " + string.Join("; ", _mw.Messages));
                dialog.Close();
                previews.Add(preview);
                return preview;
            }

            _mw.Answer<global::AVAUI.Misc.FormBauzeitplan>(() => _mw.Click("menuZusaetzeBauzeitplan"), plan =>
            {
                var grid = Find<DataGridView>(plan, "dataGridView");
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Stichwort"].Value == "Mauerwerk");
                foreach (var (column, date) in new[] { ("Start", "3.3.2027"), ("End", "28.4.2027") })
                {
                    grid.CurrentCell = row.Cells[column];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = date;
                    grid.EndEdit();
                }
                FormReporting preview = null;
                _mw.Answer<global::Baukoordination.FormPrintBauzeitplan>(() => Find<Button>(plan, "buttonPrint").PerformClick(),
                    d => preview = Preview(() => Find<Button>(d, "buttonPdf").PerformClick(), d));
                Assert.Same(plan, preview.Owner);
                Assert.True(preview.TopMost);
                plan.Close();
            });
            Assert.True(previews.All(p => p.IsDisposed));

            _mw.HoldSeat(ProgramModule.Kalkulation);
            _mw.Item("menuZusaetzeKalkulation").Enabled = true;
            _mw.Answer<global::AVAKalkulation.FormCalcMain>(() => _mw.Click("menuZusaetzeKalkulation"), form =>
            {
                var menu = (ToolStripMenuItem)typeof(global::AVAKalkulation.FormCalcMain).GetField("k2ToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
                FormReporting preview = null;
                _mw.Answer<global::AVAKalkulation.Misc.FormPrintOptions>(menu.PerformClick,
                    d => preview = Preview(() => Mb.FormDriver.All(d).OfType<Button>().Single(b => b.Text == "Vorschau").PerformClick(), d));
                Assert.Same(form, preview.Owner);
                Assert.True(preview.TopMost);
                // the preview left open closes with the window it belongs to
                _mw.Answer<global::AVAKalkulation.Misc.FormCalcExit>(form.Close, exit => Mb.FormDriver.All(exit).OfType<Button>().Single(b => b.DialogResult == DialogResult.No).PerformClick());
            });
            Assert.True(previews.All(p => p.IsDisposed));
        }

        [Fact]
        public void ATabOfAModuleWithoutLicenceStaysClosed()
        {
            _mw.Show();
            var tabs = _mw.Field<TabControl>("tabControlMain");

            tabs.SelectedTab = _mw.Field<TabPage>("tabPageAnbotlegung");
            Pump(500);

            Assert.Same(_mw.Field<TabPage>("tabPageAusschreibung"), tabs.SelectedTab);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
        }

        [Fact]
        public void AModuleWhoseSeatIsTakenOpensTheLicenceDialogWhoseLeaveButtonLeavesTheProgram()
        {
            // The switch to the offer module that its tab asks for: this client's seat is in the
            // tender module and the offer module has no free seat, so the licence dialog opens.
            // Its 'Programm verlassen' on screen leaves the program rather than entering the module.
            _mw.Show();
            var onScreen = false;

            _mw.Answer<FormLicense>(() => Invoke("SetCurrentModule", ProgramModule.Anbotlegung), f =>
            {
                var leave = Mb.FormDriver.Find<Button>(f, "buttonLeaveProgram");
                onScreen = Mb.FormDriver.OnScreen(leave);
                leave.PerformClick();
            });
            MainWindow.WaitFor(() => _mw.Form.IsDisposed, 10, "for the program's leave");

            Assert.True(onScreen);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
        }

        [Fact]
        public void QuantityCalculationOpensFromTheMenuInItsModuleAndReturnsToTheTender()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 10m);
            // this client's seat in the module, and the menu as SetModuleAccess leaves it when the licence owns it
            _mw.HoldSeat(ProgramModule.Mengenberechnung);
            _mw.Item("menuZusaetzeMengenberechnung").Enabled = true;
            var module = ProgramModule.None;

            _mw.Answer<global::AVAUI.Mb.FormMbMain>(() => _mw.Click("menuZusaetzeMengenberechnung"), f =>
            {
                module = _mw.Dc.CurrentModule;
                // the tender module has a free seat again, as under a passed check
                _mw.HoldSeat(ProgramModule.Ausschreibung);
                f.Close();
            });

            Assert.Equal(ProgramModule.Mengenberechnung, module);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void CoordinationOpensFromTheMenuOnTheProjectsPlanAndReturnsToTheTender()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 10m);
            _mw.HoldSeat(ProgramModule.Baukoordination);
            _mw.Item("menuZusaetzeBaukoordination").Enabled = true;
            var module = ProgramModule.None;
            string plan = null;

            _mw.Answer<global::Baukoordination.FormSiGe>(() => _mw.Click("menuZusaetzeBaukoordination"), f =>
            {
                (module, plan) = (_mw.Dc.CurrentModule, _mw.Dc.StartFile);
                f.Close();
            });

            Assert.Equal(ProgramModule.Baukoordination, module);
            Assert.Equal(Path.ChangeExtension(_mw.Dc.Project.ProjektFilePath, ".sgx"), plan);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void BillingTakesOverTheLvFromTheMenuAndEntersItsModule()
        {
            _mw.Show();
            var pos = _mw.AddPosition("Mauerwerk", 10m);
            _mw.HoldSeat(ProgramModule.Abrechnung);

            _mw.Answer<global::AVAAbrechnung.UiControls.FormDatenuebergabeAbrechnung>(() => _mw.Click("menuZusaetzeDatenuebergabeAbrechnung"),
                f => Find<Button>(f, "buttonOkay").PerformClick());
            Pump(500);

            Assert.Equal(ProgramModule.Abrechnung, _mw.Dc.CurrentModule);
            Assert.Contains(_mw.Dc.AbreData.Positions.Cast<Position>(), p => p.PosIndex == pos.PosIndex);
            Assert.StartsWith("AvaMessageBoxDialog: Die Abrechnung wird nach", Assert.Single(_mw.Messages));
        }

        [Fact]
        public void CopyPositionsAddsACopyOfTheSelectedPositionToTheChosenGroup()
        {
            _mw.Show();
            var beton = AddPosition("01", "Beton", 5);
            AddPosition("02", "Putz", 7);
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Field<AvaDataGridView>("dataGridViewMain");
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["PosIndex"].Value.ToString() == beton.PosIndex).Index);

            _mw.Answer<FormCopyPositionNew>(() => _mw.Field<Button>("buttonCopy").PerformClick(), f =>
            {
                try
                {
                    Find<RadioButton>(f, "radioButtonCopy").Checked = true;
                    Find<TextBox>(f, "textBoxHgNumber").Text = "02";
                    Find<Button>(f, "buttonOkay").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            var copies = _mw.Dc.Project.Positions.Cast<Position>().Where(p => p.Stichwort == "Beton").ToList();
            Assert.Equal(2, copies.Count);
            Assert.Equal(new[] { "01", "02" }, copies.Select(p => p.Hauptgruppe.Nummer).OrderBy(n => n));
            Assert.Equal(new[] { "AvaMessageBoxDialog: 1 Positionen eingefügt!" }, _mw.Messages);
        }

        [Fact]
        public void SettingTheQuantitiesOfTheSelectedGroupToZeroLeavesTheOtherGroups()
        {
            _mw.Show();
            var beton = AddPosition("01", "Beton", 5);
            var putz = AddPosition("02", "Putz", 7);
            _mw.Dc.Project.SelectedHg = _mw.Dc.Project.Hauptgruppen["02"];
            var menu = (ToolStripMenuItem)_mw.Item("menuZusaetzeMengenNullSetzen");

            // the sub-menu is built when it opens; its group entry asks first (answered yes)
            menu.ShowDropDown();
            var group = ((ToolStripMenuItem)_mw.Item("menuZusaetzeMengenNullSetzenMengen")).DropDownItems
                .Cast<ToolStripItem>().Single(i => i.Text.StartsWith(VersionSpecific.Hg));
            menu.HideDropDown();
            group.PerformClick();

            Assert.Equal(5m, Input(beton));
            Assert.Equal(0m, Input(putz));
            Assert.Single(_mw.Messages);
        }

        [Fact]
        public void TextSetByCodeIsNotReportedAsTheUsersInput()
        {
            // the code sets the text (as a form fills its boxes from the selected row); only typing
            // is reported, after the idle time
            var box = new SydanixTextBox { DelayedTextChangedTimeout = 50 };
            var reported = new List<string>();
            box.UserInputChanged += (_, _) => reported.Add(box.Text);

            box.Text = "Beton";
            Pump(500);
            box.SelectedText = "C25 ";
            MainWindow.WaitFor(() => reported.Count > 0, 5);

            Assert.Equal(new[] { "C25 Beton" }, reported);
            box.Dispose();
        }

        /// <summary>A free-text position in m2 with its quantity, inserted into main group <paramref name="hg"/> (made if missing).</summary>
        private LeistungsPosition AddPosition(string hg, string text, decimal quantity)
        {
            var project = _mw.Dc.Project;
            if (!project.Hauptgruppen.Contains(hg))
                project.Hauptgruppen.Add(new Hauptgruppe(hg, "HG " + hg, false));
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, hg, null, true);
            pt.SetKurztext(text);
            pt.SetEinheit(new EinheitClass("m2"));
            project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = project.Hauptgruppen[hg] };
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(_mw.Dc, project, ae, null).InsertPositionByPosition(project, lp, true);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var pos = (LeistungsPosition)project.Positions[lp.PosIndex];
            pos.Menge.SetMenge(MType.Input, quantity);
            return pos;
        }

        private static decimal Input(Position pos) => pos.Menge.GetSum([null], null, null, MType.Input);

        private static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }


        private void Invoke(string method, params object[] args) =>
            typeof(FormMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(_mw.Form, args);

        private static T Find<T>(Control parent, string name) where T : Control =>
            parent.Controls.Find(name, true).OfType<T>().Single();
    }
}
