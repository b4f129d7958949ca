/*
 * Binds a DruckParamsPositionLvProtokoll to the format tab. SetForm loads the capitalised-keyword
 * flag, six font entries and four gap formats into the child controls, and SaveForm writes the
 * checkbox state back. ReInit reloads the form using the DataControl stored by the last SetForm,
 * so SetForm must run first.
 */
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabFormat;

public partial class TabFormatProtokolle : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Null until SetForm has run; ReInit passes it on again instead of taking a new DataControl.
    /// </summary>
    LanbeVio.DataControl? _dc;
    DruckParamsPositionLvProtokoll _dp;

    public bool FormIsLoading { get; set; }

    public TabFormatProtokolle()
    {
        InitializeComponent();
        CaptureDesignerLayoutBaseline();
    }

    public void SetForm(LanbeVio.DataControl dc, DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        _dc = dc;
        // Null or any other parameter type is reported through ae, and the method returns before
        // any control is touched and before FormIsLoading is raised.
        _dp = dp as DruckParamsPositionLvProtokoll;
        if (_dp == null)
        {
            ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        // Stays true for the whole load and is cleared only after both child controls have been
        // set up.
        FormIsLoading = true;

        FontDialog = new AvaFontDialog(dc);

        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;

        // Each child control receives its entries first, and only then the DataControl and the UI
        // settings.
        InitFonts();
        fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);

        InitLuecken();
        _lueckenFormatControl.SetControl(_dc, _dc.ConfigPrg.UiP);

        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvProtokoll;
        if (_dp == null)
        {
            ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        // Only the checkbox is copied back here; this method reads no font or gap settings from
        // the child controls.
        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
    }

    void InitFonts()
    {
        // Ids run from 1 to 6 in list order, and each pairs one font property of _dp with a Name.
        fontControl.InitFonts(
        [
            new FontControl.PrintFormatObjectUi(1, _dp.FStandard) { Name = "Standard" },
            new FontControl.PrintFormatObjectUi(2, _dp.FPositionsnummer) { Name = "Positionsnummer" },
            new FontControl.PrintFormatObjectUi(3, _dp.FStichwort) { Name = "Stichwort" },
            new FontControl.PrintFormatObjectUi(4, _dp.FTitel) { Name = "Titel" },
            new FontControl.PrintFormatObjectUi(5, _dp.FLueckentext) { Name = "Lückentext" },
            new FontControl.PrintFormatObjectUi(6, _dp.FMengeEinheit) { Name = "Menge / Einheit" }
        ]);
    }

    private void InitLuecken()
    {
        _lueckenFormatControl.InitFormats(
        [
            new LueckenFormatControl.LueckenFormatObjectUi(1, _dp.LueckenAB),
            new LueckenFormatControl.LueckenFormatObjectUi(2, _dp.LueckenAL),
            new LueckenFormatControl.LueckenFormatObjectUi(3, _dp.LueckenBL),
            new LueckenFormatControl.LueckenFormatObjectUi(4, _dp.LueckenBO)
        ]);

    }

    public void ReInit(DruckParamsPositionLvProtokoll dp, LanbeVio.DataTypes.Error.AvaError ae)
    {
        // Needs an earlier SetForm, because _dc comes from that call and SetForm dereferences it
        // when setting up the child controls.
        _dp = dp;
        SetForm(_dc, _dp, ae);
    }

    /// <summary>
    /// This only changes visibility; the gap formats loaded by SetForm stay in the control while it
    /// is hidden.
    /// </summary>
    public void ShowLuecken()
    {
        groupBoxLuecken.Visible = true;
    }

    public void HideLuecken()
    {
        groupBoxLuecken.Visible = false;
    }
}
