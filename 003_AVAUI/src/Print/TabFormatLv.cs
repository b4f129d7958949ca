/*
 * The print-options tab binds its controls to a DruckParamsPositionLv. SetForm copies values into
 * the controls and builds the font list; SaveForm copies the controls back. Both reject any other
 * DruckParams type with a fatal error and leave the other side unchanged. FormIsLoading is true
 * while SetForm fills the controls, so listeners can tell loading from user edits. ReInit reuses
 * the DataControl kept by the last SetForm, so SetForm must have run before it. Subclasses extend
 * the font list by overriding GetFonts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;
using static AVALibrary.PrintUi.TabFormat.Components.FontControl;

namespace AVAUI.Print;

/// <summary>
/// Format tab of the LV print (tender and offer LV): keyword case, underlined essential
/// positions, additional-position marker, start page, indents and the fonts of the position
/// lines; the page-break button opens the page-break dialog through ButtonSeitenumbruchClicked.
/// The cost-estimate print uses it with the price font added.
/// </summary>
public class TabFormatLv : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// This field is null until the first SetForm, and ReInit depends on it.
    /// </summary>
    private DataControl? _dc;
    /// <summary>
    /// It is replaced on every SetForm and SaveForm, and it becomes null when the parameters given
    /// are of another type.
    /// </summary>
    private DruckParamsPositionLv? _dp;
    private readonly CheckBox checkBoxStichwortGrossbuchstaben = new() { Text = "Stichwort in Großbuchstaben", AutoSize = true };
    private readonly CheckBox checkBoxUnderlineWesentliche = new() { Text = "Wesentliche Positionen unterstreichen", AutoSize = true };
    private readonly TextBox textBoxZusatzpositionkennzeichen = new() { Width = 40 };
    /// <summary>
    /// The minimum of 1 matches the clamp in SetForm, because NumericUpDown rejects a Value outside
    /// Minimum..Maximum.
    /// </summary>
    private readonly NumericUpDown numericStartseite = new() { Minimum = 1, Maximum = 99999, Width = 70 };
    private readonly EinzugControl einzugControl = new() { Dock = DockStyle.Top };
    private readonly FontControl fontControl = new() { Dock = DockStyle.Fill };
    private readonly AvaButton buttonSeitenumbruch = new() { Text = "Seitenumbrüche ...", AutoSize = true };

    public bool FormIsLoading { get; set; }

    /// <summary>
    /// The tab only reports the click, with itself as sender, and the handler opens the page-break
    /// dialog.
    /// </summary>
    public event EventHandler? ButtonSeitenumbruchClicked;

    public TabFormatLv()
    {
        var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.LeftToRight, WrapContents = true };
        top.Controls.Add(checkBoxStichwortGrossbuchstaben);
        top.Controls.Add(checkBoxUnderlineWesentliche);
        top.Controls.Add(new Label { Text = "Zusatzpositionskennzeichen", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
        top.Controls.Add(textBoxZusatzpositionkennzeichen);
        top.Controls.Add(new Label { Text = "Startseite", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
        top.Controls.Add(numericStartseite);
        top.Controls.Add(buttonSeitenumbruch);
        // Fill is added first because the last-added control is docked first. The top panel and
        // the indents then sit above the fonts, which take the rest.
        Controls.Add(fontControl);
        Controls.Add(einzugControl);
        Controls.Add(top);
        MinimumSize = new System.Drawing.Size(0, 420);
        buttonSeitenumbruch.Click += (_, e) => ButtonSeitenumbruchClicked?.Invoke(this, e);
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        _dc = dc;
        // A wrong parameter type still sets _dc before the error, so ReInit can use it later.
        _dp = dp as DruckParamsPositionLv;
        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Fatal, "Falsche Druckparameter geladen!");
            return;
        }

        // FormIsLoading is set only after the type check, so the rejection path never leaves it
        // true.
        FormIsLoading = true;
        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
        checkBoxUnderlineWesentliche.Checked = _dp.UnderlineWesentliche;
        // An empty or null marker is shown as "Z". SaveForm stores the box text unchanged, so if
        // the user saves without editing, "Z" is written where "" was.
        textBoxZusatzpositionkennzeichen.Text = string.IsNullOrEmpty(_dp.ZusatzpositionsKennzeichen) ? "Z" : _dp.ZusatzpositionsKennzeichen;
        // A start page of 0 or below would be outside the control's range; it is shown and later
        // saved as 1.
        numericStartseite.Value = Math.Max(1, _dp.Startseite);
        einzugControl.SetControl(_dp);
        var fonts = new PrintFormObjectUiCollection();
        // The ids are only counted for fonts that exist, so they stay consecutive. For example, a
        // null FPositionsnummer gives Standard 1, Stichwort 2 and Menge/Einheit 3.
        var id = 1;
        foreach (var (name, pfo) in GetFonts(_dp))
        {
            if (pfo != null)
                fonts.Add(new PrintFormatObjectUi(id++, pfo, PrintFormatObject.FontType.Normal) { Name = name });
        }
        fontControl.InitFonts(fonts);
        // SetControl runs after InitFonts, once the control already holds the fonts it is to show.
        fontControl.SetControl(dc, dc.ConfigPrg.UiP);
        FormIsLoading = false;
    }

    /// <summary>The fonts the tab offers, in their order on the tab.</summary>
    protected virtual IEnumerable<(string Name, PrintFormatObject Font)> GetFonts(DruckParamsPositionLv dp)
    {
        // A null font yielded here is skipped by SetForm and gets no line on the tab.
        yield return ("Standard", dp.FStandard);
        yield return ("Positionsnummer", dp.FPositionsnummer);
        yield return ("Stichwort", dp.FStichwort);
        yield return ("Menge / Einheit", dp.FMengeEinheit);
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // Unlike SetForm, this does not touch _dc.
        _dp = dp as DruckParamsPositionLv;
        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Fatal, "Falsche Druckparameter geladen!");
            return;
        }

        // Fonts are not written back here; only the check boxes, marker, start page and indents
        // are.
        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
        _dp.UnderlineWesentliche = checkBoxUnderlineWesentliche.Checked;
        _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;
        // NumericUpDown has no decimal places by default, so the cast to int drops nothing.
        _dp.Startseite = (int)numericStartseite.Value;
        einzugControl.SaveControl(_dp);
    }

    /// <summary>Fills the tab from other parameters with the DataControl of the last SetForm.</summary>
    public void ReInit(DruckParamsPositionLv dp, AvaError ae) => SetForm(_dc!, dp, ae);
}
