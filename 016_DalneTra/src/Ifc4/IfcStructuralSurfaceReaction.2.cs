/*
 * Reads, prints and transfers a structural surface reaction, which adds one required predefined
 * activity type enum after the attributes of its reaction base class. The base is handled first
 * with nesting raised. Since the reaction base refuses to transfer at nesting zero, it runs here
 * only as a nested call, and this class begins and ends the entity itself.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralSurfaceReaction : IfcStructuralReaction
    {
        private IfcStructuralSurfaceActivityTypeEnum predefinedType = IfcStructuralSurfaceActivityTypeEnum.NOTDEFINED; 

        public IfcStructuralSurfaceActivityTypeEnum PredefinedType { get { return predefinedType; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSTRUCTURALSURFACEREACTION"; }

	public override void ReadStep( IfcReadStruct rs )
	{
		rs.reader.nesting++;
		base.ReadStep( rs );
		rs.reader.nesting--;


		// last parameter
		RStepDelimiter delim = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;

			string iso;
		// A failed read keeps NOTDEFINED. A name that matches no member makes TryParse store the
		// enum's zero value.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out iso))
			Enum.TryParse<IfcStructuralSurfaceActivityTypeEnum>(iso, out predefinedType);
}

	public override void TransferData( IfcTransfer ts )
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		
		ts.nesting++;
		base.TransferData( ts );
		ts.nesting--;
		
		if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcStructuralSurfaceActivityTypeEnum.NOTDEFINED)
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}
