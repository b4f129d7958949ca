/*
 * Shows and maps the quantities of a footing element. The constructor first builds the designer
 * layout, then sets the category to Footing and links each footing property, looked up by name in
 * a fresh FootingUnitedIfcContent, to the label and editor that show it. InitControl prepares the
 * two enum combo boxes, optionally with German texts, before handing the data control, the element
 * and the designer's reference bar to the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Footing;
using LanbeVio.UiControls;

namespace AVALibrary.Ifc;

public partial class MassenFooting : MassenControl
{
    public MassenFooting()
    {
        // Must run before the collection below is built, because every entry holds the
        // designer-created labels and editors, which are still null until this call.
        InitializeComponent();
        this.Category = ElementCategory.Footing;
        // Initialisiert die Eigenschaften mit den zugehörigen UI Config
        var unitedIfcFooting = new FootingUnitedIfcContent();
        // The values of length, width, height, areas, volumes and weights go into
        // SydanixMengenTextBox editors set to three decimal digits. Footing type, reference,
        // status and load-bearing go into the controls the designer marks read-only or sets
        // AutoCheck to false.
        this.UiInfoCollection = new MassenControlUiInfoCollection
        {
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.Length.Name],
                labelLength,
                textBoxLaenge),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.Width.Name],
                labelWidth,
                textBoxWidth),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.Height.Name],
                labelHeight,
                textBoxHeight),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.CrossSectionArea.Name],
                labelCrossSectionArea,
                textBoxCrossSectionArea),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.OuterSurfaceArea.Name],
                labelOuterSurfaceArea,
                textBoxOuterSurfaceArea),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.GrossSurfaceArea.Name],
                labelGrossSurfaceArea,
                textBoxGrossSurfaceArea),
            // Alles was mit Gewichten und Volumen ist
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.GrossVolume.Name],
                labelGrossVolume,
                textBoxBruttoVolumen),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.NetVolume.Name],
                labelNetVolume,
                textBoxVolumen),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.GrossWeight.Name],
                labelGrossWeight,
                textBoxBruttoGewicht),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.NetWeight.Name],
                labelNetWeight,
                textBoxGewicht),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.PredefinedType.Name],
                labelFootingType,
                comboBoxFootingType),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.Reference.Name],
                labelReference,
                textBoxReference),
            // Status und Statik Informationen
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.Status.Name],
                labelStatus,
                comboBoxIfcElementStatus),
            new(
                unitedIfcFooting.Properties[AvaElementPropertyFootingConst.LoadBearing.Name],
                null,
                checkBoxLoadBearing),
        };
    }

    /// <summary>
    /// Uses its own massenReferenceControl for the base overload, so callers only pass the data
    /// control, element and error object.
    /// </summary>
    public override void InitControl(
        LanbeVio.DataControl dc,
        Element? currentElement,
        AvaError? ae)
    {
        // Zeigt die Deutschen Texte bei allen Enum an wenn notwendig
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            // Translation is switched on before the combo is filled, so the items are added with
            // the German texts already active.
            this.comboBoxFootingType.InitTranslation();
        }

        this.comboBoxFootingType.InitializeComboBox(IfcFootingType.None, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            this.comboBoxIfcElementStatus.InitTranslation();
        }

        this.comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);
        // Runs last, after both combo boxes have been translated and filled.
        base.InitControl(dc, currentElement, this.massenReferenceControl, ae);
    }
}
