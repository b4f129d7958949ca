using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;

namespace AVAUI.Spiegel;

/// <summary>
/// Non-modal viewer of a criterion's long text; the criteria manager keeps one instance and
/// refreshes it when another criterion is selected.
/// </summary>
public class FormKriterienLangtext : AvaForm
{
    private readonly DevXEditor _editor = new() { Dock = DockStyle.Fill };

    public FormKriterienLangtext(DataControl dc) : base(dc)
    {
        Size = new System.Drawing.Size(500, 350);
        ShowInTaskbar = false;
        Controls.Add(_editor);
    }

    public void SetKriterium(Kriterium k)
    {
        Text = $"{k.Nummer} {k.Bezeichnung}";
        _editor.Mode = RichEditMode.ReadOnly;
        _editor.SetText(Dc, k.Langtext, ((ParamsUi)Dc.ConfigPrg.UiP).FLangtext, true, new AvaError("Kriterium"),
            new LanbeVio.Logics.Parser.IRefItem("Kriterium"));
    }
}
