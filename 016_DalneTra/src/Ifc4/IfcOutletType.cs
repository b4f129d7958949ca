/*
 * Type-level counterpart of the outlet, adding an outlet kind to the flow-terminal type
 * attributes. Here the enum is read as required, but the read, print and transfer sequence is the
 * same: base first with nesting raised, the enum last, and the record closed only by the outermost
 * call.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOutletType :IfcFlowTerminalType 
{
	private DalneTra.Ifc4.Enums.IfcOutletTypeEnum predefinedType;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOUTLETTYPE";  }
	/* IfcOutletTypeEnum */
	public DalneTra.Ifc4.Enums.IfcOutletTypeEnum PredefinedType { get { return this.predefinedType; }}
	// IfcOutletTypeEnum:-----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}

		string str;
		// Even as a required attribute, a name that TryParse rejects leaves the value at zero.
		if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, comma, out str))
		{
			Enum.TryParse<IfcOutletTypeEnum> (str, out this.predefinedType);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		if(ts.nesting == 0)
		{
			if(! ts.EntityBegin(this.TypeString())) { return;}
		}
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		//Enum attrib:
		if((! ts.IgnoreEnumsNotSet()) || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
