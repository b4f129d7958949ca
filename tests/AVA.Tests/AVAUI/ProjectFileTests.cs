using System.Windows.Forms;
using AVALibrary.ExchangeUi;
using AVA.Tests.AVAUI.Mb;
using LanbeVio.DataTypes.Pos;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The project file jobs of the main window (menu Projekt), behind the licence check (see MainWindow).
    /// </summary>
    public class ProjectFileTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        private void SaveAs(string project, string lv) =>
            _mw.Answer<FormProjectSaveDialog>(() => _mw.Click("menuProjektSaveAs"), d =>
            {
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = project;
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = lv;
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });

        [Fact]
        public void SavedProjectOpensAgainFromTheRecentList()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            var rows = _mw.Dc.Project.Positions.Count;
            SaveAs("Schule", "Rohbau");
            Assert.Empty(_mw.Messages);

            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            Assert.Empty(_mw.Dc.Project.Positions);

            ((ToolStripMenuItem)_mw.Item("menuProject")).DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Text == "Schule | LV: Rohbau").PerformClick();
            _mw.WaitIdle();

            Assert.Empty(_mw.Messages);
            Assert.Equal(rows, _mw.Dc.Project.Positions.Count);
            var pos = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Estrich");
            Assert.Equal(12.5m, pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro));
        }
    }
}
