using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
/// <summary>
/// This defines permeable covering properties for door panels and window sashes.<br/>
/// It is assigned as a single property set using the objectified relationship IfcRelAssociatesProperty.
/// </summary>
public class IfcPermeableCoveringProperties : IfcPreDefinedPropertySet
{
	private IfcPermeableCoveringOperationEnum operationType;
	private IfcWindowPanelPositionEnum panelPosition;
	private IfcPositiveLengthMeasure? frameDepth;
	private IfcPositiveLengthMeasure? frameThickness;
	private IfcId? shapeAspectStyle;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
		DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
		DebugType(frameDepth, ref ds.firstAttrib);
		DebugType(frameThickness, ref ds.firstAttrib);
		DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPERMEABLECOVERINGPROPERTIES";
	}
	public IfcPermeableCoveringOperationEnum OperationType
	{
		get { return operationType; }
	}
	public IfcWindowPanelPositionEnum PanelPosition
	{
		get { return panelPosition; }
	}
	/// <summary>
	/// Gets the depth of the frame, measured in the drop direction, from the head to the sill of the permeable covering,
	/// when rolled/folded/packed fully out of the window head or off to the side.
	/// </summary>
	public IfcPositiveLengthMeasure? FrameDepth
	{
		get { return frameDepth; }
	}
	/// <summary>
	/// Gets the thickness of the frame, measured perpendicular to the drop and span directions of the shade.
	/// </summary>
	public IfcPositiveLengthMeasure? FrameThickness
	{
		get { return frameThickness; }
	}
	/// <summary>
	/// Some shade and blind systems offer lighting control through a variety of blind materials including slats and perforations.
	/// </summary>
	public IfcId? ShapeAspectStyle
	{
		get { return shapeAspectStyle; }
	}
	public IfcShapeAspect? GetShapeAspectStyle()
	{
		if(shapeAspectStyle != null)
			return (ifcDB!.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect);
		return null;
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		// The first four attributes always end at a comma. Only shapeAspectStyle, the last one,
		// may end at the record's parenthesis.
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Required, kommaReplacement, out string strOperationType))
		{
			// Both enums are required, yet a failed parse leaves the default member, 0, with no
			// error.
			Enum.TryParse<IfcPermeableCoveringOperationEnum>(strOperationType, out operationType);
		}
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Required, kommaReplacement, out string strPanelPosition))
		{
			Enum.TryParse<IfcWindowPanelPositionEnum>(strPanelPosition, out panelPosition);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strFrameDepth))
		{
			frameDepth = new(strFrameDepth);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strFrameThickness))
		{
			frameThickness = new(strFrameThickness);
		}
		// The switch must sit directly before the last attribute. Reordering the reads would
		// misplace the record end.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		ReadNextIfcId(rs, RStepOccurrence.Optional, kommaReplacement, ref shapeAspectStyle);
	}
	public override void TransferData(IfcTransfer ts)
	{
		// Property sets are handed on only when the transfer asks for property definitions;
		// otherwise the call does nothing.
		if(!ts.TransferPropertyDefinition())
			return;
		// The outermost call opens a property definition named after the set's Name, not an
		// entity.
		if(ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name!.Val!))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// A value of 0 counts as "not set" and is skipped when the transfer ignores unset enums.
		if(!ts.IgnoreEnumsNotSet() || (operationType != IfcPermeableCoveringOperationEnum.not_set))
		{
			ts.AddEnum("OperationType", operationType.ToString("G"));
		}
		if(!ts.IgnoreEnumsNotSet() || (panelPosition != IfcWindowPanelPositionEnum.not_set))
		{
			ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
		}
		// Measures pass through TypeTransferData with their attribute names. ShapeAspectStyle is
		// not handed on here.
		TypeTransferData(ts, frameDepth, "FrameDepth");
		TypeTransferData(ts, frameThickness, "FrameThickness");
		// Only the outermost call closes the property definition. No attached data is written for
		// property sets.
		if(ts.nesting == 0)
		{
			ts.PropertyDefinitionEnd();
		}
	}
}
