/*
 * Hosts one ReOeNormOptions export-options control, docked to fill this control, and passes its
 * schema-change and error events on to the outside. SetForm has to run first, because IsAvailable,
 * SaveForm and ResetForm all use the hosted control. Every SetForm call removes the previous
 * control and builds a new one. HeightPixel is copied from the hosted control after SetForm or
 * ResetForm.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi.Options;
using System;
using System.Windows.Forms;

namespace AVAAbrechnung.ImportExport
{
    public class AvaExportOptionsAbre : AvaUserControl
    {
        private AvaExportOptionsControl _avaExportOptionContent;

        /// <summary>
        /// Hides the base event. It is raised with this control as the sender, whereas
        /// A2063SchemaChanged keeps the inner control's sender.
        /// </summary>
        public new event EventHandler<EventArgsTyped<AvaError>> ReportAvaError;

        public event EventHandler A2063SchemaChanged;

        public int HeightPixel { get; private set; }
        public bool IsAvailable => _avaExportOptionContent.IsAvailable;
      
        public void SetForm(DataControl dc, ExportParams ep)
        {
            if (Controls.Contains(_avaExportOptionContent))
            {
                Controls.Remove(_avaExportOptionContent);
            }

            _avaExportOptionContent = new ReOeNormOptions();
            ((ReOeNormOptions)_avaExportOptionContent).A2063SchemaChanged += OnA2063SchemaChanged;
            _avaExportOptionContent.ReportAvaError += OnReportAvaError;

            if (!Controls.Contains(_avaExportOptionContent))
            {
                Controls.Add(_avaExportOptionContent);
            }

            _avaExportOptionContent.SetForm(dc, ep);

            // Read only after the inner SetForm has run, so the height matches the filled form.
            HeightPixel = _avaExportOptionContent.HeightPixel;
            _avaExportOptionContent.Dock = DockStyle.Fill;
        }

        private void OnA2063SchemaChanged(object sender, EventArgs e)
        {
            this.A2063SchemaChanged?.Invoke(sender, e);
        }

        private void OnReportAvaError(object sender, EventArgsTyped<AvaError> e)
        {
            this.ReportAvaError?.Invoke(this, e);
        }

        public void SaveForm()
        {
            _avaExportOptionContent.SaveForm();
        }

        public void ResetForm()
        {
            _avaExportOptionContent.ResetForm();
            // Read again because resetting can change the inner control's height.
            HeightPixel = _avaExportOptionContent.HeightPixel;
        }
    }
}
