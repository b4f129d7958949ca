using System.Windows.Forms;
using AVAUI.Elemente;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// The IFC refresh of the quantity calculation: the references that changed since the last
    /// import are listed.
    /// </summary>
    public class IfcRefreshTests : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        [Fact]
        public void RemovedReferenceIsListed()
        {
            var dc = _driver.MakeLv();
            // the element folders, as the start reads them
            dc.ConfigSys.PathElements = dc.ConfigSys.Path3dMassen = _driver.Dir;
            var ae = new AvaError("Elemente");
            dc.Em.InitElementManager(dc, ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // the model's last import had a stair the new one no longer has
            var before = new IfcFileProcessed();
            before.FileLinks.Add(new IfcFileLink("Treppe-01", "Modell", ElementCategory.Stair, true));
            var changes = new IfcFileProcessedCompareResultCollection { new IfcFileProcessedCompareResult(before, new IfcFileProcessed(), new IfcFile { FileInfo = new IfcFileInfoContainer("Modell.ifc") }) };

            // As the element control opens it after the refresh found changes (here without its modal loop).
            using var f = new FormMassenberechnungIfcRefresh(dc, changes);
            f.Show();
            var rows = Find<DataGridView>(f, "dataGridViewError1").Rows.Cast<DataGridViewRow>()
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value?.ToString());

            Assert.Contains("Modell/Treppe-01(Treppe)", rows);
            Assert.Contains("Entfernte IFC-Referenz", rows);
        }
    }
}
