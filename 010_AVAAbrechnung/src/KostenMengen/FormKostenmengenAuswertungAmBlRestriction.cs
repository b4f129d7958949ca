/*
 * Dialog that fills a selection grid with an AmBl collection filtered by the constructor's options
 * and returns the user's picks through AmBlCollection. A caller may call SetSelectedAmBl before
 * showing the form, and the Load handler applies that preselection after loading the data. Okay
 * and Cancel set the matching DialogResult and close.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.KostenMengen;

public partial class FormKostenmengenAuswertungAmBlRestriction : AvaForm
{
    private readonly List<string>? _allowedAzs;
    private readonly bool _includeRegie;
    private readonly bool _exclusiveRegie;
    private readonly bool _includeEinzelrechnungen;
    /// <summary>
    /// Holds the preselection until Load; null leaves the grid with no preselection.
    /// </summary>
    private AbreAmBlCollection? _initialAmBlCollection;

    public AbreAmBlCollection AmBlCollection { get => amBlSelectionGridControl.GetSelectedAmBls(true); }

    public FormKostenmengenAuswertungAmBlRestriction(
        DataControl dc,
        List<string>? allowedAzs,
        bool includeRegie,
        bool exclusiveRegie,
        bool includeEinzelrechnungen = false
    )
        : base(dc, null, false)
    {
        _allowedAzs = allowedAzs;
        _includeRegie = includeRegie;
        _exclusiveRegie = exclusiveRegie;
        _includeEinzelrechnungen = includeEinzelrechnungen;
        _initialAmBlCollection = null;
        InitializeComponent();
    }

    private void FormKostenmengenAuswertungAmBlRestriction_Load(
        object sender,
        EventArgs e
    )
    {
        amBlSelectionGridControl.InitControl(Dc, AbreAmBl.Mode.FastCheck);

        AbreAmBlCollection col = Dc.AbreData.GetAmBlCollectionFull(
            _includeEinzelrechnungen,
            _exclusiveRegie,
            _includeRegie,
            new RechnungRestriction { AllowedAz = _allowedAzs }
        );

        amBlSelectionGridControl.SetDataCol(Dc.AbreData, col);
        // The preselection is applied only after SetDataCol has given the grid its rows.
        if (_initialAmBlCollection != null)
        {
            amBlSelectionGridControl.SetSelectedAmBls(_initialAmBlCollection);
        }
    }

    /// <summary>
    /// This only takes effect if called before the form's Load event, because the stored value is
    /// read only there.
    /// </summary>
    public void SetSelectedAmBl(AbreAmBlCollection amBl)
    {
        _initialAmBlCollection = amBl;
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }
}
