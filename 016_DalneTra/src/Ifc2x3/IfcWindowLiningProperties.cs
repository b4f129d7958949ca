/*
 * Holds the lining dimensions of a window and a reference to a shape aspect, read from a STEP
 * property-set record. ReadStep fills the base attributes first and then the nine attributes of
 * this class in a fixed order. The shape aspect is stored only as an id, and GetShapeAspectStyle
 * resolves it on demand through the entity database. TransferData writes anything only when the
 * transfer accepts property definitions, and at top level it wraps the attributes in a begin/end
 * pair. The nesting counters on the debug, read and transfer structures tell each level whether it
 * is the outermost one.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWindowLiningProperties

    public class IfcWindowLiningProperties : IfcPropertySetDefinition
    {

        private IfcPositiveLengthMeasure liningDepth;
        private IfcPositiveLengthMeasure liningThickness;
        private IfcPositiveLengthMeasure transomThickness;
        private IfcPositiveLengthMeasure mullionThickness;
        private IfcNormalisedRatioMeasure firstTransomOffset;
        private IfcNormalisedRatioMeasure secondTransomOffset;
        private IfcNormalisedRatioMeasure firstMullionOffset;
        private IfcNormalisedRatioMeasure secondMullionOffset;
        /// <summary>
        /// Holds only the id of the referenced entity, not the entity itself. The lookup happens
        /// later, in GetShapeAspectStyle.
        /// </summary>
        private IfcId shapeAspectStyle;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            // Attributes print in STEP order. The reference is printed through DebugIfcId because
            // it is an id rather than a measure value.
            IfcType.DebugType(liningDepth, ref ds.firstAttrib);
            IfcType.DebugType(liningThickness, ref ds.firstAttrib);
            IfcType.DebugType(transomThickness, ref ds.firstAttrib);
            IfcType.DebugType(mullionThickness, ref ds.firstAttrib);
            IfcType.DebugType(firstTransomOffset, ref ds.firstAttrib);
            IfcType.DebugType(secondTransomOffset, ref ds.firstAttrib);
            IfcType.DebugType(firstMullionOffset, ref ds.firstAttrib);
            IfcType.DebugType(secondMullionOffset, ref ds.firstAttrib);
            DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWINDOWLININGPROPERTIES";
        }

        public IfcPositiveLengthMeasure LiningDepth { get { return liningDepth; } }

        public IfcPositiveLengthMeasure LiningThickness { get { return liningThickness; } }

        public IfcPositiveLengthMeasure TransomThickness { get { return transomThickness; } }

        public IfcPositiveLengthMeasure MullionThickness { get { return mullionThickness; } }

        public IfcNormalisedRatioMeasure FirstTransomOffset { get { return firstTransomOffset; } }

        public IfcNormalisedRatioMeasure SecondTransomOffset { get { return secondTransomOffset; } }

        public IfcNormalisedRatioMeasure FirstMullionOffset { get { return firstMullionOffset; } }

        public IfcNormalisedRatioMeasure SecondMullionOffset { get { return secondMullionOffset; } }

        public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }

        public IfcShapeAspect GetShapeAspectStyle()
        {
            // The as cast returns null when the stored id points to an entity of another type.
            // Callers therefore get null both for an unset reference and for a reference of the
            // wrong type.
            if (shapeAspectStyle != null) return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;

            // All nine attributes are optional, and any omitted value leaves its field unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) liningDepth = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) liningThickness = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) transomThickness = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) mullionThickness = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) firstTransomOffset = new IfcNormalisedRatioMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) secondTransomOffset = new IfcNormalisedRatioMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) firstMullionOffset = new IfcNormalisedRatioMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) secondMullionOffset = new IfcNormalisedRatioMeasure(ret);
            // The shape aspect reference is the last attribute, so at top level it is the only one
            // read with KommaParen.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref shapeAspectStyle);


        }

        public override void TransferData(IfcTransfer ts)
        {
            // This check runs before anything else. When property definitions are not wanted,
            // nothing is written, not even the base attributes.
            if (!ts.TransferPropertyDefinition()) return;
            // At top level, the definition is opened with this entity's type string and the
            // inherited Name value. If opening fails, the method returns without writing anything.
            if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
            ts.nesting++; base.TransferData(ts); ts.nesting--;

            // Attributes are written in the same order in which ReadStep reads them.
            TypeTransferData(ts, liningDepth, "LiningDepth");
            TypeTransferData(ts, liningThickness, "LiningThickness");
            TypeTransferData(ts, transomThickness, "TransomThickness");
            TypeTransferData(ts, mullionThickness, "MullionThickness");
            TypeTransferData(ts, firstTransomOffset, "FirstTransomOffset");
            TypeTransferData(ts, secondTransomOffset, "SecondTransomOffset");
            TypeTransferData(ts, firstMullionOffset, "FirstMullionOffset");
            TypeTransferData(ts, secondMullionOffset, "SecondMullionOffset");
            // Only the outermost call closes the definition, matching the PropertyDefinitionBegin
            // call above.
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }

    }
}
