/*
 * Edits the quantities and details of a furniture element. The constructor builds the designer
 * layout, sets the element category to furniture, and pairs each property of a new
 * FurnitureUnitedIfcContent with its label and input control. InitControl must then be called: it
 * fills the type and status combo boxes and passes on to the base overload.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Furniture;
using System.Windows.Forms;

namespace AVALibrary.Ifc;

public partial class MassenFurniture : MassenControl
{
    public MassenFurniture()
    {
        // Must come first, because the entries built below hold the controls that this call
        // creates.
        InitializeComponent();
        Category = ElementCategory.Furniture;

        FurnitureUnitedIfcContent fc = new();
        // The IsBuiltIn check box has no label, so its entry passes null; it shows its own text
        // instead.
        UiInfoCollection =
        [
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.Count.Name], labelCount, textBoxCount),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.NominalLength.Name], labelLength, textBoxLength),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.NominalHeight.Name], labelHeight, textBoxHeight),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.NominalDepth.Name], labelDepth, textBoxDepth),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.PredefinedType.Name], labelType, comboBoxIfcFurnitureType),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.Reference.Name], labelReference, textBoxReference),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.Style.Name], labelStyle, textBoxStyle),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.MainColor.Name], labelMainColor, textBoxMainColor),
            new MassenControlUiInfo(fc.Properties[AvaElementPropertyFurnitureConst.IsBuiltIn.Name], null, checkBoxIsBuiltIn),
        ];
    }

    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            // The translation is set up before the combo box is filled, and only when the program
            // config asks for it.
            comboBoxIfcFurnitureType.InitTranslation();
        }

        comboBoxIfcFurnitureType.InitializeComboBox(IfcFurnitureType.None, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcElementStatus.InitTranslation();
        }

        comboBoxIfcElementStatus.InitializeComboBox(IfcStatusType.None, true);

        // Hands the header reference control to the base overload, which does the rest of the
        // setup.
        InitControl(dc, currentElement, massenReferenceControl, ae);
    }
}
