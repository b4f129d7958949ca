/*
 * Extends a building element with an optional overall height and width. ReadStep and TransferData
 * handle the base first, then these two attributes. A shared nesting counter ensures that only the
 * outermost level closes the STEP record or opens and closes the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  public class IfcDoor : IfcBuildingElement
  {
    // 1.OverallHeight : OPTIONAL IfcPositiveLengthMeasure;
    //OverallHeight;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure overallHeight;
	// 2.OverallWidth : OPTIONAL IfcPositiveLengthMeasure;
    //OverallWidth;
    //: OPTIONAL IfcPositiveLengthMeasure;
	private IfcPositiveLengthMeasure overallWidth;
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. OverallHeight : IfcPositiveLengthMeasure
		IfcType.DebugType(overallHeight, ref ds.firstAttrib);
		// 2. OverallWidth : IfcPositiveLengthMeasure
		IfcType.DebugType(overallWidth, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOOR"; }
    // 1. OverallHeight , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }
    // 2. OverallWidth , IfcPositiveLengthMeasure
    public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// Raised so the base keeps a comma after its last attribute, because height and width
			// still follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string attrib;
			// 1. OverallHeight : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				overallHeight = new IfcPositiveLengthMeasure(attrib);
			// Width is the last attribute, so at top level it must end at the closing parenthesis
			// rather than a comma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 2. OverallWidth : OPTIONAL IfcPositiveLengthMeasure
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				overallWidth = new IfcPositiveLengthMeasure(attrib);
		}
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				// If the transfer declines the entity, nothing is written, not even the base
				// attributes.
				if (!ts.EntityBegin(TypeString()))
					return;
			}
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// 1. OverallHeight : IfcPositiveLengthMeasure
			TypeTransferData(ts, overallHeight, "OverallHeight");
			// 2. OverallWidth : IfcPositiveLengthMeasure
			TypeTransferData(ts, overallWidth, "OverallWidth");
			if (ts.nesting == 0)
			{
				// Attached data and the entity end are written once, by the outermost call, after
				// all attributes.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
  }
}
