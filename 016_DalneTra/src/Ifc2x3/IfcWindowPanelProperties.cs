/*
 * Holds a window panel's operation type, panel position, frame sizes and a shape aspect reference,
 * read from a STEP property-set record. The two enums come first and are required; the other three
 * attributes are optional. As in the sibling entity classes, the base handles the inherited
 * attributes before this class reads, prints or transfers its own. The nesting counters mark which
 * call is the outermost.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWindowPanelProperties

    public class IfcWindowPanelProperties : IfcPropertySetDefinition
    {

        private IfcWindowPanelOperationEnum operationType;
        private IfcWindowPanelPositionEnum panelPosition;
        private IfcPositiveLengthMeasure frameDepth;
        private IfcPositiveLengthMeasure frameThickness;
        private IfcId shapeAspectStyle;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            // Each enum is printed by the name of its current value, using ToString("G").
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(frameDepth, ref ds.firstAttrib);
            IfcType.DebugType(frameThickness, ref ds.firstAttrib);
            DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWINDOWPANELPROPERTIES";
        }

        public IfcWindowPanelOperationEnum OperationType { get { return operationType; } }

        public IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } }

        public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } }

        public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } }

        public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }

        public IfcShapeAspect GetShapeAspectStyle()
        {
            // The as cast yields null for an unset id and also for an id whose entity is not an
            // IfcShapeAspect.
            if (shapeAspectStyle != null) return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;

            // If the text is not a member name, Enum.TryParse sets the field to the enum's default
            // (zero) value rather than keeping its old value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out ret)) Enum.TryParse(ret, out operationType);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out ret)) Enum.TryParse(ret, out panelPosition);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) frameDepth = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) frameThickness = new IfcPositiveLengthMeasure(ret);
            // The shape aspect reference is the final attribute, so at top level it is the only
            // one read with KommaParen.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref shapeAspectStyle);


        }

        public override void TransferData(IfcTransfer ts)
        {
            // Transfer stops at once when property definitions are not wanted; otherwise the
            // top-level call opens a definition named by the inherited Name.
            if (!ts.TransferPropertyDefinition()) return;
            if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
            ts.nesting++; base.TransferData(ts); ts.nesting--;

            // An enum is written unless the transfer ignores unset enums and the value is
            // NOTDEFINED. For example, with ignoring on, NOTDEFINED is skipped and any other value
            // is added by name; with ignoring off, every value is added.
            if (!ts.IgnoreEnumsNotSet() || operationType != IfcWindowPanelOperationEnum.NOTDEFINED) ts.AddEnum("OperationType", operationType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || panelPosition != IfcWindowPanelPositionEnum.NOTDEFINED) ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
            TypeTransferData(ts, frameDepth, "FrameDepth");
            TypeTransferData(ts, frameThickness, "FrameThickness");
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }

    }
}
