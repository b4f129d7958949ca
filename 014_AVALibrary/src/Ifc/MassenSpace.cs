/*
 * Builds the input panel for a space element, with the IFC reference control at the top. Below it,
 * each space property gets one row with a label and a quantity text box, tied to the matching
 * property of a SpaceUnitedIfcContent.
 */
using LanbeVio.DataTypes.Ifc.Space;
using LanbeVio.UiControls;

namespace AVALibrary.Ifc;

/// <summary>
/// Panel for one space (room) element: the IFC link and, for each space quantity, its label and
/// input field, laid out in code; the base class fills and reads them.
/// </summary>
public class MassenSpace : MassenControl
{
    private readonly MassenReferenceControl _massenReferenceControl = new() { Dock = DockStyle.Top };

    public MassenSpace()
    {
        Category = LanbeVio.DataTypes.Elements.ElementCategory.Space;

        var content = new SpaceUnitedIfcContent();
        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        UiInfoCollection = new MassenControlUiInfoCollection();
        // The base quantities are copied into a new list and three more definitions are appended,
        // so their rows come after the base ones.
        var definitions = new List<LanbeVio.Logics.Ifc.Import.PropertyDefinition>(AvaElementPropertySpaceConst.SpaceBaseQuantities)
        {
            AvaElementPropertySpaceConst.GrossPlannedArena,
            AvaElementPropertySpaceConst.NetPlannedArea,
            AvaElementPropertySpaceConst.Count
        };
        foreach (var definition in definitions)
        {
            var label = new Label { Text = definition.DisplayText, AutoSize = true, Anchor = AnchorStyles.Left };
            var textBox = new SydanixMengenTextBox { Dock = DockStyle.Fill };
            // A label followed by a text box fills one row of the two-column table for each
            // definition.
            table.Controls.Add(label);
            table.Controls.Add(textBox);
            // Each definition's Name must be a key of the content's Properties for this lookup to
            // find its property.
            UiInfoCollection.Add(new MassenControlUiInfo(content.Properties[definition.Name], label, textBox));
        }
        // The Fill table is added before the top-docked reference control, so the reference takes
        // the top strip and the table the rest.
        Controls.Add(table);
        Controls.Add(_massenReferenceControl);
    }

    public override void InitControl(LanbeVio.DataControl dc, LanbeVio.DataTypes.Elements.Element currentElement, LanbeVio.DataTypes.Error.AvaError ae)
    {
        // Passes this panel's own reference control to the base overload.
        InitControl(dc, currentElement, _massenReferenceControl, ae);
    }
}
