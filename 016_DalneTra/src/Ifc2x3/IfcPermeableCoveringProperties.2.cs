/*
 * Holds the properties of a permeable covering: two required enums for operation type and panel
 * position, two optional positive lengths for frame depth and thickness, and an optional reference
 * to a shape aspect. ReadStep reads them after the inherited property set attributes, and DoDebug
 * prints them in the same order. TransferData sends the data as a property definition rather than
 * as an entity, and the transfer target can refuse it at every nesting level.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPermeableCoveringProperties : IfcPropertySetDefinition
    {
        
        /// <summary>
        /// Both enum fields hold their default value when the attribute is absent or its token
        /// names no member, since Enum.TryParse sets the default on failure.
        /// </summary>
        private Enums.IfcPermeableCoveringOperationEnum operationType;  // required
        
        private Enums.IfcWindowPanelPositionEnum panelPosition;  // required
        
        private IfcPositiveLengthMeasure frameDepth;  // optional
        
        private IfcPositiveLengthMeasure frameThickness;  // optional
        
        private IfcId shapeAspectStyle;  // optional
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
            Core.IfcType.DebugType(frameDepth, ref ds.firstAttrib);
            Core.IfcType.DebugType(frameThickness, ref ds.firstAttrib);
            DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPERMEABLECOVERINGPROPERTIES";
        }

        public Enums.IfcPermeableCoveringOperationEnum OperationType { get { return operationType; } /* required : IfcPermeableCoveringOperationEnum */ }

        public Enums.IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } /* required : IfcWindowPanelPositionEnum */ }

        public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } /*optional : IfcPositiveLengthMeasure */ }

        public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } /*optional : IfcPositiveLengthMeasure */ }

        public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } /*optional : IfcShapeAspect */ }

        /// <summary>
        /// Returns null when no reference was read or when the entity at that DbId is not an
        /// IfcShapeAspect.
        /// </summary>
        public IfcShapeAspect GetShapeAspectStyle()
        {
            if (shapeAspectStyle != null) {
                return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
            }
            return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out s))
            {
                System.Enum.TryParse<Enums.IfcPermeableCoveringOperationEnum>(s, out operationType);
            }
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out s))
            {
                System.Enum.TryParse<Enums.IfcWindowPanelPositionEnum>(s, out panelPosition);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                frameDepth = new IfcPositiveLengthMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                frameThickness = new IfcPositiveLengthMeasure(s);
            }
            // The shape aspect reference is the last attribute, so only it switches to KommaParen
            // at the outermost level.
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delimiter, ref shapeAspectStyle);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // If the target does not accept property definitions, nothing is sent. This check runs
            // at every level, before the nesting test.
            if (!ts.TransferPropertyDefinition())
                return;
            if (ts.nesting == 0)
            {
                // Only the outermost call opens a property definition, named from the inherited
                // Name label, and it returns without sending anything if the target declines. The
                // matching PropertyDefinitionEnd is called at the end.
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // When IgnoreEnumsNotSet is true, a NOTDEFINED operation type or panel position is
            // left out; any other value is added by its member name.
            if (!ts.IgnoreEnumsNotSet() || operationType != Enums.IfcPermeableCoveringOperationEnum.NOTDEFINED)
            {
                ts.AddEnum("OperationType", operationType.ToString("G"));
            }
            if (!ts.IgnoreEnumsNotSet() || panelPosition != Enums.IfcWindowPanelPositionEnum.NOTDEFINED)
            {
                ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
            }
            TypeTransferData(ts, frameDepth, "FrameDepth");
            TypeTransferData(ts, frameThickness, "FrameThickness");
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }
    }
}
