using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.General;
using AVAUI.Properties;

namespace AVAUI.ImportExport;

/// <summary>
/// Shown after an LV import when imported positions name a text book that is not local: lists
/// them with their book, so the user sees which texts come from outside the program's books.
/// A double click opens the position's long text.
/// </summary>
public class FormLvImportUnknownOrigin : AvaForm
{
    private readonly ListView _list = new() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
    private FormLangtextView _formLangtext;

    public FormLvImportUnknownOrigin(DataControl dc, LvProjectData project, PositionstextCollection positions, ref FormLangtextView formLangtext)
        : base(dc)
    {
        _formLangtext = formLangtext;
        Text = "LV-Import - Positionen aus fremden Leistungsbüchern";
        Size = new System.Drawing.Size(650, 400);
        StartPosition = FormStartPosition.CenterParent;
        _list.Columns.Add("Position", 120);
        _list.Columns.Add("Leistungsbuch", 150);
        _list.Columns.Add("Kurztext", 350);
        foreach (var pt in positions.Where(pt => pt.Leistungsbuch != null && !pt.Leistungsbuch.IsLocalLb()))
            _list.Items.Add(new ListViewItem(new[] { pt.PrintPosNumber(), pt.Leistungsbuch.Nummer, pt.GetKurztext() }) { Tag = pt });
        _list.DoubleClick += (_, _) =>
        {
            if (_list.SelectedItems.Count == 0)
                return;
            var pt = (Positionstext)_list.SelectedItems[0].Tag;
            ExternalFormCalls.CallLangtextForm(Dc, this, ref _formLangtext, pt, 0, ContentOrigin.Position, false);
            ExternalFormCalls.CallLangtextForm(Dc, this, ref _formLangtext, pt, 0, ContentOrigin.Position, true);
        };
        var buttonOk = new AvaButton { Text = Resources.Okay, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Controls.Add(_list);
        Controls.Add(buttonOk);
        AcceptButton = buttonOk;
        formLangtext = _formLangtext;
    }
}
