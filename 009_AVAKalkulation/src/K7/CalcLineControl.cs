using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.Config;
using LanbeVio.DataTypes.Kalkulation;
using System.ComponentModel;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// Base control for K7 Calculation (Calculation 7).
    /// </summary>
    public class CalcLineControl : UserControl
    {
        /// <summary>
        /// Shows the Control with all Data.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="calc"></param>
        /// <param name="lineNumber"></param>
        public virtual void InitControl(DataControl dc, CalcLineCol calc, int lineNumber)
        {
            // The lineNumber parameter is not stored here. Subclasses take the line position from
            // the CalcLine passed to SetForm instead.
            Dc = dc;
            // Config is read from dc, so dc must not be null. InitControl must run before anything
            // that uses Dc, Config or Calc.
            Config = dc.ConfigPrg;
            Calc = calc;
        }

        /// <summary>
        /// Show a specific CalcLine
        /// </summary>
        /// <param name="calc"></param>
        public virtual void SetForm(CalcLine calc)
        {
        }

        /// <summary>
        /// Saves the form data
        /// </summary>
        /// <param name="ae">Error Report</param>
        public virtual CalcLine? SaveForm(AvaError ae)
        {
            // The base returns null, meaning "no line". Callers must handle null unless a subclass
            // overrides this.
            return null;
        }

        /// <summary>
        /// Checks if content is valid
        /// </summary>
        /// <param name="silent">true - Only return, no Message to user</param>
        public virtual bool ValidateContent(bool silent)
        {
            // The base always reports invalid content, so a subclass that does not override this
            // can never pass validation.
            return false;
        }

        /// <summary>
        /// Focuses the first input element on the current control.
        /// 
        /// Useful to skip the tabpage header on tab switch.
        /// </summary>
        public virtual void FocusInput()
        {
        }

        #region Members
        /// <summary>
        /// Datencontainer
        /// </summary>
        protected DataControl Dc;

        /// <summary>
        /// AVA Konfiguration
        /// </summary>
        protected ProgramConfig Config;

        /// <summary>
        /// General Calculation
        /// </summary>
        protected CalcLineCol Calc;

        /// <summary>
        /// True while the form does inital loading
        /// </summary>
        public bool FormIsLoading = false;
        #endregion Members

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Base cleanup runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
     }
}
