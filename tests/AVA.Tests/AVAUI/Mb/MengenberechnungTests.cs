using System.Reflection;
using System.Windows.Forms;
using AVAUI.Mb;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// The quantity calculation as the main window opens it (FormMbMain): lines are entered through
    /// the new-line dialog its buttons open, and the quantities go to the LV when the window is
    /// left with OK. The licence stand-in refuses, so the state behind the licence check is built
    /// here.
    /// </summary>
    public class MengenberechnungTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N"));

        public MengenberechnungTests()
        {
            Directory.CreateDirectory(_dir);
            Globals.PathTexts = _dir;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>An LV with two positions in m2 in main group 01 and a second main group 02.</summary>
        private DataControl MakeLv()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _dir;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var ae = new AvaError("LV");
            foreach (var (hg, text) in new[] { ("01", "Mauerwerk"), ("02", "Putz") })
            {
                var pt = new Positionstext(lb, hg, "01", null, null, null, "01", null, true);
                pt.SetKurztext(text);
                pt.SetEinheit(new EinheitClass("m2"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
            }
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return dc;
        }

        private static LeistungsPosition Position(DataControl dc, string stichwort) =>
            dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Single(p => p.Stichwort == stichwort);

        private static T Find<T>(Control parent, string name) where T : Control =>
            (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Clicks a button of the window; the dialog it opens modally is filled and confirmed by
        /// <paramref name="fill"/> as soon as it shows.
        /// </summary>
        private static void ClickAndAnswer<TDialog>(Form owner, string button, Action<TDialog> fill) where TDialog : Form
        {
            var answered = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != owner && f is not TDialog).ToList())
                {
                    Console.WriteLine("OPEN " + other.GetType().Name + ": " + other.Text + " | " + string.Join(" | ", other.Controls.Find("", true).Select(c => c.Text)));
                    foreach (Control c in All(other)) Console.WriteLine("   " + c.GetType().Name + " " + c.Name + ": " + c.Text);
                    other.Close();
                }
                var dialog = Application.OpenForms.OfType<TDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null || answered) return;
                answered = true;
                timer.Stop();
                fill(dialog);
            };
            timer.Start();
            Find<Button>(owner, button).PerformClick();
            timer.Dispose();
            Assert.True(answered, $"{typeof(TDialog).Name} did not open");
        }

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        private static void EnterFormula(FormNewMbLine dialog, string formula)
        {
            Find<TextBox>(dialog, "textBoxFormulaContent").Text = formula;
            Find<Button>(dialog, "buttonOkay").PerformClick();
        }

        private static void ChoosePosition(FormNewMbLine dialog, LeistungsPosition pos)
        {
            var grid = Find<AvaDataGridView>(dialog, "dataGridView");
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == pos.PosIndex).Index);
            Find<Button>(dialog, "buttonOkay").PerformClick();
        }

        [Fact]
        public void FormulaLinesUnderAPositionGiveItsQuantityInTheLv()
        {
            var dc = MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            using var form = new FormMbMain(dc);
            var w = new System.Windows.Forms.Timer { Interval = 200 };
            w.Tick += (_, _) =>
            {
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != form && f is not FormNewMbLine).ToList())
                {
                    Console.WriteLine("OPEN " + other.GetType().Name + ": " + other.Text);
                    foreach (Control c in All(other)) Console.WriteLine("   " + c.GetType().Name + " " + c.Name + ": " + c.Text);
                    other.Close();
                }
            };
            w.Start();
            form.Show();

            ClickAndAnswer<FormNewMbLine>(form, "buttonPosition", d => ChoosePosition(d, mauerwerk));
            ClickAndAnswer<FormNewMbLine>(form, "buttonFormel", d => EnterFormula(d, "2*3,5"));
            ClickAndAnswer<FormNewMbLine>(form, "buttonFormel", d => EnterFormula(d, "4+0,5"));

            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.Equal(11.5m, mauerwerk.Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
            Assert.Equal(3, dc.Project.MbCol[""].Count);
        }
    }
}
