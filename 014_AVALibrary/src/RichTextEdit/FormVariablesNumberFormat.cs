/*
 * Shows the quantity and price number formats from the program configuration in two separator
 * controls when the form loads; only the Okay button writes them back and refreshes the globals.
 */
using LanbeVio;

namespace AVALibrary.RichTextEdit;

public partial class FormVariablesNumberFormat : LanbeVio.UiControls.AvaForm
{
    public FormVariablesNumberFormat(DataControl dc) : base(dc)
    {
        InitializeComponent();
    }

    private void FormVariablesNumberFormat_Load(object sender, EventArgs e)
    {
        SetForm();
    }

    private void SetForm()
    {
        numberSeparatorControlMengen.SetControl(Dc.ConfigPrg.UiP.NfpMengen);
        numberSeparatorControlPreise.SetControl(Dc.ConfigPrg.UiP.NfpPreise);
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Saves into the same config objects SetForm read, so that InitGlobals afterwards rebuilds
        // globals from the edited formats.
        numberSeparatorControlMengen.SaveControl(Dc.ConfigPrg.UiP.NfpMengen);
        numberSeparatorControlPreise.SaveControl(Dc.ConfigPrg.UiP.NfpPreise);
        Globals.InitGlobals(Dc.ConfigPrg);
        Close();
    }
}
