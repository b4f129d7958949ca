using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// An IfcAsymmetricIShapeProfileDef defines a profile shape that is similar to a symmetric I shape profile but is defining additional fillet radii at the web root and edge radii and slopes at the flanges.
	/// </summary>
	public class IfcAsymmetricIShapeProfileDef : IfcParameterizedProfileDef {
	    private IfcPositiveLengthMeasure  bottomFlangeWidth;
	    private IfcPositiveLengthMeasure  overallDepth;
	    private IfcPositiveLengthMeasure  webThickness;
	    private IfcPositiveLengthMeasure  bottomFlangeThickness;
	    private IfcNonNegativeLengthMeasure bottomFlangeFilletRadius;
	    private IfcPositiveLengthMeasure  topFlangeWidth;
	    private IfcPositiveLengthMeasure  topFlangeThickness;
	    private IfcNonNegativeLengthMeasure topFlangeFilletRadius;
	    private IfcNonNegativeLengthMeasure bottomFlangeEdgeRadius;
	    private IfcPlaneAngleMeasure   bottomFlangeSlope;
	    private IfcNonNegativeLengthMeasure topFlangeEdgeRadius;
	    private IfcPlaneAngleMeasure   topFlangeSlope;
	    
        // constructor
        public IfcAsymmetricIShapeProfileDef() {
	    }
	    
	    /// <summary>
	    /// Lists the twelve profile attributes in schema order after the base attributes; only the
	    /// outermost level writes the closing paren.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            IfcType.DebugType(bottomFlangeWidth, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(overallDepth, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(webThickness, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(bottomFlangeThickness, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(bottomFlangeFilletRadius, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(topFlangeWidth, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(topFlangeThickness, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(topFlangeFilletRadius, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(bottomFlangeEdgeRadius, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(bottomFlangeSlope, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(topFlangeEdgeRadius, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(topFlangeSlope, ref ds.firstAttrib); // debug print to console
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCASYMMETRICISHAPEPROFILEDEF";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Bottom flange width of the HSecProfile (ref:BottomFlangeWidth).
	    /// </summary>
	    public IfcPositiveLengthMeasure  BottomFlangeWidth { get { return bottomFlangeWidth; } }
	    ///<summary>
	    /// Overall depth of the HSecProfile (ref:OverallDepth).
	    /// </summary>
	    public IfcPositiveLengthMeasure  OverallDepth { get { return overallDepth; } }
	    ///<summary>
	    /// Web thickness of the HSecProfile (ref:WebThickness).
	    /// </summary>
	    public IfcPositiveLengthMeasure  WebThickness { get { return webThickness; } }
	    ///<summary>
	    /// Bottom flange thickness of the HSecProfile (ref:BottomFlangeThickness).
	    /// </summary>
	    public IfcPositiveLengthMeasure  BottomFlangeThickness { get { return bottomFlangeThickness; } }
	    ///<summary>
	    /// Bottom flange fillet radius of the root of the web (ref:BottomFlangeFilletRadius).
	    /// </summary>
	    public IfcNonNegativeLengthMeasure BottomFlangeFilletRadius { get { return bottomFlangeFilletRadius; } }
	    ///<summary>
	    /// Top flange width of the HSecProfile (ref:TopFlangeWidth).
	    /// </summary>
	    public IfcPositiveLengthMeasure  TopFlangeWidth { get { return topFlangeWidth; } }
	    ///<summary>
	    /// Top flange thickness of the HSecProfile (ref:TopFlangeThickness).
	    /// </summary>
	    public IfcPositiveLengthMeasure  TopFlangeThickness { get { return topFlangeThickness; } }
	    ///<summary>
	    /// Top flange fillet radius of the root of the web (ref:TopFlangeFilletRadius).
	    /// </summary>
	    public IfcNonNegativeLengthMeasure TopFlangeFilletRadius { get { return topFlangeFilletRadius; } }
	    ///<summary>
	    /// Bottom flange edge radius (ref:BottomFlangeEdgeRadius).
	    /// </summary>
	    public IfcNonNegativeLengthMeasure BottomFlangeEdgeRadius { get { return bottomFlangeEdgeRadius; } }
	    ///<summary>
	    /// Bottom flange slope (ref:BottomFlangeSlope). 
	    /// </summary>
	    public IfcPlaneAngleMeasure   BottomFlangeSlope { get { return bottomFlangeSlope; } }
	    ///<summary>
	    /// Top flange edge radius (ref:TopFlangeEdgeRadius).
	    /// </summary>
	    public IfcNonNegativeLengthMeasure TopFlangeEdgeRadius { get { return topFlangeEdgeRadius; } }
	    ///<summary>
	    /// Top flange slope (ref:TopFlangeSlope).
	    /// </summary>
	    public IfcPlaneAngleMeasure   TopFlangeSlope { get { return topFlangeSlope; } }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            // The base profile attributes come first in the record, so they are read before any
            // dimension of this profile.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            // The first four dimensions are required; when an attribute is unset the field stays
            // null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sticky, out string sd))
            	bottomFlangeWidth = new IfcPositiveLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sticky, out sd))
            	overallDepth = new IfcPositiveLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sticky, out sd))
            	webThickness = new IfcPositiveLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sticky, out sd))
            	bottomFlangeThickness = new IfcPositiveLengthMeasure(sd);
            // The bottom fillet radius is optional and non-negative, so zero is a valid value,
            // unlike the positive-length widths and thicknesses.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	bottomFlangeFilletRadius = new IfcNonNegativeLengthMeasure(sd);
            // Top flange width is required even though it comes after an optional attribute;
            // reading order follows the schema, not optionality.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sticky, out sd))
            	topFlangeWidth = new IfcPositiveLengthMeasure(sd);
            // Top flange thickness is read as optional; when it is absent the field stays null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	topFlangeThickness = new IfcPositiveLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	topFlangeFilletRadius = new IfcNonNegativeLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	bottomFlangeEdgeRadius = new IfcNonNegativeLengthMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	bottomFlangeSlope = new IfcPlaneAngleMeasure(sd);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	topFlangeEdgeRadius = new IfcNonNegativeLengthMeasure(sd);
            // Top flange slope is the last attribute, so only at the outermost level may it be
            // followed by the closing paren.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
            	topFlangeSlope = new IfcPlaneAngleMeasure(sd);
        }
	    
	}
}
