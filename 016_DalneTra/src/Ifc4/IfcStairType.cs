/*
 * Holds an IFCSTAIRTYPE record's one added attribute, a predefined type enum, on top of its base
 * type's attributes. ReadStep, DoDebug and TransferData each handle the base part first, using a
 * shared nesting counter, and then handle the enum. Only the outermost call closes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStairType : IfcBuiltElementType {

	IfcStairTypeEnum predefinedType;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTAIRTYPE";
	}

	public IfcStairTypeEnum PredefinedType
	{
		get {
			return this.predefinedType;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		string s;
		// Enum.TryParse is case-sensitive here, and it leaves predefinedType at 0 when the text
		// names no member.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out s))
			Enum.TryParse(s, out predefinedType);
	}
	
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		if ((!ts.IgnoreEnumsNotSet() || (predefinedType != 0)))
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
	
}
}
