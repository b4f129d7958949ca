/*
 * Binds a DruckParamsPositionPunkteBewertung to the format tab. SetForm loads the
 * capitalised-keyword flag and five font entries into the font control, and SaveForm writes only
 * the checkbox back. ReInit reloads the form with the DataControl kept from the last SetForm.
 */
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabFormat;

public partial class TabFormatPunktebewertung : AvaUserControl, IPrintOptionsInterface
{
    LanbeVio.DataControl? _dc;
    DruckParamsPositionPunkteBewertung _dp;

    public bool FormIsLoading { get; set; }

    public TabFormatPunktebewertung()
    {
        InitializeComponent();
    }

    public void SetForm(LanbeVio.DataControl dc, DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        _dc = dc;

        _dp = dp as DruckParamsPositionPunkteBewertung;
        // Null or any other parameter type is reported through ae, and the method returns before
        // FormIsLoading is raised or any control is touched.
        if (_dp == null)
        {
            ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        FormIsLoading = true;

        FontDialog = new AvaFontDialog(dc);

        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;

        // Ids 1 to 5 follow list order; only the Langtext entry passes an explicit
        // FontType.Normal.
        fontControl.InitFonts(
        [
            new FontControl.PrintFormatObjectUi(1, _dp.FStandard) { Name = "Standard" }, 
            new FontControl.PrintFormatObjectUi(2, _dp.FStichwort) { Name = "Stichwort" },
            new FontControl.PrintFormatObjectUi(3, _dp.FLangtext, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Langtext" },
            new FontControl.PrintFormatObjectUi(4, _dp.FBewertung) { Name = "Bewertung" },
            new FontControl.PrintFormatObjectUi(5, _dp.FKommentar) { Name = "Kommentar" }
        ]);

        fontControl.SetControl(dc, dc.ConfigPrg.UiP);
        
        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        _dp = dp as DruckParamsPositionPunkteBewertung;
        if (_dp == null)
        {
            ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        // The font entries are not read back here; only the checkbox state is stored.
        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
    }
    
    /// <summary>
    /// Needs an earlier SetForm, because _dc comes from that call and is dereferenced when the font
    /// control is set up.
    /// </summary>
    public void ReInit(DruckParamsPositionPunkteBewertung dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        _dp = dp;
        SetForm(_dc, _dp, ae);
    }
}
