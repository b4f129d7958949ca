/*
 * Edits the left and right text indent of a DruckParams. For each side, a pair of radio buttons
 * picks either alignment or a manual indent in centimetres, and that side's text box is enabled
 * only while its manual button is checked. SetControl fills the buttons and boxes from the
 * parameters, and SaveControl writes them back.
 */
using System;
using System.ComponentModel;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabFormat.Components;

public partial class EinzugControl : AvaUserControl
{
    [Category("Appearance")]
    [Description("Caption text for the left alignment radio button")]
    [DefaultValue("an Stichwort ausrichten")]
    public string CaptionEinzugLinksAusrichten
    {
        get => radioButtonEinzugLinksAusrichten.Text;
        set => radioButtonEinzugLinksAusrichten.Text = value;
    }

    [Category("Appearance")]
    [Description("Caption text for the right alignment radio button")]
    [DefaultValue("an Preis ausrichten")]
    public string CaptionEinzugRechtsAusrichten
    {
        get => radioButtonEinzugRechtsAusrichten.Text;
        set => radioButtonEinzugRechtsAusrichten.Text = value;
    }

    public EinzugControl()
    {
        InitializeComponent();
        HookupRadioButtonPairs();
    }

    /// <summary>
    /// AutoCheck is off in the designer, so a click never changes a button's state by itself. Each
    /// handler checks the clicked button, unchecks its partner and refreshes the text boxes.
    /// Clicking a button that is already checked does nothing.
    /// </summary>
    private void HookupRadioButtonPairs()
    {
        radioButtonEinzugLinksAusrichten.Click += (_, _) => {
            if (!radioButtonEinzugLinksAusrichten.Checked)
            {
                radioButtonEinzugLinksAusrichten.Checked = true;
                radioButtonEinzugLinksManuel.Checked = false;
                UpdateTextBoxEnabledState();
            }
        };
        radioButtonEinzugLinksManuel.Click += (_, _) => {
            if (!radioButtonEinzugLinksManuel.Checked)
            {
                radioButtonEinzugLinksManuel.Checked = true;
                radioButtonEinzugLinksAusrichten.Checked = false;
                UpdateTextBoxEnabledState();
            }
        };
        radioButtonEinzugRechtsAusrichten.Click += (_, _) => {
            if (!radioButtonEinzugRechtsAusrichten.Checked)
            {
                radioButtonEinzugRechtsAusrichten.Checked = true;
                radioButtonEinzugRechtsManuel.Checked = false;
                UpdateTextBoxEnabledState();
            }
        };
        radioButtonEinzugRechtsManuel.Click += (_, _) => {
            if (!radioButtonEinzugRechtsManuel.Checked)
            {
                radioButtonEinzugRechtsManuel.Checked = true;
                radioButtonEinzugRechtsAusrichten.Checked = false;
                UpdateTextBoxEnabledState();
            }
        };
    }

    /// <summary>
    /// Called after every change to a pair, so each text box stays in step with its manual button.
    /// </summary>
    private void UpdateTextBoxEnabledState()
    {
        textBoxEinzugLinks.Enabled = radioButtonEinzugLinksManuel.Checked;
        textBoxEinzugRechts.Enabled = radioButtonEinzugRechtsManuel.Checked;
    }

    /// <summary>
    /// The flag checks exactly one button of each pair. For example, CustomIndentLeft true checks
    /// the left manual button and, through UpdateTextBoxEnabledState, enables the left box.
    /// </summary>
    public void SetControl(DruckParams dp)
    {
        radioButtonEinzugLinksAusrichten.Checked = ! dp.CustomIndentLeft;
        radioButtonEinzugLinksManuel.Checked = dp.CustomIndentLeft;
        textBoxEinzugLinks.DecimalValue = dp.IndentLeftCm;
        radioButtonEinzugRechtsAusrichten.Checked = ! dp.CustomIndentRight;
        radioButtonEinzugRechtsManuel.Checked = dp.CustomIndentRight;
        textBoxEinzugRechts.DecimalValue = dp.IndentRightCm;
        UpdateTextBoxEnabledState();
    }

    public void SaveControl(DruckParams dp)
    {
        // The flag is read from the align button, so it is true whenever that button is unchecked.
        dp.CustomIndentLeft = ! radioButtonEinzugLinksAusrichten.Checked;
        // A negative entry is stored as its magnitude, so -1.5 becomes 1.5.
        dp.IndentLeftCm = Math.Abs(textBoxEinzugLinks.DecimalValue);
        dp.CustomIndentRight = ! radioButtonEinzugRechtsAusrichten.Checked;
        dp.IndentRightCm = Math.Abs(textBoxEinzugRechts.DecimalValue);
    }
}
