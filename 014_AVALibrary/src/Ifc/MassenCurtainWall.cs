/*
 * Edits the quantities and IFC attributes of a curtain-wall element. The constructor builds the
 * designer layout, sets the element category and pairs each curtain-wall property, looked up by
 * name in a CurtainWallUnitedIfcContent, with its label and input control in UiInfoCollection.
 * InitControl fills the type and status combo boxes, optionally with German translations, and then
 * hands off to the inherited InitControl overload together with massenReferenceControl.
 */
using LanbeVio.DataTypes.Ifc.CurtainWall;

namespace AVALibrary.Ifc;

public partial class MassenCurtainWall : MassenControl
{
    public MassenCurtainWall()
    {
        // Must run first: the UiInfoCollection entries below read the designer fields, which are
        // null until this call creates them.
        InitializeComponent();
        Category = LanbeVio.DataTypes.Elements.ElementCategory.CurtainWall;

        // Used only as a lookup of property definitions by their constant names.
        var pngp = new CurtainWallUnitedIfcContent();
        // The two check boxes carry their own Text caption, so their entries get no separate label
        // and pass null!.
        UiInfoCollection =
        [
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Length.Name], labelLaenge, textBoxLaenge),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Height.Name], labelHoehe, textBoxHoehe),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Width.Name], labelStaerke, textBoxStaerke),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.NetSideArea.Name], labelWandflaeche, textBoxNetSideArea),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.GrossSideArea.Name], labelBruttoWandflaeche, textBoxGrossSideArea),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.PredefinedType.Name], labelType, comboBoxIfcCurtainWallType),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Reference.Name], labelReference, textBoxReference),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.AcousticRating.Name], labelAcousticRating, textBoxAcousticRating),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.FireRating.Name], labelFireRating, textBoxFireRating),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.SurfaceSpreadOfFlame.Name], labelSurfaceSpreadOfFlame, textBoxSurfaceSpreadOfFlame),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.ThermalTransmittance.Name], labelThermalTransmittance, textBoxThermalTransmittance),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.Combustible.Name], null!, checkBoxCombustible),
            new MassenControlUiInfo(pngp.Properties[AvaElementPropertyCurtainWallConst.IsExternal.Name], null!, checkBoxIsExternal)
        ];
    }

    public override void InitControl(LanbeVio.DataControl dc, LanbeVio.DataTypes.Elements.Element currentElement, LanbeVio.DataTypes.Error.AvaError ae)
    {
        // The program setting decides whether both combo boxes get translations; each
        // InitTranslation call comes before that box's InitializeComboBox.
        var useTranslation = dc.ConfigPrg.ShowGermanIfcTranslations;
        if (useTranslation) comboBoxIfcCurtainWallType.InitTranslation();
        comboBoxIfcCurtainWallType.InitializeComboBox(default, true);
        if (useTranslation) comboBoxIfcElementStatus.InitTranslation();
        comboBoxIfcElementStatus.InitializeComboBox(default, true);

        // Called once both combo boxes are filled, passing this control's reference header to the
        // inherited overload.
        InitControl(dc, currentElement, massenReferenceControl, ae);
    }
}
