/*
 * Binds a Bauzeitplan print-parameter object to a format tab. SetForm fills the controls from the
 * parameters: six font entries, the Stichwort capitalization flag and four diagram colors.
 * SaveForm writes the flag and the colors back. Both methods accept the base DruckParams type; if
 * it is not a DruckParamsBauzeitplan, they report an information error through AvaError and stop.
 * ReInit reuses the DataControl stored by an earlier SetForm, so SetForm must run first.
 */
#region using

using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using static AVALibrary.PrintUi.TabFormat.Components.FontControl;
using DevExpress.XtraEditors;
#endregion

namespace AVALibrary.PrintUi.TabFormat
{
    public partial class TabFormatBauzeit : AvaUserControl, IPrintOptionsInterface
    {
        public TabFormatBauzeit()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        private DataControl _dc;
        private DruckParamsBauzeitplan _dp;

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dc = dc;
            // A different subtype yields null here. _dc has already been replaced at this point,
            // even when the method returns early.
            _dp = dp as DruckParamsBauzeitplan;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Information, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            // FormIsLoading stays true only while the controls below are filled. The early return
            // above leaves it unchanged.
            FormIsLoading = true;

            SetSettingSpecificTexts(dc.CurrentModule);

            FontDialog = new AvaFontDialog(dc);
            // Each entry wraps one font field of _dp under a numeric id from 1 to 6 and a display
            // name.
            fontControl1.InitFonts(new PrintFormObjectUiCollection()
            {
                new PrintFormatObjectUi(1, _dp.FStandard, FontType.Normal) { Name = "Standard" },
                new PrintFormatObjectUi(2, _dp.FTitle, FontType.Normal) { Name = "Titel" },
                new PrintFormatObjectUi(3, _dp.FStichwort, FontType.Normal) { Name = "Stichwort" },
                new PrintFormatObjectUi(4, _dp.FDate, FontType.Normal) { Name = "Datum" },
                new PrintFormatObjectUi(5, _dp.FPositionsnummer, FontType.Normal) { Name = "Positionsnummer" },
                new PrintFormatObjectUi(6, _dp.FBars, FontType.Normal) { Name = "Balken" },

            });
            fontControl1.SetControl(dc, dc.ConfigPrg.UiP);

            checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;

            colorPickEditL1.Color = _dp.ColorL1;
            colorPickEditL2.Color = _dp.ColorL2;
            colorPickEditL3.Color = _dp.ColorL3;
            colorPickEditL4.Color = _dp.ColorL4;

            FormIsLoading = false;
        }

        public void ReInit(DruckParamsBauzeitplan dp, AvaError ae)
        {
            _dp = dp;
            SetForm(_dc, _dp, ae);
        }

        private void SetSettingSpecificTexts(ProgramModule pm)
        {
            // Only the SiGe module gets the SiGe plural names; every other module gets the
            // Hg/Og/Lg/Ulg names, in label order L1 to L4.
            if (pm == ProgramModule.PrintFormatBauzeitplanWithSiGe)
            { // For SiGe
                labelColorL1.Text = VersionSpecific.SiGeBauteilPlural;
                labelColorL2.Text = VersionSpecific.SiGeLeistungPlural;
                labelColorL3.Text = VersionSpecific.SiGeGefahrPlural;
                labelColorL4.Text = VersionSpecific.SiGeMassnahmePlural;
            }
            else
            {
                labelColorL1.Text = VersionSpecific.HgPlural;
                labelColorL2.Text = VersionSpecific.OgPlural;
                labelColorL3.Text = VersionSpecific.LgPlural;
                labelColorL4.Text = VersionSpecific.UlgPlural;
            }
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // This replaces the stored _dp, so a later ReInit or SaveForm starts from this object.
            _dp = dp as DruckParamsBauzeitplan;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Information, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }
            // Only the flag and the four colors are copied back here; this method does not touch
            // the font fields.
            _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;

            // diagram colors
            _dp.ColorL1 = colorPickEditL1.Color;
            _dp.ColorL2 = colorPickEditL2.Color;
            _dp.ColorL3 = colorPickEditL3.Color;
            _dp.ColorL4 = colorPickEditL4.Color;
        }
    }
}
