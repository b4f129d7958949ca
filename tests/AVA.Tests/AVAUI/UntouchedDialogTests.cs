using AVAUI.Misc;
using AVAUI.Print;
using Baukoordination;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI
{
    /// <summary>Dialogs of the main window that ask to save their changes on closing: closed as opened, they ask nothing.</summary>
    public class UntouchedDialogTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void DialogsClosedAsOpenedAskNothing()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 5m);

            // Einstellungen → Erweiterte Einstellungen, Abbrechen: reading the dialog made the
            // program's output paths, which the project follows, the project's own
            _mw.Answer<FormAdvancedOptions>(() => _mw.Click("menuEinstellungenErweiterteEinstellungen"), d => Find<Button>(d, "buttonCancel").PerformClick());

            // Zusätze → Bauzeitplan → Drucken..., Abbrechen: the schedule's span that the overall
            // range shows was stored as the dates of a chosen range
            _mw.Answer<FormBauzeitplan>(() => _mw.Click("menuZusaetzeBauzeitplan"), plan =>
            {
                _mw.Answer<FormPrintBauzeitplan>(() => Find<Button>(plan, "buttonPrint").PerformClick(), d => Find<Button>(d, "buttonCancel").PerformClick());
                plan.Close();
            });

            // Drucken → Schätzpreise..., Abbrechen: the stored page-break mode OnlyPreisleisten,
            // which its tab does not show, was saved as None
            _mw.Answer<FormPrintPreistabelle>(() => _mw.Click("menuDruckenSchaetzpreise"), d => Find<Button>(d, "buttonCancel").PerformClick());

            Assert.Empty(_mw.Messages);
        }
    }
}
