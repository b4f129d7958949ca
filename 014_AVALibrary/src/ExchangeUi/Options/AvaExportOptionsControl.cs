using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using System.Linq;

namespace AVALibrary.ExchangeUi.Options
{
    /// <summary>
    /// Base class for the display of the export options for all file formats
    /// </summary>
    public class AvaExportOptionsControl : LanbeVio.UiControls.AvaUserControl
    {
        //HeightPixel
        /// <summary>
        /// Height of the options without value for color of frame
        /// </summary>
        public int HeightPixel;

        //Var
        private ExportParams _ep;

        /// <summary>
        /// Context for the Export Dialog
        /// </summary>
        protected DataControl Dc;

        /// <summary>
        /// Internal error
        /// </summary>
        public event EventHandler<EventArgsTyped<AvaError>> ReportAvaError;

        /// <summary>
        /// Sets the Form
        /// </summary>
        /// <param name="dc">AvaDataControl</param>
        /// <param name="ep">Export Parameters</param>
        public virtual void SetForm(DataControl dc, ExportParams ep)
        {
            // Kept so ResetForm can call SetForm again with the same parameters.
            _ep = ep;
            Dc = dc;
            SetFormLayout();
            SetSettingSpecificStrings();
        }

        protected override void ApplyCustomDpiLayout()
        {
            // DPI changes can arrive before SetForm. Layout is skipped until Dc is set, because
            // subclass layouts need the parameters that SetForm supplies.
            if (Dc != null)
            {
                SetFormLayout();
            }
        }

        /// <summary>
        /// Prepares an AvaError and calls the ReportAvaError event of this Dialog 
        /// </summary>
        /// <param name="ae">AvaError</param>
        protected void CallReportAvaError(AvaError ae)
        {
            ReportAvaError?.Invoke(this, new EventArgsTyped<AvaError>(ae));
        }

        /// <summary>
        /// Sets the Settingspecific Strings (eg. BgLG -> LG)
        /// </summary>
        protected virtual void SetSettingSpecificStrings()
        {
        }

        /// <summary>
        /// Saves the Content into AvaData and resets ExportParams
        /// </summary>
        public virtual void SaveForm()
        {

        }

        /// <summary>
        /// Sets the Form Layout for different values of AvaExportLv (for example for the options form, that has one instance of layout)
        /// </summary>
        protected virtual void SetFormLayout()
        {

        }
        /// <summary>
        /// Sums only absolute rows with a positive height, so percent rows and rows collapsed to 0
        /// do not count. For LvExcelOptions this is 7 + 7×26 = 189; with the structure row hidden
        /// it is 163.
        /// </summary>
        protected static int GetVisibleLayoutHeight(System.Windows.Forms.TableLayoutPanel panel)
        {
            return panel.RowStyles.Cast<System.Windows.Forms.RowStyle>()
                .Where(style => style.SizeType == System.Windows.Forms.SizeType.Absolute && style.Height > 0)
                .Sum(style => (int)style.Height);
        }
        /// <summary>
        /// Resets the Layout for different values of AvaExportLv (for example for the options form, that has one instance of layout)
        /// </summary>
        public void ResetForm()
        {
            // Saving first writes the user's current choices into the parameters, so SetForm
            // reloads them instead of reverting to the old values.
            SaveForm();
            SetForm(Dc, _ep);
        }

        /// <summary>
        /// Checks if there ar values, that the user should be aware of form
        /// </summary>
        /// <returns></returns>
        public virtual bool HasError()
        {
            return true;
        }

        /// <summary>
        /// Returns true if this control contains information, false if there is no export option for the given format
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return true; }
        }
    }
}
