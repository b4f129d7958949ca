/*
 * Shows the quantity and IFC detail values of a building element proxy. The constructor builds the
 * designer controls, then pairs each property definition from a
 * BuildingElementProxyUnitedIfcContent with its label and input control in UiInfoCollection.
 * InitControl fills the type and status combo boxes, with German translations when the
 * configuration asks for them, and only then passes the element and the reference control to the
 * base InitControl.
 */
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.BuildingElementProxy;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc;

public partial class MassenBuildingElementProxy : MassenControl
{
    public MassenBuildingElementProxy()
    {
        // Must run first: the UI info entries below refer to the controls it creates and would
        // otherwise hold nulls.
        InitializeComponent();
        Category = LanbeVio.DataTypes.Elements.ElementCategory.BuildingElementProxy;
        var ifcContent = new BuildingElementProxyUnitedIfcContent();
        // Each entry takes its property definition by property name. The two check boxes get a
        // null label because they show their own text.
        UiInfoCollection =
        [
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.NetSurfaceArea.Name], labelSurfaceArea, textBoxSurfaceArea),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.NetVolume.Name], labelVolume, textBoxVolume),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.PredefinedType.Name], labelType, comboBoxIfcBuildingElementProxyType),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.Reference.Name], labelReference, textBoxReference),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.FireRating.Name], labelFireRating, textBoxFireRating),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.ThermalTransmittance.Name], labelThermalTransmittance, textBoxThermalTransmittance),

            //CheckBoxes
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.IsExternal.Name], null, checkBoxIsExternal),
            new MassenControlUiInfo(ifcContent.Properties[AvaElementPropertyBuildingElementProxyConst.LoadBearing.Name], null, checkBoxLoadBearing),
        ];
    }

    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            // Translations are set up before the combo box is filled, and only when
            // ShowGermanIfcTranslations is set.
            comboBoxIfcBuildingElementProxyType.InitTranslation();
        }
        // NOTDEFINED is the fallback value, matching the designer's initial Value.
        comboBoxIfcBuildingElementProxyType.InitializeComboBox(IfcBuildingElementProxyType.NOTDEFINED, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcElementStatus.InitTranslation();
        }
        comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);

        // Runs last, so both combo boxes are already filled when the base overload works with this
        // element and the reference control.
        InitControl(dc, currentElement, massenReferenceControl, ae);
    }
}
