using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// <para>
    /// &lt;150'120 IfcLShapeProfileDef&gt;=
    /// PROFILE.IfcLShapeProfileDef.
    /// ENTITY IfcLShapeProfileDef;
    /// &lt;39776 Depth&gt;  : IfcPositiveLengthMeasure;
    /// &lt;40054 Width&gt;  : OPTIONAL IfcPositiveLengthMeasure;
    /// &lt;39777 Thickness&gt;  : IfcPositiveLengthMeasure;
    /// &lt;39895 FilletRadius&gt;  : OPTIONAL IfcNonNegativeLengthMeasure;
    /// &lt;43100 EdgeRadius&gt;  : OPTIONAL IfcNonNegativeLengthMeasure;
    /// &lt;39992 LegSlope&gt;  : OPTIONAL IfcPlaneAngleMeasure;
    /// WHERE
    /// &lt;39776 WR41&gt;  : Depth &gt; Thickness;
    /// &lt;40054 WR42&gt;  :  EXISTS (Width) AND (Width &gt; Thickness);
    /// END_ENTITY;  -- IfcLShapeProfileDef
    /// </para>
    /// <para>
    /// &lt;40733 IfcParameterizedProfileDef&gt;=
    /// &lt;!420 PROFILE.IfcParameterizedProfileDefInst&gt;
    /// ENTITY IfcParameterizedProfileDef
    /// &lt;SUPERTYPE OF (ONEOF
    /// &lt;151496 (IfcRectangleHollowProfileDef,
    /// &lt;151430 (IfcTShapeProfileDef,
    /// &lt;151460 (IfcUShapeProfileDef,
    /// &lt;150155 (IfcEllipseProfileDef,
    /// &lt;150176 (IfcCShapeProfileDef,
    /// &lt;150120 (IfcLShapeProfileDef,
    /// &lt;150225 (IfcIShapeProfileDef,
    /// &lt;150231 (IfcZShapeProfileDef,
    /// &lt;151170 (IfcRoundedRectangleProfileDef,
    /// &lt;150032 (IfcCircleHollowProfileDef,
    /// &lt;150083 (IfcCircleProfileDef,
    /// &lt;150052 (IfcTrapeziumProfileDef,
    /// &lt;150134 (IfcCrossShapeProfileDef,
    /// &lt;151481 (IfcCenterLineProfileDef,
    /// &lt;149716 (IfcRectangleProfileDef,
    /// &lt;149968 (IfcArbitraryClosedProfileDef,
    /// AS IfcParameterizedProfileDef)))))))))))))))))
    ///  );
    /// &lt;40520 ProfileType&gt;  : IfcProfileTypeEnum;
    /// &lt;40842 ProfileName&gt;  : OPTIONAL IfcLabel;
    /// &lt;40554 Position&gt;  : OPTIONAL IfcAxis2Placement2D;
    /// DERIVE
    /// &lt;150014 ProfileDefinition&gt;  : IfcParameterizedProfileDef
    ///  := SELF;
    /// WHERE
    /// &lt;40687 WR1&gt;  : CorrectParameterizedProfileDefinition
    ///  (SELF);
    /// END_ENTITY;  -- IfcParameterizedProfileDef
    /// </para>
    /// <para>
    /// &lt;40553 IfcProfileDef&gt;=
    /// &lt;!418 PROFILE.IfcProfileDefInst&gt;ENTITY IfcProfileDef
    /// &lt;SUPERTYPE OF (ONEOF
    /// &lt;150029 (IfcArbitraryProfileDefWithVoids,
    /// &lt;150041 (IfcCompositeProfileDef,
    /// &lt;151101 (IfcMirroredProfileDef,
    /// &lt;151515 (IfcDerivedProfileDef,
    /// &lt;149746 (IfcCurveBoundedPlaneProfileDef,
    /// &lt;149860 (IfcCenterLineProfileDefInst,
    /// &lt;149758 (IfcRectangleProfileDefInst,
    /// &lt;151496 (IfcRectangleHollowProfileDefInst,
    /// &lt;151430 (IfcTShapeProfileDefInst,
    /// &lt;151460 (IfcUShapeProfileDefInst,
    /// &lt;150165 (IfcArbitraryOpenProfileDef,
    /// &lt;150204 (IfcCurveBoundedPlaneProfileDefInst,
    /// &lt;150155 (IfcEllipseProfileDefInst,
    /// &lt;150094 (IfcArbitraryClosedProfileDefInst,
    /// &lt;149765 (IfcDefaultProfileDef,
    /// &lt;150176 (IfcCShapeProfileDefInst,
    /// &lt;150120 (IfcLShapeProfileDefInst,
    /// &lt;150225 (IfcIShapeProfileDefInst,
    /// &lt;150231 (IfcZShapeProfileDefInst,
    /// &lt;151170 (IfcRoundedRectangleProfileDefInst,
    /// &lt;150032 (IfcCircleHollowProfileDefInst,
    /// &lt;150083 (IfcCircleProfileDefInst,
    /// &lt;150052 (IfcTrapeziumProfileDefInst,
    /// &lt;150134 (IfcCrossShapeProfileDefInst,
    /// &lt;151481 (IfcCenterLineProfileDef,
    /// &lt;149716 (IfcRectangleProfileDef,
    /// &lt;149968 (IfcArbitraryClosedProfileDef,
    /// &lt;150012 (IfcParameterizedProfileDef,
    /// &lt;151454 (IfcArbitraryProfileDefWithVoidsInst
    //  )))))))))))))))))))))))))))))))))))))))))))
    ///  )))
    ///  SUBTYPE OF (IfcProfileDefSELECT);
    /// 
    /// &gt;40234 ProfileType&gt;  : IfcProfileTypeEnum;
    /// &lt;149750 ProfileName&gt;  : OPTIONAL IfcLabel;
    /// WHERE
    /// &lt;40235 WR1&gt;  : NOT IsLengthProfile (SELF);
    /// &lt;149751 WR2&gt;  : NOT IsCurveBounded (SELF);
    /// &lt;149752 WR3&gt;  :  IsDefinedCompositeProfile (SELF);
    /// INVERSE
    /// &lt;39548 HasExternalReference&gt;  : SET [0 : ?] OF 
    /// IfcExternalReferenceRelationship FOR
    /// RelatedResourceObjects;
    /// END_ENTITY;  -- IfcProfileDef
    /// </para>
    /// </summary>
    public class IfcLShapeProfileDef : IfcParameterizedProfileDef
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcPositiveLengthMeasure depth;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcPositiveLengthMeasure width;

        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcPositiveLengthMeasure thickness;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcNonNegativeLengthMeasure filletRadius;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcNonNegativeLengthMeasure edgeRadius;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcPlaneAngleMeasure legSlope;



        /// <summary>
        /// Prints the inherited attributes first, then this entity's own attributes in STEP order.
        /// The nesting counter is raised around the base call so only the outermost class closes
        /// the line.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The order here must match the STEP attribute order read in ReadStep, so a debug line
            // can be laid beside the file record.
            IfcType.DebugType(depth, ref ds.firstAttrib);
            IfcType.DebugType(width, ref ds.firstAttrib);
            IfcType.DebugType(thickness, ref ds.firstAttrib);
            IfcType.DebugType(filletRadius, ref ds.firstAttrib);
            IfcType.DebugType(edgeRadius, ref ds.firstAttrib);
            IfcType.DebugType(legSlope, ref ds.firstAttrib);


            // Only the most derived class sees nesting zero, so the closing parenthesis is written
            // exactly once per entity.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLSHAPEPROFILEDEF"; }

        public IfcPositiveLengthMeasure Depth { get { return depth; } }

        public IfcPositiveLengthMeasure Width { get { return width; } }

        public IfcPositiveLengthMeasure Thickness { get { return thickness; } }

        public IfcNonNegativeLengthMeasure FilletRadius { get { return filletRadius; } }

        public IfcNonNegativeLengthMeasure EdgeRadius { get { return edgeRadius; } }

        public IfcPlaneAngleMeasure LegSlope { get { return legSlope; } }

        /// <summary>
        /// Reads the inherited attributes first, then Depth, Width, Thickness, FilletRadius,
        /// EdgeRadius and LegSlope in schema order. Each read consumes one comma-separated field,
        /// so reordering these calls shifts every later value.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting tells the base class it is not the last reader, so it keeps the
            // plain comma delimiter for its final attribute.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string str;

            // Depth and Thickness are read as required, and Width as optional. The WR41 and WR42
            // rules on Depth, Width and Thickness are not checked here.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str))
                depth = new IfcPositiveLengthMeasure(str);
            // An omitted optional value leaves the field null, so Width, FilletRadius, EdgeRadius
            // and LegSlope may be null after a read.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                width = new IfcPositiveLengthMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str))
                thickness = new IfcPositiveLengthMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                filletRadius = new IfcNonNegativeLengthMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                edgeRadius = new IfcNonNegativeLengthMeasure(str);

            // Only the outermost class reads the last attribute of the record, so only it expects
            // the closing parenthesis after the comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                legSlope = new IfcPlaneAngleMeasure(str);
        }

    } // class IfcLShapeProfileDef
} // namespace Ifc4
