/*
 * Edits the quantities and IFC properties of a slab element. The constructor builds the designer
 * controls, sets the category to slab and pairs each slab property with its label and input
 * control in UiInfoCollection. InitControl then prepares the slab-type and element-status combo
 * boxes. After that it passes the data control, the element, the reference control and the error
 * object on to the inherited four-argument InitControl.
 */
using LanbeVio;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Slab;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;

namespace AVALibrary.Ifc
{
    public partial class MassenSlab : MassenControl
    {
        public MassenSlab()
        {
            // InitializeComponent must run first, because the UiInfoCollection entries below hold
            // references to the controls it creates, and those fields are still null before this
            // call.
            InitializeComponent();

            Category = ElementCategory.Slab;

            // A fresh instance is used only as a source of property descriptors, looked up in
            // Properties by each constant's Name.
            SlabUnitedIfcContent item = new();

            // The Width property is paired with the Deckenstärke box and Depth with the Breite
            // box. The four tri-state check boxes get a null label because each shows its own
            // text.
            UiInfoCollection =
            [
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Width.Name], labelStaerke, textBoxStaerke),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Length.Name], labelLength, textBoxLaenge),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Depth.Name], labelBreite , textBoxBreite),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Perimeter.Name], labelPerimeter, textBoxUmfang),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.GrossArea.Name], labelGrossArea, textBoxBruttoflaeche),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.NetArea.Name], labelNetArea, textBoxNettoflaeche),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.GrossVolume.Name], labelGrossVolume, textBoxBruttoVolumen),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.NetVolume.Name], labelNetVolume, textBoxVolumen),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.GrossWeight.Name], labelGrossWeight, textBoxBruttoGewicht),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.NetWeight.Name], labelNetWeight, textBoxGewicht),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.PitchAngle.Name], labelNeigungswinkel, textBoxNeigungswinkel),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.PredefinedType.Name], labelType, comboBoxIfcSlabType),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Reference.Name], labelReference, textBoxReference),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.AcousticRating.Name],labelAcousticRating, textBoxAcousticRating),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.FireRating.Name], labelFireRating, textBoxFireRating),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.SurfaceSpreadOfFlame.Name], labelSurfaceSpreadOfFlame, textBoxSurfaceSpreadOfFlame),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.ThermalTransmittance.Name],labelThermalTransmittance, textBoxThermalTransmittance),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Combustible.Name], null, checkBoxCombustible),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.IsExternal.Name], null, checkBoxIsExternal),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.LoadBearing.Name], null, checkBoxLoadBearing),
                new MassenControlUiInfo(item.Properties[AvaElementPropertySlabConst.Compartmentation.Name], null, checkBoxCompartmention)

            ];

        }
        public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
        {

            // German translations are loaded into the slab-type box only when the program
            // configuration enables them, and always before the box is filled.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
                comboBoxIfcSlabType.InitTranslation();

            // None matches the designer's preset value for this box.
            comboBoxIfcSlabType.InitializeComboBox(IfcSlabType.None, true);

            // The status box follows the same order: translation first, when enabled, then
            // filling.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
                comboBoxIfcElementStatus.InitTranslation();

            comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);

            // This call runs last, after both combo boxes are set up, and hands
            // massenReferenceControl to the inherited overload.
            InitControl(dc, currentElement, massenReferenceControl, ae);
        }
    }
}
