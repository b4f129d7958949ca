using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.UiControls;

namespace AVAUI.Elemente;

/// <summary>
/// The free formulas of an element: each has a code (its M-Code), a caption and the calculation
/// that gives its quantity from the element's other codes. OK writes the list into the element and
/// raises <see cref="ListUpdated"/>.
/// </summary>
[DesignerCategory("")]
public class FormulaManager : FormAvaItemListManager<ElementFormula>
{
    private readonly Element _element;

    public event EventHandler ListUpdated;

    public FormulaManager(DataControl dc, Element element, string selectedItem) : base(dc, "")
    {
        _element = element;
        var data = new FormGenericListManagerData<ElementFormula>(element.CustomFormulas ?? new ElementFormulaCollection(),
            "Freie Formeln", "Code", "Bezeichnung")
        {
            SelectMode = !string.IsNullOrEmpty(selectedItem),
            AskCreateNewWhenFilled = false,
            InitialSelectedItem = selectedItem,
            PropertyControl = new FormulaDetails(),
            ShowPropertyInButtonCol = true
        };
        TableLayoutPanel.ColumnStyles[2].Width = data.PropertyControl.Width;
        InitData(data);
    }

    protected override void CommitData()
    {
        base.CommitData();
        _element.CustomFormulas = (ElementFormulaCollection)CurrentItems.ItemCopy();
        ListUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The calculation of the formula shown in the list.</summary>
    private class FormulaDetails : SelectorDetailsControl<ElementFormula>
    {
        private readonly TextBox _textBoxRechenansatz = new() { Dock = DockStyle.Top };

        public FormulaDetails()
        {
            Controls.Add(_textBoxRechenansatz);
            Controls.Add(new Label { Text = "Rechenansatz", Dock = DockStyle.Top, AutoSize = true });
            Width = 220;
        }

        public override void SetForm(ElementFormula item, bool enableForEditing)
        {
            base.SetForm(item, enableForEditing);
            _textBoxRechenansatz.Text = item?.Rechenansatz ?? "";
        }

        public override void SaveForm(ElementFormula item)
        {
            if (item != null)
                item.Rechenansatz = _textBoxRechenansatz.Text;
        }
    }
}
