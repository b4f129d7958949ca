/*
 * Represents an occupant record that adds one optional enumerated kind to the attributes its base
 * actor class handles. ReadStep, DoDebug and TransferData each run the base version first with the
 * nesting counter raised, then handle the enum. As a result only the outermost call finishes the
 * record: it picks the closing delimiter, prints the closing parenthesis, or opens and ends the
 * transferred entity.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOccupant :IfcActor 
{
	private DalneTra.Ifc4.Enums.IfcOccupantTypeEnum predefinedType;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOCCUPANT";  }
	/* IfcOccupantTypeEnum */
	public DalneTra.Ifc4.Enums.IfcOccupantTypeEnum PredefinedType { get { return this.predefinedType; }}
	// IfcOccupantTypeEnum:-----------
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
			// A missing or unrecognised name leaves the value at zero, because TryParse writes the
			// enum default when it fails.
			Enum.TryParse<IfcOccupantTypeEnum> (str, out this.predefinedType);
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
