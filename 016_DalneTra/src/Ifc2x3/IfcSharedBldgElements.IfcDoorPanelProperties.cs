/*
 * Reads, prints and transfers the panel attributes of a door property set: depth, width ratio, the
 * required operation and position enums, and a shape-aspect reference. The read, debug and
 * transfer paths each call the base first with a raised nesting counter, then handle these
 * attributes in declared order. TransferData writes only after TransferPropertyDefinition agrees
 * and, at top level, after PropertyDefinitionBegin opens a definition labelled with the inherited
 * Name value.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  public class IfcDoorPanelProperties : IfcPropertySetDefinition
  {
    // 1.PanelDepth : OPTIONAL IfcPositiveLengthMeasure;
    //PanelDepth;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure panelDepth;
	// 2.PanelOperation : IfcDoorPanelOperationEnum;
    //PanelOperation;
    //: IfcDoorPanelOperationEnum;
	private DalneTra.Ifc2x3.Enums.IfcDoorPanelOperationEnum panelOperation;
	// 3.PanelWidth : OPTIONAL IfcNormalisedRatioMeasure;
    //PanelWidth;
    //: OPTIONAL IfcNormalisedRatioMeasure;
	private IfcNormalisedRatioMeasure panelWidth;
	// 4.PanelPosition : IfcDoorPanelPositionEnum;
    //PanelPosition;
    //: IfcDoorPanelPositionEnum;
	private DalneTra.Ifc2x3.Enums.IfcDoorPanelPositionEnum panelPosition;
	// 5.ShapeAspectStyle : OPTIONAL IfcShapeAspect;
    //ShapeAspectStyle;
    //: OPTIONAL IfcShapeAspect;
	private IfcId shapeAspectStyle;
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		// Raised so the base skips the closing parenthesis, which the level at nesting zero
		// writes.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. PanelDepth : IfcPositiveLengthMeasure
		IfcType.DebugType(panelDepth, ref ds.firstAttrib);
		// 2. PanelOperation : IfcDoorPanelOperationEnum
		DebugEnum(panelOperation.ToString("G"), ref ds.firstAttrib);
		// 3. PanelWidth : IfcNormalisedRatioMeasure
		IfcType.DebugType(panelWidth, ref ds.firstAttrib);
		// 4. PanelPosition : IfcDoorPanelPositionEnum
		DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
		// 5. ShapeAspectStyle : IfcShapeAspect
		DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOORPANELPROPERTIES"; }
    // 1. PanelDepth , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure PanelDepth { get { return panelDepth; } }
    // 2. PanelOperation , IfcDoorPanelOperationEnum
    public DalneTra.Ifc2x3.Enums.IfcDoorPanelOperationEnum PanelOperation { get { return panelOperation; } }
    // 3. PanelWidth , IfcNormalisedRatioMeasure
    public IfcNormalisedRatioMeasure PanelWidth { get { return panelWidth; } }
    // 4. PanelPosition , IfcDoorPanelPositionEnum
    public DalneTra.Ifc2x3.Enums.IfcDoorPanelPositionEnum PanelPosition { get { return panelPosition; } }
    // 5. ShapeAspectStyle , IfcShapeAspect
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
		/// <summary>
		/// Null when no reference was read, or when the stored id resolves to something other than
		/// an IfcShapeAspect.
		/// </summary>
		public IfcShapeAspect GetShapeAspectStyle()
		{
			if (shapeAspectStyle != null)
				return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
			return null;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// If an enum token does not parse, Enum.TryParse sets the field to the enum's default
			// value; if ReadNextEnum returns false, the field keeps whatever it held.
			string attrib;
			// 1. PanelDepth : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				panelDepth = new IfcPositiveLengthMeasure(attrib);
			// 2. PanelOperation : IfcDoorPanelOperationEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
				Enum.TryParse(attrib, out panelOperation);
			// 3. PanelWidth : OPTIONAL IfcNormalisedRatioMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				panelWidth = new IfcNormalisedRatioMeasure(attrib);
			// 4. PanelPosition : IfcDoorPanelPositionEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
				Enum.TryParse(attrib, out panelPosition);
			// ShapeAspectStyle is last, so only a top-level read switches to the delimiter that
			// accepts the closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 5. ShapeAspectStyle : OPTIONAL IfcShapeAspect
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref shapeAspectStyle);
		}
		public override void TransferData(IfcTransfer ts)
		{
			// Returns before any output when the transfer does not take property definitions.
			if (!ts.TransferPropertyDefinition())
				return;
			if (ts.nesting == 0)
			{
				// A false result skips the whole set, base attributes included.
				if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
					return;
			}
			ts.nesting++;
			base.TransferData(ts);
			// After the base returns, each enum is added unless IgnoreEnumsNotSet is true and the
			// value is not_set; for example, a not_set PanelOperation is dropped only when that
			// option is on.
			ts.nesting--;
			// 1. PanelDepth : IfcPositiveLengthMeasure
			TypeTransferData(ts, panelDepth, "PanelDepth");
			// 2. PanelOperation : IfcDoorPanelOperationEnum
			if (ts.IgnoreEnumsNotSet() == false || panelOperation != DalneTra.Ifc2x3.Enums.IfcDoorPanelOperationEnum.not_set)
				ts.AddEnum("PanelOperation", panelOperation.ToString("G"));
			// 3. PanelWidth : IfcNormalisedRatioMeasure
			TypeTransferData(ts, panelWidth, "PanelWidth");
			// 4. PanelPosition : IfcDoorPanelPositionEnum
			if (ts.IgnoreEnumsNotSet() == false || panelPosition != DalneTra.Ifc2x3.Enums.IfcDoorPanelPositionEnum.not_set)
				ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
			// Only the outermost call closes the property definition, after all attributes.
			if (ts.nesting == 0)
			{
				ts.PropertyDefinitionEnd();
			}
		}
  }
}
