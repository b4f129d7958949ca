/*
 * Reads, debug-prints and transfers a property set holding two enumerations, two optional positive
 * lengths and an optional reference to a shape aspect. The base class handles inherited attributes
 * first, with the nesting counter raised. The reference is stored as an id and resolved through
 * the entity database only on request. Transfer is gated twice: first by the transfer's own
 * property-definition switch, then, at the outermost level, by PropertyDefinitionBegin, which is
 * paired with PropertyDefinitionEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPermeableCoveringProperties : IfcPropertySetDefinition 
    {
		private IfcPermeableCoveringOperationEnum operationType;
		private IfcWindowPanelPositionEnum panelPosition;
		private IfcPositiveLengthMeasure frameDepth;
		private IfcPositiveLengthMeasure frameThickness;
		private IfcId shapeAspectStyle;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			IfcEntity.DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(frameDepth, ref ds.firstAttrib);
			IfcType.DebugType(frameThickness, ref ds.firstAttrib);
			DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPERMEABLECOVERINGPROPERTIES";
		}

		public IfcPermeableCoveringOperationEnum OperationType { get { return operationType; } }
		public IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } }
		public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } }
		public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } }
		public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
		/// <summary>
		/// Returns null when no reference was read, and the `as` cast also yields null if the
		/// database entry is not a shape aspect.
		/// </summary>
		public IfcShapeAspect GetShapeAspectStyle()
        {
			if (shapeAspectStyle != null)
				return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
			else
				return null;
		}

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			string sbuf;
			// If the token is not a member name, Enum.TryParse writes the enum's default value
			// into the field, so the field is overwritten even when the text does not match.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out sbuf))
				System.Enum.TryParse(sbuf, out operationType);

			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out sbuf))
				System.Enum.TryParse(sbuf, out panelPosition);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				frameDepth = new IfcPositiveLengthMeasure(sbuf);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				frameThickness = new IfcPositiveLengthMeasure(sbuf);

			// Only the trailing reference switches to the closing delimiter, because it is the
			// last attribute of the record.
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if(!ts.TransferPropertyDefinition())
            {
                return;
            }

            if (ts.nesting==0)
            {
                if (!ts.PropertyDefinitionBegin(TypeString(), this.Name.Val))
                {
                    return;
                }
            }

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
            // An enum is written unless the transfer asks to skip unset enums and the value is
            // NOTDEFINED. For example, with skipping on and operationType at NOTDEFINED, no
            // OperationType entry is added.
            if ((!ts.IgnoreEnumsNotSet())||(operationType!=IfcPermeableCoveringOperationEnum.NOTDEFINED))
            {
				ts.AddEnum("OperationType", operationType.ToString("G"));
            }
            if ((!ts.IgnoreEnumsNotSet())||(panelPosition!=IfcWindowPanelPositionEnum.NOTDEFINED))
            {
				ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
            }
			IfcBase.TypeTransferData(ts, frameDepth, "FrameDepth");
			IfcBase.TypeTransferData(ts, frameThickness, "FrameThickness");

            if (ts.nesting==0)
            {
				ts.PropertyDefinitionEnd();
			}
		}
    }
}
