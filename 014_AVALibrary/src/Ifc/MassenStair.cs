/*
 * Builds a Windows Forms editor for stair elements: a reference selector above two tabs, one
 * holding the count and the stair quantities and one holding descriptive stair properties with
 * tri-state check boxes. Each label and input is paired with a property of a fresh
 * StairUnitedIfcContent through AddField or AddCheckBox and registered in UiInfoCollection, whose
 * index is updated once all fields exist. InitControl fills the type and status combo boxes in the
 * configured language before handing over to the base class with the reference control.
 * SaveControl only runs the base save when the element has no IFC content.
 */
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Stair;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;
using AVALibrary.Selectors.Ifc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.Ifc;

public class MassenStair : MassenControl
{
    /// <summary>
    /// Placed in the top row of the main layout and passed to the base InitControl as the reference
    /// control.
    /// </summary>
    private readonly MassenReferenceControl _reference = new()
    {
        Name = "massenReferenceControl",
        Margin = Padding.Empty,
        ShowRefreshIfc = true
    };

    /// <summary>
    /// Kept as a field, as is the status box below, because InitControl fills its items after
    /// construction.
    /// </summary>
    private readonly StairTypeComboBox _type = new()
    {
        HideArrowOnReadonly = true,
        MaximumSize = new Size(200, 0),
        Margin = new Padding(3, 2, 3, 2)
    };

    private readonly ComboBoxIfcElementStatus _status = new()
    {
        HideArrowOnReadonly = true,
        MaximumSize = new Size(200, 0),
        Margin = new Padding(3, 2, 3, 2)
    };

    public MassenStair()
    {
        Category = ElementCategory.Stair;
        var resource = new ComponentResourceManager(typeof(MassenStair));
        // Used only as a source of property definitions, looked up by name through its Properties
        // indexer.
        var stair = new StairUnitedIfcContent();

        // initialize UiInfoCollection
        UiInfoCollection = new MassenControlUiInfoCollection();

        // main table layout: reference selector on top and stair details below
        var tableLayoutMain = new TableLayoutPanel
        {
            Name = "tableLayoutPanelMain",
            Dock = DockStyle.Fill,
            ColumnCount = 1,
            RowCount = 2
        };

        tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // The reference selector gets a fixed 30 pixel row and the tabs take all remaining height.
        tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

        tableLayoutMain.Controls.Add(_reference, 0, 0);

        // stair tabs
        var tabControlStair = new TabControl 
        { 
            Name = "stairTabs",
            Dock = DockStyle.Fill
        };

        tableLayoutMain.Controls.Add(tabControlStair, 0, 1);

        // tab values (massencode, count, weight and dimensions)
        var tabPageValues = new TabPage(resource.GetString("Values"))
        {
            Name = "tabPageValues",
            AutoScroll = true,
            Padding = new Padding(3),
            UseVisualStyleBackColor = true
        };

        var tabPageDetails = new TabPage(resource.GetString("Details"))
        {
            Name = "tabPageDetails",
            AutoScroll = true,
            Padding = new Padding(3),
            UseVisualStyleBackColor = true
        };

        tabControlStair.TabPages.AddRange([tabPageValues, tabPageDetails]);

        // group box all values (only massencode)
        var groupBoxAllValues = new GroupBox
        {
            Name = "groupBoxMassencode",
            Text = resource.GetString("Massencode"),
            Dock = DockStyle.Top,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink
        };

        tabPageValues.Controls.Add(groupBoxAllValues);

        // table layout massencode (count, weight and dimensions)
        var tableLayoutMassencode = new TableLayoutPanel()
        {
            Name = "tableLayoutPanelMassencodes",
            Dock = DockStyle.Top,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            ColumnCount = 3,
            RowCount = 5
        };

        tableLayoutMassencode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
        tableLayoutMassencode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
        tableLayoutMassencode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

        // Four auto-size rows plus the one added next give the five rows declared in RowCount.
        for (var i = 0; i < 4; i++)
        {
            tableLayoutMassencode.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }

        tableLayoutMassencode.RowStyles.Add(new RowStyle(SizeType.AutoSize)); // additional row for count

        groupBoxAllValues.Controls.Add(tableLayoutMassencode);

        var row = 0;
        // The count always occupies row 0 and keeps its explicit name, because AddField only
        // assigns a name to inputs that have none.
        this.AddField(tableLayoutMassencode, row++, stair.Properties["Count"],
            new AbisMengenTextBox
            {
                Name = "textBoxCount",
                DecimalDigits = 3
            }, resource.GetString("Count"));

        foreach (var qto in AvaElementPropertyStairConst.Quantities)
        {
            // Each quantity takes the next row after the count, and its caption is read from the
            // resources under the quantity's own name.
            AddField(tableLayoutMassencode, row++, stair.Properties[qto.Name],
                new AbisMengenTextBox()
                {
                    DecimalDigits = 3
                }, resource.GetString(qto.Name));
        }

        // table layout details
        var tableLayoutDetails = new TableLayoutPanel
        {
            Name = "tableLayoutPanelDetails",
            Dock = DockStyle.Top,
            AutoSize = true,
            ColumnCount = 3,
            RowCount = 16
        };

        tableLayoutDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));

        // Sixteen rows: rows 0 to 4 hold the five fields paired with check boxes, and rows 5 to 15
        // hold the eleven properties in the loop below.
        for (var i = 0; i < tableLayoutDetails.RowCount; i++)
        {
            tableLayoutDetails.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }

        tabPageDetails.Controls.Add(tableLayoutDetails);

        AddField(tableLayoutDetails, 0,
            stair.Properties["PredefinedType"],
            _type, 
            resource.GetString("Type"));

        AddField(tableLayoutDetails, 1,
            stair.Properties["Reference"],
            new AbisTextBox());

        AddField(tableLayoutDetails, 2, stair.Properties["Status"],
            _status);

        AddField(tableLayoutDetails, 3,
            stair.Properties["FireRating"],
            new AbisTextBox());

        AddField(tableLayoutDetails, 4,
            stair.Properties["ThermalTransmittance"],
            new AbisTextBox());

        // The check boxes share rows 0 to 4 with the first five fields but sit in the third
        // column, which is 170 pixels wide.
        AddCheckBox(tableLayoutDetails, 0, stair.Properties["IsExternal"]);
        AddCheckBox(tableLayoutDetails, 1, stair.Properties["LoadBearing"]);
        AddCheckBox(tableLayoutDetails, 2, stair.Properties["FireExit"]);
        AddCheckBox(tableLayoutDetails, 3, stair.Properties["HandicapAccessible"]);
        AddCheckBox(tableLayoutDetails, 4, stair.Properties["HasNonSkidSurface"]);

        // Restarts after the five rows already used by the paired fields.
        row = 5;
        foreach (var name in new[]
                 {
                     "ObjectType",
                     "NumberOfRiser",
                     "NumberOfTreads",
                     "RiserHeight",
                     "TreadLength",
                     "NosingLength",
                     "WalkingLineOffset",
                     "TreadLengthAtOffset",
                     "TreadLengthAtInnerSide",
                     "WaistThickness",
                     "RequiredHeadroom",
                 })
        {

            this.AddField(tableLayoutDetails, row++, stair.Properties[name], new AbisTextBox());
        }

        // final add stuff.
        UiInfoCollection.UpdateIndex();
        this.Controls.Add(tableLayoutMain);
        this.Size = new Size(500, 280);
    }

    /// <summary>
    /// Puts a label in column 0 and the input in column 1 of the given row, then records the
    /// property, label and input together. The caption falls back to the property's display name
    /// when none is given.
    /// </summary>
    private void AddField(TableLayoutPanel table, int row, AvaElementProperty property, Control input, string? caption = null)
    {
        var label = new Label()
        {
            Name = "label" + property.Name,
            AutoSize = true,
            Text = caption ?? property.DisplayName,
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleLeft
        };

        if (string.IsNullOrEmpty(input.Name))
        {
            input.Name = "property" + property.Name;
        }

        input.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        // Tab indices follow the row, with input fields at row*3+1 and check boxes at row*3+2, so
        // in row 2 the field gets 7, its check box 8, and the field in row 3 gets 10.
        input.TabIndex = row * 3 + 1;

        table.Controls.Add(label, 0, row);
        table.Controls.Add(input, 1, row);
        UiInfoCollection.Add(new MassenControlUiInfo(property, label, input));
    }

    /// <summary>
    /// Check boxes have no separate label because their own text shows the display name, so null is
    /// registered in place of a label.
    /// </summary>
    private void AddCheckBox(TableLayoutPanel table, int row, AvaElementProperty property)
    {
        var input = new AvaTriStateCheckBox()
        {
            Name = "property" + property.Name,
            Text = property.DisplayName,
            AutoSize = true,
            AutoCheck = false,
            Dock = DockStyle.Fill,
            UseVisualStyleBackColor = true,
            TabIndex = row * 3 + 2
        };

        table.Controls.Add(input, 2, row);
        UiInfoCollection.Add(new MassenControlUiInfo(property, null, input));
    }

    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        // The vocabulary map is rebuilt for the configured language before the combo box is
        // initialized.
        _type.SetLanguage(dc.ConfigPrg.ShowGermanIfcTranslations);
        _type.InitializeComboBox(IfcStairType.NOTDEFINED, true);
        // Translated status texts are loaded only when German IFC translations are enabled.
        if(dc.ConfigPrg.ShowGermanIfcTranslations)
        {
	        _status.InitTranslation();
        }

		_status.InitializeComboBox(IfcElementStatus.None, true);
        
        // Field setup is left to the base class, which receives the reference control created
        // here.
        base.InitControl(dc, currentElement, _reference, ae);
    }

    public override void SaveControl()
    {
        // With IFC content present, the base save is skipped, the element gets an empty ratio
        // collection and its Grundwert is set to None.
        if (CurrentElement.IfcContent == null) base.SaveControl();
        else
        {
            CurrentElement.MRatios = new MRatioCollection();
            CurrentElement.Grundwert = Massencode.None;
        }
    }

    /// <summary>
    /// Combo box over the stair type enum whose display texts come from VocMap.
    /// </summary>
    sealed class StairTypeComboBox : AvaComboBox<IfcStairType>
    {
        public void SetLanguage(bool german)
        {
            // A new dictionary on each call lets SetLanguage be called repeatedly, because Add
            // would throw on keys already present in the same dictionary.
            VocMap = new Dictionary<IfcStairType, string>();
            var resource = new ComponentResourceManager(typeof(MassenStair));
            foreach (var item in Enum.GetValues<IfcStairType>())
            {
                // In German mode the text is the resource under "Type_" plus the enum name.
                // Otherwise the enum name itself is shown, except NOTDEFINED, which shows as empty
                // text.
                VocMap.Add(item,
                    german
                        ? resource.GetString("Type_" + item)
                        : item == IfcStairType.NOTDEFINED
                            ? ""
                            : item.ToString());
            }
        }
    }
}
