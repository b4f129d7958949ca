/*
 * Adds an optional outlet kind to the flow-terminal attributes of the base class. Each operation
 * lets the base handle its attributes first with nesting raised, then deals with the enum. At the
 * outermost level, DoDebug closes the line, and TransferData wraps everything between EntityBegin
 * and EntityEnd, sending attached data just before the end.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOutlet :IfcFlowTerminal 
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
	public override string TypeString() { return "IFCOUTLET";  }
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
		if ( rs.reader.ReadNextEnum(RStepOccurrence.Optional, comma, out str))
		{
			// Unknown names parse to zero, the same value an absent attribute leaves.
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
