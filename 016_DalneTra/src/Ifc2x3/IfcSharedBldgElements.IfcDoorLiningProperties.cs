using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// The lining dimensions of a door, read as a property set. Every value is optional and stays
  /// null when the file gives $.
  /// </summary>
  public class IfcDoorLiningProperties : IfcPropertySetDefinition
  {
    // 1.LiningDepth : OPTIONAL IfcPositiveLengthMeasure;
    //LiningDepth;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure liningDepth;
	// 2.LiningThickness : OPTIONAL IfcPositiveLengthMeasure;
    //LiningThickness;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure liningThickness;
	// 3.ThresholdDepth : OPTIONAL IfcPositiveLengthMeasure;
    //ThresholdDepth;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure thresholdDepth;
	// 4.ThresholdThickness : OPTIONAL IfcPositiveLengthMeasure;
    //ThresholdThickness;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure thresholdThickness;
	// 5.TransomThickness : OPTIONAL IfcPositiveLengthMeasure;
    //TransomThickness;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure transomThickness;
	// 6.TransomOffset : OPTIONAL IfcLengthMeasure;
    //TransomOffset;
    //: OPTIONAL IfcLengthMeasure;
	private IfcLengthMeasure transomOffset;
	// 7.LiningOffset : OPTIONAL IfcLengthMeasure;
    //LiningOffset;
    //: OPTIONAL IfcLengthMeasure;
	private IfcLengthMeasure liningOffset;
	// 8.ThresholdOffset : OPTIONAL IfcLengthMeasure;
    //ThresholdOffset;
    //: OPTIONAL IfcLengthMeasure;
	private IfcLengthMeasure thresholdOffset;
	// 9.CasingThickness : OPTIONAL IfcPositiveLengthMeasure;
    //CasingThickness;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure casingThickness;
	// 10.CasingDepth : OPTIONAL IfcPositiveLengthMeasure;
    //CasingDepth;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure casingDepth;
	// 11.ShapeAspectStyle : OPTIONAL IfcShapeAspect;
    //ShapeAspectStyle;
    //: OPTIONAL IfcShapeAspect;
	private IfcId shapeAspectStyle;
	/// <summary>
	/// Prints the base attributes and then the eleven lining attributes in STEP order. The closing
	/// parenthesis comes only at the outermost level.
	/// </summary>
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. LiningDepth : IfcPositiveLengthMeasure
		IfcType.DebugType(liningDepth, ref ds.firstAttrib);
		// 2. LiningThickness : IfcPositiveLengthMeasure
		IfcType.DebugType(liningThickness, ref ds.firstAttrib);
		// 3. ThresholdDepth : IfcPositiveLengthMeasure
		IfcType.DebugType(thresholdDepth, ref ds.firstAttrib);
		// 4. ThresholdThickness : IfcPositiveLengthMeasure
		IfcType.DebugType(thresholdThickness, ref ds.firstAttrib);
		// 5. TransomThickness : IfcPositiveLengthMeasure
		IfcType.DebugType(transomThickness, ref ds.firstAttrib);
		// 6. TransomOffset : IfcLengthMeasure
		IfcType.DebugType(transomOffset, ref ds.firstAttrib);
		// 7. LiningOffset : IfcLengthMeasure
		IfcType.DebugType(liningOffset, ref ds.firstAttrib);
		// 8. ThresholdOffset : IfcLengthMeasure
		IfcType.DebugType(thresholdOffset, ref ds.firstAttrib);
		// 9. CasingThickness : IfcPositiveLengthMeasure
		IfcType.DebugType(casingThickness, ref ds.firstAttrib);
		// 10. CasingDepth : IfcPositiveLengthMeasure
		IfcType.DebugType(casingDepth, ref ds.firstAttrib);
		// 11. ShapeAspectStyle : IfcShapeAspect
		DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOORLININGPROPERTIES"; }
    // 1. LiningDepth , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure LiningDepth { get { return liningDepth; } }
    // 2. LiningThickness , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure LiningThickness { get { return liningThickness; } }
    // 3. ThresholdDepth , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure ThresholdDepth { get { return thresholdDepth; } }
    // 4. ThresholdThickness , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure ThresholdThickness { get { return thresholdThickness; } }
    // 5. TransomThickness , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure TransomThickness { get { return transomThickness; } }
    // 6. TransomOffset , IfcLengthMeasure
    public IfcLengthMeasure TransomOffset { get { return transomOffset; } }
    // 7. LiningOffset , IfcLengthMeasure
    public IfcLengthMeasure LiningOffset { get { return liningOffset; } }
    // 8. ThresholdOffset , IfcLengthMeasure
    public IfcLengthMeasure ThresholdOffset { get { return thresholdOffset; } }
    // 9. CasingThickness , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure CasingThickness { get { return casingThickness; } }
    // 10. CasingDepth , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure CasingDepth { get { return casingDepth; } }
    // 11. ShapeAspectStyle , IfcShapeAspect
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
		/// <summary>
		/// Returns null when the attribute is absent or when the referenced entity is not an
		/// IfcShapeAspect.
		/// </summary>
		public IfcShapeAspect GetShapeAspectStyle()
		{
			if (shapeAspectStyle != null)
				return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
			return null;
		}
		/// <summary>
		/// The base is read with nesting raised so that it leaves the closing parenthesis for the
		/// last attribute of this class.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string attrib;
			// 1. LiningDepth : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				liningDepth = new IfcPositiveLengthMeasure(attrib);
			// 2. LiningThickness : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				liningThickness = new IfcPositiveLengthMeasure(attrib);
			// 3. ThresholdDepth : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				thresholdDepth = new IfcPositiveLengthMeasure(attrib);
			// 4. ThresholdThickness : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				thresholdThickness = new IfcPositiveLengthMeasure(attrib);
			// 5. TransomThickness : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				transomThickness = new IfcPositiveLengthMeasure(attrib);
			// 6. TransomOffset : OPTIONAL IfcLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				transomOffset = new IfcLengthMeasure(attrib);
			// 7. LiningOffset : OPTIONAL IfcLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				liningOffset = new IfcLengthMeasure(attrib);
			// 8. ThresholdOffset : OPTIONAL IfcLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				thresholdOffset = new IfcLengthMeasure(attrib);
			// 9. CasingThickness : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				casingThickness = new IfcPositiveLengthMeasure(attrib);
			// 10. CasingDepth : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				casingDepth = new IfcPositiveLengthMeasure(attrib);
			// The eleventh attribute is the last, so the delimiter switches here to accept the
			// record's ")".
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 11. ShapeAspectStyle : OPTIONAL IfcShapeAspect
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref shapeAspectStyle);
		}
		/// <summary>
		/// Exports the lining values as a property definition named after Name.Val.
		/// ShapeAspectStyle is a reference and is not exported.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			// The export can turn off all property definitions, and then nothing is sent.
			if (!ts.TransferPropertyDefinition())
				return;
			if (ts.nesting == 0)
			{
				// Name.Val is read without a null check, so an exported property set needs a Name.
				if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
					return;
			}
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// 1. LiningDepth : IfcPositiveLengthMeasure
			TypeTransferData(ts, liningDepth, "LiningDepth");
			// 2. LiningThickness : IfcPositiveLengthMeasure
			TypeTransferData(ts, liningThickness, "LiningThickness");
			// 3. ThresholdDepth : IfcPositiveLengthMeasure
			TypeTransferData(ts, thresholdDepth, "ThresholdDepth");
			// 4. ThresholdThickness : IfcPositiveLengthMeasure
			TypeTransferData(ts, thresholdThickness, "ThresholdThickness");
			// 5. TransomThickness : IfcPositiveLengthMeasure
			TypeTransferData(ts, transomThickness, "TransomThickness");
			// 6. TransomOffset : IfcLengthMeasure
			TypeTransferData(ts, transomOffset, "TransomOffset");
			// 7. LiningOffset : IfcLengthMeasure
			TypeTransferData(ts, liningOffset, "LiningOffset");
			// 8. ThresholdOffset : IfcLengthMeasure
			TypeTransferData(ts, thresholdOffset, "ThresholdOffset");
			// 9. CasingThickness : IfcPositiveLengthMeasure
			TypeTransferData(ts, casingThickness, "CasingThickness");
			// 10. CasingDepth : IfcPositiveLengthMeasure
			TypeTransferData(ts, casingDepth, "CasingDepth");
			// The definition is closed only by the call that opened it.
			if (ts.nesting == 0)
			{
				ts.PropertyDefinitionEnd();
			}
		}
  }
}
