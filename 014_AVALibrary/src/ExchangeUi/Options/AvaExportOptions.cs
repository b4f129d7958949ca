using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.UiControls;

namespace AVALibrary.ExchangeUi.Options
{
    /// <summary>
    /// Base class for the display of the options forms BatchArea
    /// </summary>
    public class AvaExportOptions : AvaUserControl
    {
        //Control
        private AvaExportOptionsControl _avaExportOptionContent;

        /// <summary>
        /// Internal error
        /// </summary>
        public event EventHandler<EventArgsTyped<AvaError>> ReportAvaError;

        /// <summary>
        /// Event raised when the A2063 validation schema has been changed by the user
        /// </summary>
        public event EventHandler A2063SchemaChanged;

        /// <summary>
        /// Height of the export options in pixel
        /// </summary>
        public int HeightPixel { get; private set; }

        /// <summary>
        /// Returns true if this control contains information, false if there is no export option for the given format
        /// </summary>
        public bool IsAvailable
        {
            // False until SetForm has picked a format with options, and after SetForm with a
            // format that has none.
            get { return _avaExportOptionContent?.IsAvailable ?? false; }
        }

        /// <summary>
        /// Sets the Form
        /// </summary>
        /// <param name="dc">AvaDataControl</param>
        /// <param name="ep">Export Parameters</param>
        public void SetForm(DataControl dc, ExportParams ep)
        {
            //old one
            if (Controls.Contains(_avaExportOptionContent))
                Controls.Remove(_avaExportOptionContent);

            // Each call builds a new options control for the format. Only the OeNORM control gets
            // its schema and error events forwarded.
            switch (ep.FileFormat)
            {
                case DataExchangeFileFormat.A2063:
                case DataExchangeFileFormat.B2063:
                    _avaExportOptionContent = new LvOeNormOptions();
                    ((LvOeNormOptions)_avaExportOptionContent).A2063SchemaChanged += OnA2063SchemaChanged;
                    _avaExportOptionContent.ReportAvaError += OnReportAvaError;
                    break;
                case DataExchangeFileFormat.Excel:
                case DataExchangeFileFormat.BozenExcel:
                    _avaExportOptionContent = new LvExcelOptions();
                    break;
                case DataExchangeFileFormat.GaebXml:
                case DataExchangeFileFormat.Gaeb2000:
                case DataExchangeFileFormat.Gaeb90:
                    _avaExportOptionContent = new LvGaebOptions();
                    break;
                default:
                    // Formats without options leave no content and return before layout.
                    // HeightPixel is not touched here; RefreshHeightPixel reports 0 for this case.
                    _avaExportOptionContent = null;
                    return;
            }

            if (!Controls.Contains(_avaExportOptionContent))
                Controls.Add(_avaExportOptionContent);

            // The content computes its HeightPixel in its layout step during SetForm, so the
            // height is read only afterwards.
            _avaExportOptionContent.SetForm(dc, ep);
            HeightPixel = _avaExportOptionContent.HeightPixel;
            _avaExportOptionContent.Dock = DockStyle.Fill;
        }

        private void OnA2063SchemaChanged(object sender, EventArgs e)
        {
            // The content control is passed on as sender, unlike OnReportAvaError, which re-raises
            // with this control as sender.
            A2063SchemaChanged?.Invoke(sender, e);
        }

        private void OnReportAvaError(object sender, EventArgsTyped<AvaError> e)
        {
            ReportAvaError?.Invoke(this, e);
        }

        /// <summary>
        /// Stores the GUI content to AVA
        /// </summary>
        public void SaveForm()
        {
            _avaExportOptionContent?.SaveForm();
        }
        /// <summary>
        /// Refreshes the HeightPixel of the control (for example for the ProjectInfo, allows different heights for different file formats
        /// </summary>
        public void RefreshHeightPixel()
        {
            HeightPixel = _avaExportOptionContent?.HeightPixel ?? 0;
        }

        /// <summary>
        /// Resets the Layout for different values of AvaExportLv (for example for the options form, that has one instance of layout)
        /// </summary>
        public void ResetForm()
        {
            // The content saves its current state and lays itself out again, so the height must be
            // read again.
            _avaExportOptionContent?.ResetForm();
            HeightPixel = _avaExportOptionContent?.HeightPixel ?? 0;
        }
    }
}
