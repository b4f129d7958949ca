/*
 * Shows a covering element's quantities (thickness, net and gross area) and its IFC properties on
 * two tabs. The constructor pairs each covering property, looked up by name, with the label and
 * control that display it. InitControl prepares the type and status combo boxes, adding German
 * translations when the configuration asks for them. It then hands off to the base InitControl
 * overload, which also receives the reference control.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Covering;

namespace AVALibrary.Ifc;

public partial class MassenCovering : MassenControl
{
    public MassenCovering() : base()
    {
        // Must run before UiInfoCollection is built, because each entry captures a control field
        // that stays null until the designer code creates it.
        InitializeComponent();
        Category = ElementCategory.Covering;

        // Only read here, to look up property definitions by their name constants.
        UnitedIfcContent ifcContent = new CoveringUnitedIfcContent();

        // Combustible and IsExternal get a null label, since their check boxes show their own
        // caption text.
        UiInfoCollection =
        [
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.Width.Name], labelStaerke, textBoxStaerke),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.NetArea.Name], labelFlaeche, textBoxNetArea),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.GrossArea.Name], labelBruttoFlaeche, textBoxGrossArea),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.PredefinedType.Name], labelType, comboBoxIfcCoveringType),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.Reference.Name], labelReference, textBoxReference),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.AcousticRating.Name], labelAcousticRating, textBoxAcousticRating),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.FireRating.Name], labelFireRating, textBoxFireRating),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.ThermalTransmittance.Name], labelThermalTransmittance, textBoxThermalTransmittance),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.Combustible.Name], null, checkBoxCombustible),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.IsExternal.Name], null, checkBoxIsExternal),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.FragilityRating.Name], labelFragilityRating, textBoxFragilityRating),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.FlammabilityRating.Name], labelFlammabilityRating, textBoxFlammabilityRating),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.SurfaceSpreadOfFlame.Name], labelSurfaceSpreadOfFlame, textBoxSurfaceSpreadOfFlame),
            new(ifcContent.Properties[AvaElementPropertyCoveringConst.Finish.Name], labelFinish, textBoxFinish),
        ];
    }

    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        // The translation setup comes before InitializeComboBox fills the items with None as the
        // initial value; the status box below follows the same order.
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcCoveringType.InitTranslation();
        }

        comboBoxIfcCoveringType.InitializeComboBox(IfcCoveringType.None, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcElementStatus.InitTranslation();
        }

        comboBoxIfcElementStatus.InitializeComboBox(IfcStatusType.None, true);

        // Called last, once both combo boxes are ready, passing the designer's reference control
        // on to the base overload.
        InitControl(dc, currentElement, massenReferenceControl, ae);
    }
}
