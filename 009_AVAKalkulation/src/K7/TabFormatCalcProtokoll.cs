/*
 * A print-options tab that copies one set of print parameters into its controls and writes the
 * user's choices back. SetForm loads four fonts into the font control and sets the protected
 * page-break checkbox and the number-separator control, raising FormIsLoading while it runs.
 * SaveForm writes only the page-break mode and the separator settings back into the parameters.
 * ReInit loads new parameters through SetForm, reusing the data control that an earlier SetForm
 * stored.
 */
using System.Windows.Forms;

using static LanbeVio.Config.Datatypes.PrintEnums;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;

using AVALibrary.PrintUi.TabFormat.Components;
using static AVALibrary.PrintUi.TabFormat.Components.FontControl;



namespace AVAKalkulation.K7
{
    public partial class TabFormatCalcProtokoll : AvaUserControl, AVALibrary.PrintUi.IPrintOptionsInterface
    {

        private LanbeVio.DataControl _dc;
        private DruckParamsKalkulationK7 _dp;


        /// <summary>
        /// True only while SetForm is filling the controls; if a call inside it throws, the flag
        /// stays true.
        /// </summary>
        public bool FormIsLoading { get; set; }



        public TabFormatCalcProtokoll()
            : base()
        {
            InitializeComponent();
            FormIsLoading = false;

        }



        public void SetForm(LanbeVio.DataControl dc, DruckParams dp, AvaError ae)
        {
            this._dc = dc;


            // The as-cast yields null for any other DruckParams type, so the method returns before
            // changing any control or the loading flag.
            this._dp = dp as DruckParamsKalkulationK7;
            if (this._dp == null)
                return;

            FormIsLoading = true;

            FontDialog = new AvaFontDialog(dc);


            // Init controller for fonts
            PrintFormObjectUiCollection fontCol = new PrintFormObjectUiCollection();
            fontCol.Add(new PrintFormatObjectUi(1, this._dp.FTitle, FontType.Normal));
            fontCol.Add(new PrintFormatObjectUi(2, this._dp.FStandard, FontType.Normal));
            fontCol.Add(new PrintFormatObjectUi(3, this._dp.FStandardSmall, FontType.Normal));
            fontCol.Add(new PrintFormatObjectUi(4, this._dp.FContent, FontType.Normal));
            fontControl.InitFonts(fontCol);


            fontControl.SetControl(dc, this._dc.ConfigPrg.UiP);


            // Set page break mode
            checkBoxGeschuetzterSeitenumbruch.Checked = _dp.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;



            // Init Controller for separator chars
            numberSeparatorControl.SetControl(this._dp, null);


            FormIsLoading = false;
        }




        /// <summary>
        /// Any page-break mode other than None loads as checked but is saved back as WholePosition,
        /// so a checked box always stores WholePosition.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            this._dp = dp as DruckParamsKalkulationK7;
            if (this._dp == null)
                return;


            // Set page break mode
            this._dp.PrintFormatUmbruch = this.checkBoxGeschuetzterSeitenumbruch.Checked ?
                PrintFormatGeschuetzterUmbruch.WholePosition :
                PrintFormatGeschuetzterUmbruch.None;


            // Get allow group separator
            this.numberSeparatorControl.SaveControl(this._dp);
        }




        /// <summary>
        /// Needs an earlier SetForm call, because _dc comes only from there and SetForm reads
        /// dc.ConfigPrg.
        /// </summary>
        public void ReInit(DruckParamsKalkulationK7 dp, AvaError ae)
        {
            this._dp = dp;

            SetForm(this._dc, this._dp, ae);
        }


    }
}
