/*
 * Select wrappers, each holding one already-read value of any IfcBase kind, with the class
 * recording which schema choice it fills. Every class only passes its argument to the IfcSelect
 * constructor, and the wrapped object is later reached through Ifcb. DebugSelectString and
 * SelectTransferData read only Ifcb, never the wrapper class, and unwrap exactly one nested
 * select, so a select inside another select is seen through but a third level is not. A wrapped
 * IfcType prints as NAME(value) and transfers through its own AddData. A wrapped IfcId prints as
 * #FileId and transfers as not set.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    // SELECT: IfcActorSelect
    public class IfcActorSelect : IfcSelect
    {
        /// <summary>
        /// If the wrapped object is null, both helpers treat it as absent: debug output writes $
        /// and the transfer calls AddTypeNotSet with the attribute name.
        /// </summary>
        public IfcActorSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcAppliedValueSelect
    public class IfcAppliedValueSelect : IfcSelect
    {
        public IfcAppliedValueSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcAxis2Placement
    public class IfcAxis2Placement : IfcSelect
    {
        /// <summary>
        /// When this wraps an IfcId, DebugIfcId looks the entity up by DbId in the database and
        /// prints #FileId, or #0 if the lookup returns null. It is called with a fresh first flag,
        /// so only the DebugKomma in DebugSelectString writes a separating comma.
        /// </summary>
        public IfcAxis2Placement(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcBooleanOperand
    public class IfcBooleanOperand : IfcSelect
    {
        public IfcBooleanOperand(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcCharacterStyleSelect
    public class IfcCharacterStyleSelect : IfcSelect
    {
        public IfcCharacterStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcClassificationNotationSelect
    public class IfcClassificationNotationSelect : IfcSelect
    {
        public IfcClassificationNotationSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcColour
    public class IfcColour : IfcSelect
    {
        public IfcColour(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcColourOrFactor
    public class IfcColourOrFactor : IfcSelect
    {
        public IfcColourOrFactor(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcConditionCriterionSelect
    public class IfcConditionCriterionSelect : IfcSelect
    {
        public IfcConditionCriterionSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcCsgSelect
    public class IfcCsgSelect : IfcSelect
    {
        public IfcCsgSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcCurveFontOrScaledCurveFontSelect
    public class IfcCurveFontOrScaledCurveFontSelect : IfcSelect
    {
        public IfcCurveFontOrScaledCurveFontSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcCurveOrEdgeCurve
    public class IfcCurveOrEdgeCurve : IfcSelect
    {
        public IfcCurveOrEdgeCurve(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcCurveStyleFontSelect
    public class IfcCurveStyleFontSelect : IfcSelect
    {
        public IfcCurveStyleFontSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcDateTimeSelect
    public class IfcDateTimeSelect : IfcSelect
    {
        public IfcDateTimeSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcDefinedSymbolSelect
    public class IfcDefinedSymbolSelect : IfcSelect
    {
        public IfcDefinedSymbolSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcDerivedMeasureValue
    public class IfcDerivedMeasureValue : IfcSelect
    {
        /// <summary>
        /// Nesting is unwrapped only once. An IfcValue holding this select, which in turn holds
        /// another select, leaves a select after unwrapping. That is neither IfcType nor IfcId, so
        /// the transfer records not set and debug prints $.
        /// </summary>
        public IfcDerivedMeasureValue(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcDocumentSelect
    public class IfcDocumentSelect : IfcSelect
    {
        public IfcDocumentSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcDraughtingCalloutElement
    public class IfcDraughtingCalloutElement : IfcSelect
    {
        public IfcDraughtingCalloutElement(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcFillAreaStyleTileShapeSelect
    public class IfcFillAreaStyleTileShapeSelect : IfcSelect
    {
        public IfcFillAreaStyleTileShapeSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcFillStyleSelect
    public class IfcFillStyleSelect : IfcSelect
    {
        public IfcFillStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcGeometricSetSelect
    public class IfcGeometricSetSelect : IfcSelect
    {
        public IfcGeometricSetSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcHatchLineDistanceSelect
    public class IfcHatchLineDistanceSelect : IfcSelect
    {
        public IfcHatchLineDistanceSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcLayeredItem
    public class IfcLayeredItem : IfcSelect
    {
        public IfcLayeredItem(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcLibrarySelect
    public class IfcLibrarySelect : IfcSelect
    {
        public IfcLibrarySelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcLightDistributionDataSourceSelect
    public class IfcLightDistributionDataSourceSelect : IfcSelect
    {
        public IfcLightDistributionDataSourceSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcMaterialSelect
    public class IfcMaterialSelect : IfcSelect
    {
        public IfcMaterialSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcMeasureValue
    public class IfcMeasureValue : IfcSelect
    {
        /// <summary>
        /// One extra level is handled. An IfcMeasureValue wrapping IfcVolumeMeasure("2.5") inside
        /// an IfcValue is unwrapped by SelectTransferData to AddTypeReal(name, 2.5,
        /// "IFCVOLUMEMEASURE"), and DebugSelect prints IFCVOLUMEMEASURE(2.5).
        /// </summary>
        public IfcMeasureValue(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcMetricValueSelect
    public class IfcMetricValueSelect : IfcSelect
    {
        public IfcMetricValueSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcObjectReferenceSelect
    public class IfcObjectReferenceSelect : IfcSelect
    {
        public IfcObjectReferenceSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcOrientationSelect
    public class IfcOrientationSelect : IfcSelect
    {
        public IfcOrientationSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcPointOrVertexPoint
    public class IfcPointOrVertexPoint : IfcSelect
    {
        public IfcPointOrVertexPoint(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcPresentationStyleSelect
    public class IfcPresentationStyleSelect : IfcSelect
    {
        public IfcPresentationStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcShell
    public class IfcShell : IfcSelect
    {
        public IfcShell(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSimpleValue
    public class IfcSimpleValue : IfcSelect
    {
        /// <summary>
        /// Holding an IfcBooleanType, the transfer goes through AddTypeBoolean, or through
        /// AddTypeNotSet when the stored value is not_set. Debug prints the type's name followed by
        /// (.T.), (.F.) or ($).
        /// </summary>
        public IfcSimpleValue(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSizeSelect
    public class IfcSizeSelect : IfcSelect
    {
        public IfcSizeSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSpecularHighlightSelect
    public class IfcSpecularHighlightSelect : IfcSelect
    {
        public IfcSpecularHighlightSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcStructuralActivityAssignmentSelect
    public class IfcStructuralActivityAssignmentSelect : IfcSelect
    {
        public IfcStructuralActivityAssignmentSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSurfaceOrFaceSurface
    public class IfcSurfaceOrFaceSurface : IfcSelect
    {
        public IfcSurfaceOrFaceSurface(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSurfaceStyleElementSelect
    public class IfcSurfaceStyleElementSelect : IfcSelect
    {
        public IfcSurfaceStyleElementSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcSymbolStyleSelect
    public class IfcSymbolStyleSelect : IfcSelect
    {
        public IfcSymbolStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcTextFontSelect
    public class IfcTextFontSelect : IfcSelect
    {
        public IfcTextFontSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcTextStyleSelect
    public class IfcTextStyleSelect : IfcSelect
    {
        public IfcTextStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcTrimmingSelect
    public class IfcTrimmingSelect : IfcSelect
    {
        public IfcTrimmingSelect(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcUnit
    public class IfcUnit : IfcSelect
    {
        /// <summary>
        /// Only IfcType contents pass through SelectTransferData. If this wraps an entity
        /// reference, the transfer writes not set for the attribute, and the reference appears only
        /// in debug output.
        /// </summary>
        public IfcUnit(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcValue
    public class IfcValue : IfcSelect
    {
        /// <summary>
        /// The unwrap step checks only whether Ifcb is itself an IfcSelect, so an IfcValue directly
        /// holding a type such as IfcText transfers at once through AddTypeString with the text's
        /// own tag.
        /// </summary>
        public IfcValue(IfcBase ifcb) : base(ifcb) { }
    }

    // SELECT: IfcVectorOrDirection
    public class IfcVectorOrDirection : IfcSelect
    {
        public IfcVectorOrDirection(IfcBase ifcb) : base(ifcb) { }
    }
}
