/*
 * Lays out a wall-quantity editor and links each wall property to the label and input control that
 * show it. The constructor builds the designer controls, then pairs each property definition from
 * a fresh WallUnitedIfcContent with those controls in UiInfoCollection: quantities on the "Werte"
 * tab, classification and the tri-state flags on the "Details" tab. InitControl fills the
 * wall-type and element-status combo boxes, adding German display texts when the program
 * configuration asks for them, and then passes control to the inherited InitControl together with
 * the reference control at the top.
 */
namespace AVALibrary.Ifc;

using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Wall;
using AVALibrary.Selectors.Ifc;

public partial class MassenWall : MassenControl
{
    public MassenWall()
    {
        // This must run first, because the collection built below reads designer fields such as
        // labelLength and textBoxLaenge, which stay null until InitializeComponent creates them.
        this.InitializeComponent();
        this.Category = ElementCategory.Wall;

        // This instance is used only as a source of property definitions, each looked up in
        // Properties by the Name of its AvaElementPropertyWallConst entry.
        WallUnitedIfcContent wallContent = new();
        // Each entry pairs one property with its caption label and its input control. The five
        // tri-state check boxes get a null label because their caption is their own Text, which
        // the designer sets.
        UiInfoCollection = new()
        {
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Length.Name], this.labelLength, this.textBoxLaenge),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Width.Name], this.labelWidth, this.textBoxMauerstaerke),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Height.Name], this.labelHeight, this.textBoxHoehe),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.NetFootprintArea.Name], this.labelNetFootprintArea, this.textBoxGrundflaeche),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.GrossFootprintArea.Name], this.labelGrossFootPrintArea, this.textBoxBruttoGrundflaeche),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.NetSideArea.Name], this.labelNetSideArea, this.textBoxMauerflaeche),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.GrossSideArea.Name], this.labelGrossSideArea, this.textBoxBruttoMauerflaeche),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.NetVolume.Name], this.labelNetVolume, this.textBoxVolumen),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.GrossVolume.Name], this.labelGrossVolume, this.textBoxBruttoVolumen),

            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.NetWeight.Name], this.labelNetWeight, this.textBoxGewicht),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.GrossWeight.Name], this.labelGrossWeight, this.textBoxBruttoGewicht),


            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.PredefinedType.Name], this.labelType, this.comboBoxIfcWallType),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Reference.Name], this.labelReference, this.textBoxReference),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Status.Name], this.labelStatus, this.comboBoxIfcElementStatus),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.AcousticRating.Name], this.labelAcousticRating, this.textBoxAcousticRating),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.FireRating.Name], this.labelFireRating, this.textBoxFireRating),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.SurfaceSpreadOfFlame.Name], this.labelSurfaceSpreadOfFlame, this.textBoxSurfaceSpreadOfFlame),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.ThermalTransmittance.Name], this.labelThermalTransmittance, this.textBoxThermalTransmittance),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Combustible.Name], null, this.checkBoxCombustible),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.IsExternal.Name], null, this.checkBoxIsExternal),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.LoadBearing.Name], null, this.checkBoxLoadBearing),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.ExtendToStructure.Name], null, this.checkBoxExtendToStructure),
            new MassenControlUiInfo(wallContent.Properties[AvaElementPropertyWallConst.Compartmentation.Name], null, this.checkBoxCompartmention),
        };
    }

    /// <summary>
    /// Sets initialize information for the control
    /// </summary>
    /// <param name="dc">Datacontrol object</param>
    /// <param name="currentElement">Current Element</param>
    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        // German display texts are loaded only when the configuration enables them, and always
        // before the combo box is filled.
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            this.comboBoxIfcWallType.InitTranslation();
        }

        // The start value is IfcWallType.None, the same value the designer assigns to this combo
        // box.
        this.comboBoxIfcWallType.InitializeComboBox(IfcWallType.None, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            // Same pattern as the wall-type combo box: translation first, then filling.
            this.comboBoxIfcElementStatus.InitTranslation();
        }

        this.comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);

        // This inherited overload runs only after both combo boxes are filled. It receives
        // massenReferenceControl, for which the designer enables ShowRefreshIfc.
        this.InitControl(dc, currentElement, this.massenReferenceControl, ae);
    }
}
