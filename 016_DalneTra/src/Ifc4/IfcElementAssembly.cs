/*
 * Handles an element assembly occurrence with two optional enums, assembly place and then
 * predefined type, read and written after the inherited element attributes. Reading, debug output
 * and export each raise a nesting counter around the base call, and the outermost call closes the
 * record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementAssembly : IfcElement
{
    private IfcAssemblyPlaceEnum assemblyPlace;
    private IfcElementAssemblyTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcAssemblyPlaceEnum), value: assemblyPlace, format: "G"), ref ds.firstAttrib);
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElementAssemblyTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELEMENTASSEMBLY";
	public IfcAssemblyPlaceEnum AssemblyPlace { get { return assemblyPlace; } }
	public IfcElementAssemblyTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		// AssemblyPlace is never the record's last attribute, so it is read with Komma at every
		// nesting level; the delimiter switches to KommaParen only afterwards, for PredefinedType
		// at nesting 0.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string rawStr))
			Enum.TryParse<IfcAssemblyPlaceEnum>(rawStr, out assemblyPlace);
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out rawStr))
			Enum.TryParse<IfcElementAssemblyTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// Each enum is filtered on its own: with IgnoreEnumsNotSet true, an assemblyPlace of 0 is
		// dropped while a nonzero predefinedType is still added.
		if (!ts.IgnoreEnumsNotSet() || (assemblyPlace != 0))
			ts.AddEnum("AssemblyPlace", Enum.Format(typeof(IfcAssemblyPlaceEnum), value: assemblyPlace, format: "G"));
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElementAssemblyTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
