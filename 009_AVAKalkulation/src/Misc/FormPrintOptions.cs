/*
 * Opens a dialog for printing one calculation sheet, with a page-format tab and a print-header
 * control. Both are filled when the form loads, and the preview button writes both back before it
 * builds the report. The sheet type is chosen by the runtime type of the print parameters, both
 * for the title and for the report builder that CreateReport calls. Errors are gathered in an
 * AvaError and reported at the end of each step. The preview opens only when saving and report
 * building reported no error and a report came back.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAKalkulation.Reporting;
using AVAKalkulation.Reporting.DataTypes;
using AVALibrary.PrintUi;

namespace AVAKalkulation.Misc
{
    /// <summary>
    /// Print options of one calculation sheet (K2, K3, K4 or K6, chosen by the print parameters
    /// handed in): the page format, the print header of the calculation and the preview.
    /// </summary>
    public class FormPrintOptions : AvaForm
    {
        private readonly KalkulationData _kalkData;
        private readonly DruckParams _dp;
        private readonly CalcPrintHeaderControl headerControl;
        private readonly TabSeitenformat tabSeitenformat;

        public FormPrintOptions(DataControl dc, KalkulationData kalkData, DruckParams dp)
            : base(dc)
        {
            _kalkData = kalkData;
            _dp = dp;
            // SheetName reads _dp, so this line must stay after _dp is assigned; with a null _dp
            // the switch falls to its default and titles the form K6.
            Text = "Druckoptionen " + SheetName;
            Size = new Size(980, 520);
            StartPosition = FormStartPosition.CenterParent;

            tabSeitenformat = new TabSeitenformat { Dock = DockStyle.Left, Width = 530, AllowMarginMirror = false };
            headerControl = new CalcPrintHeaderControl { Dock = DockStyle.Fill };
            var buttonPreview = new Button { Text = "Vorschau", AutoSize = true };
            var buttonCancel = new Button { Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttonPreview.Click += (_, _) => Preview();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonPreview);
            CancelButton = buttonCancel;
            // The Fill control is added first because WinForms docks later-added controls first:
            // the bottom button row and the left tab take their space, and the header control gets
            // the rest.
            Controls.Add(headerControl);
            Controls.Add(tabSeitenformat);
            Controls.Add(buttons);

            Load += (_, _) =>
            {
                // Loading errors of both controls land in one AvaError, which is reported once
                // after both have run.
                AvaError ae = new AvaError(Text);
                headerControl.SetControl(_kalkData.PrintHeader);
                tabSeitenformat.SetForm(Dc, _dp, ae);
                ae.ShowReportWhenError(Dc, "Fehler beim Laden!");
            };
        }

        /// <summary>
        /// Only K2, K3 and K4 are matched by type; every other parameter type, K6 included, is
        /// named K6.
        /// </summary>
        private string SheetName => _dp switch
        {
            DruckParamsKalkulationK2 => "K2",
            DruckParamsKalkulationK3 => "K3",
            DruckParamsKalkulationK4 => "K4",
            _ => "K6"
        };

        /// <summary>
        /// Takes the settings over and builds the sheet's report; it is shown when nothing failed.
        /// </summary>
        private void Preview()
        {
            AvaError ae = new AvaError(Text);
            headerControl.SaveControl();
            tabSeitenformat.SaveForm(_dp, ae);
            // A failed save ends the preview before any report is built.
            if (!ae.ShowReportWhenError(Dc, "Fehler beim Speichern!", false))
                return;

            AvaReport? report = CreateReport(ae);
            // The preview needs both an error-free report step and a report; CreateReport returns
            // null, for example, when no K3 sheet is chosen.
            if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken " + SheetName, false) && report != null)
                ReportHandler.LaunchReportPreview(Dc, report, SheetName);
        }

        private AvaReport? CreateReport(AvaError ae)
        {
            // The calculation's print header is handed to every sheet's report builder alike.
            var cp = _kalkData.PrintHeader;
            switch (_dp)
            {
                case DruckParamsKalkulationK2 dpK2:
                    return ReportHandlerExtend.PrintK2(new K2ReportingData(_kalkData.K2, dpK2), Dc, dpK2, ae, cp);
                case DruckParamsKalkulationK3 dpK3:
                    // Without a chosen K3 sheet a warning goes into ae and null is returned, so
                    // Preview reports the warning and shows no preview.
                    if (_kalkData.SelectedK3 == null)
                    {
                        ae.OnError("K3", ErrorType.Warning, "Es ist kein K3-Blatt gewählt!");
                        return null;
                    }
                    return ReportHandlerExtend.PrintK3(new K3ReportingData(_kalkData.SelectedK3, dpK3), Dc, dpK3, ae, cp);
                case DruckParamsKalkulationK4 dpK4:
                    return ReportHandlerExtend.PrintK4(new K4ReportingData(_kalkData.K4, dpK4), Dc, dpK4, ae, cp);
                case DruckParamsKalkulationK6 dpK6:
                    return ReportHandlerExtend.PrintK6(new K6ReportingData(_kalkData.K6, dpK6), Dc, dpK6, ae, cp);
                default:
                    return null;
            }
        }
    }
}
