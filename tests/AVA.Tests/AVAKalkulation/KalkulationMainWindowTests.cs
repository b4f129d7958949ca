using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVAKalkulation;
using AVAKalkulation.Misc;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Pos;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.AVAKalkulation
{
    /// <summary>
    /// The calculation module as the main window opens it (Zusätze > Kalkulation): a position's K7
    /// sheet is calculated in the module, and leaving it with "save and transfer" hands the unit
    /// price to the project's LV.
    /// </summary>
    public class KalkulationMainWindowTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>A wage of 40.00 per hour and a material of 12.50 with 20 %: 0.75 hours and 2 pieces per m2.</summary>
        private void Calculate(FormCalcMain form, Position pos)
        {
            var cd = (KalkulationData)typeof(FormCalcMain).GetField("_kalkulationData", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
            var lohn = new BmLohn { Name = "L1", Bezeichnung = "Facharbeiter", Einheit = "h", KostenLohn = 40m };
            var stein = new BmMaterial { Name = "M1", Bezeichnung = "Stein", Einheit = "St", KostenSonstiges = 12.5m, ZuschlagSonstiges = 20 };
            cd.Bm.AddItem(lohn);
            cd.Bm.AddItem(stein);
            var k7 = new K7Data();
            k7.InitPosInfo(pos, _mw.Dc.Config.Mro);
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "3/4", BmRef = lohn }, 1);
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "2", BmRef = stein }, 2);
            var ae = new AvaError("K7");
            k7.Calc.ReAssemble(ae);
            k7.Calc.ReCalculate(ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            cd.K7Col[k7.Index] = k7;
            cd.Cp.UpdateFromCalcData(cd, ae);
            cd.IsDirty = true;
        }

        [Fact]
        public void CalculationOpenedFromTheMenuHandsItsUnitPriceToTheLv()
        {
            _mw.Show();
            var pos = _mw.AddPosition("Mauerwerk", 10m);
            // the seat a passed licence check gives this client in the calculation module
            _mw.HoldSeat(ProgramModule.Kalkulation);
            // the menu as SetModuleAccess leaves it when the licence owns the module
            _mw.Item("menuZusaetzeKalkulation").Enabled = true;

            string message = null;
            string[] choices = null;
            _mw.Answer<FormCalcMain>(() => _mw.Click("menuZusaetzeKalkulation"), form =>
            {
                Calculate(form, pos);
                _mw.Answer<FormCalcExit>(form.Close, exit =>
                {
                    var all = AVA.Tests.AVAUI.Mb.FormDriver.All(exit).ToList();
                    message = all.OfType<Label>().Single().Text;
                    choices = all.OfType<Button>().Select(b => b.Text).ToArray();
                    all.OfType<Button>().Single(b => b.DialogResult == DialogResult.Yes).PerformClick();
                });
            });

            // the question and its three choices, told apart by their texts
            Assert.Contains("Preise", message);
            Assert.Equal(3, choices.Where(t => !string.IsNullOrEmpty(t)).Distinct().Count());

            var price = _mw.Dc.Project.LocalBieter.ProjectPreise[pos.PosIndex];
            // wage 0.75 h x 40.00 and material 2 x 12.50 + 20 %
            Assert.Equal(30m, price.GetPreisanteil(1));
            Assert.Equal(30m, price.GetPreisanteil(2));
            Assert.True(_mw.Dc.Project.IsDirty);
        }

        [Fact]
        public void QuickImportThatFailsCanBeStartedAgain()
        {
            _mw.Show();
            var pos = _mw.AddPosition("Mauerwerk", 10m);
            _mw.HoldSeat(ProgramModule.Kalkulation);
            _mw.Item("menuZusaetzeKalkulation").Enabled = true;
            // a calculation file whose sheet has lines but no text index: the import fails on it
            var k7 = new K7Data { PosIndex = pos.PosIndex };
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "2" }, 1);
            var file = new KalkulationData();
            file.K7Col[k7.Index] = k7;
            // in the projects folder, where the file dialog opens
            Directory.CreateDirectory(Globals.PathProjects);
            var path = Path.Combine(Globals.PathProjects, "Fremd" + KalkulationData.FileExtension);
            FileHandlerCalc.SaveCalcFile(path, file);

            var progressLeft = true;
            _mw.Answer<FormCalcMain>(() => _mw.Click("menuZusaetzeKalkulation"), form =>
            {
                var quickImport = (ToolStripItem)typeof(FormCalcMain).GetField("menuDateiEinfuegenSydanixSchnellimport", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
                void Import() => _mw.Answer<Form>(quickImport.PerformClick, d => AVA.Tests.AVAUI.Prices.PreisExcelImportTests.Choose(AVA.Tests.AVAUI.Prices.PreisExcelImportTests.FileDialogOf(d), path));
                // the load ends with the report of the online price service, which no server answers
                // here; shown later, it would take the answer meant for the file dialog
                MainWindow.WaitFor(() => _mw.Messages.Count > 0, 60, "for the calculation window's load");
                Import();
                progressLeft = Application.OpenForms.OfType<LengthyOperation>().Any();
                // the second try opens the file dialog again
                if (!progressLeft)
                    Import();
                _mw.Answer<FormCalcExit>(form.Close, exit => AVA.Tests.AVAUI.Mb.FormDriver.All(exit).OfType<Button>().Single(b => b.DialogResult == DialogResult.No).PerformClick());
            });

            Assert.False(progressLeft, "the progress window stayed open");
        }
    }
}
