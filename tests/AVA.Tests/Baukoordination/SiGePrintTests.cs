using AVA.Tests.AVAUI.Mb;
using Baukoordination;
using Baukoordination.DataTypes;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>The coordination window's menu Drucken → Bauzeitplan: its print options dialog.</summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGePrintTests(SiGeFixture f) : IDisposable
    {
        private readonly FormDriver _driver = new();
        private readonly ProgramModule _module = f.Dc.CurrentModule;

        public void Dispose()
        {
            f.Dc.CurrentModule = _module;
            _driver.Dispose();
        }

        /// <summary>Drucken → Bauzeitplan for the plan: its dialog, once loaded, handled by <paramref name="handle"/>, then Abbrechen.</summary>
        private void ScheduleOptions(SiGeClass data, Action<FormPrintBauzeitplan> handle) => Options(() =>
        {
            var form = new FormPrintBauzeitplan(f.Dc, f.Dc.Config.DpSiGeBauzeitplan);
            form.SetData(data.ProjectItems, data.Bauteile);
            return form;
        }, handle);

        /// <summary>The print dialog that <paramref name="open"/> makes, once loaded, handled by <paramref name="handle"/>, then Abbrechen.</summary>
        private void Options<T>(Func<T> open, Action<T> handle) where T : Form
        {
            // the print texts, which the program's start reads (OpenEnvironmentSiGe)
            f.Dc.ConfigSys.PathResources = Path.Combine(f.Root, "Resources");
            Directory.CreateDirectory(f.Dc.ConfigSys.PathResources);
            LocalizationManager.InitLocalizationManager(f.Dc, new AvaError("Programmstart"));
            f.Dc.CurrentModule = ProgramModule.Baukoordination;
            Exception error = null;
            using var form = open();
            _driver.Answer<T>(() => form.ShowDialog(), d =>
            {
                void Handle()
                {
                    try { handle(d); }
                    catch (Exception e) { error = e; }
                    FormDriver.Find<Button>(d, "buttonCancel").PerformClick();
                }
                // Mono shows the dialog before its Load has run and drops a close until then
                if (AVAUI.MainWindow.Shown(d)) Handle();
                else d.Shown += (_, _) => d.BeginInvoke(new Action(Handle));
            });
            if (error != null) throw new Exception(error.Message, error);
        }

        [Fact]
        public void ScheduleOptionsClosedAsOpenedAskNothing()
        {
            // the schedule's span that the overall range shows was stored as the dates of a chosen
            // range, and closing asked to save the print settings
            ScheduleOptions(f.NewPlan("Druck"), d =>
            {
                // the option column kept 130 px, too narrow for "Benutzerdefiniert" in Mono's font
                var option = FormDriver.Find<RadioButton>(d, "radioButtonLast");
                Assert.True(((TableLayoutPanel)option.Parent).GetColumnWidths()[0] >= option.PreferredSize.Width + option.Margin.Horizontal);
            });

            Assert.Empty(_driver.Messages);
        }

        /// <summary>
        /// Seitenansicht for a plan whose measures have no dates ends with its preview: the header's
        /// loops ran up to the unset end date, which answered the current time anew at each call.
        /// </summary>
        [Fact]
        public void ScheduleOfAPlanWithoutDatesEndsInItsPreview()
        {
            var data = f.NewPlan("Ohne Termine");
            foreach (var item in data.ProjectItems.GetListBySortId().OfType<SiGeItemProjektMain>())
                item.Bauzeit.Clear();
            FormReporting preview = null;

            ScheduleOptions(data, d =>
            {
                FormDriver.Find<Button>(d, "buttonPdf").PerformClick();
                AVAUI.MainWindow.WaitFor(() => (preview = Application.OpenForms.OfType<FormReporting>().FirstOrDefault()) != null, 60, "for the preview");
            });

            preview.Close();
            Assert.Empty(_driver.Messages);
        }

        /// <summary>
        /// Drucken → Maßnahmenplan closed and its settings saved, with a right indent that is not
        /// manual but holds 1.5 cm: the indent was saved as manual, so the print took it.
        /// </summary>
        [Fact]
        public void MeasuresPlanOptionsKeepTheRightIndentNotManual()
        {
            var dp = f.Dc.Config.DpSiGeMassnahmenplan;
            f.Dc.Config.DpSiGeMassnahmenplan = new DruckParamsPositionSiGeMassnahmen(dp) { CustomIndentRight = false, IndentRightCm = 1.5m };
            try
            {
                Options(() => new FormSiGePrint(f.Dc, f.NewPlan("Einzug"), PrintEnums.SiGePrintType.Massnahmenplan),
                    d => Assert.False(FormDriver.Find<RadioButton>(d, "radioButtonEinzugRechtsManuel").Checked));

                // the question to save, answered Ja
                Assert.Contains(_driver.Messages, m => m.Contains("Sollen die Änderungen"));
                Assert.False(f.Dc.Config.DpSiGeMassnahmenplan.CustomIndentRight);
            }
            finally
            {
                f.Dc.Config.DpSiGeMassnahmenplan = dp;
            }
        }
    }
}
