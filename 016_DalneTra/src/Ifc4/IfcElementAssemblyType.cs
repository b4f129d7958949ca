/*
 * Handles an element assembly type, a required predefined-type enum that follows the element
 * type's attributes. ReadStep, DoDebug and TransferData each call the base under a raised nesting
 * counter, then handle the enum. The call that finds the counter at zero picks the closing
 * delimiter, ends the debug line and ends the exported entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementAssemblyType : IfcElementType
{
    private IfcElementAssemblyTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElementAssemblyTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELEMENTASSEMBLYTYPE";
	public IfcElementAssemblyTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		// Only the outermost class reads the record's final attribute, so only there does the
		// delimiter become KommaParen.
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string rawStr))
			Enum.TryParse<IfcElementAssemblyTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElementAssemblyTypeEnum), value: predefinedType, format: "G"));
		// Nested calls skip this step and leave attached data and the entity end to the class that
		// began it.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
