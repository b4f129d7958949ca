/*
 * Reads, prints and transfers a structural surface member, which adds a required predefined type
 * enum and an optional thickness after the attributes of its member base class. The base is
 * handled first with the nesting counter raised, so the enum and thickness follow the inherited
 * attributes. Only the outermost call closes the record or ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralSurfaceMember : IfcStructuralMember
    {
        private IfcStructuralSurfaceMemberTypeEnum predefinedType = IfcStructuralSurfaceMemberTypeEnum.NOTDEFINED; 
        private IfcPositiveLengthMeasure thickness = null; // .OPTIONAL.

        public IfcStructuralSurfaceMemberTypeEnum PredefinedType { get { return predefinedType; } }
        public IfcPositiveLengthMeasure Thickness { get { return thickness; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(thickness, ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSTRUCTURALSURFACEMEMBER"; }

	public override void ReadStep( IfcReadStruct rs )
	{
		rs.reader.nesting++;
		base.ReadStep( rs );
		rs.reader.nesting--;


		RStepDelimiter delim = RStepDelimiter.Komma;
			string iso;
		// A name that matches no member makes TryParse set predefinedType to the enum's zero
		// value. A failed read leaves it at NOTDEFINED.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out iso))
			Enum.TryParse<IfcStructuralSurfaceMemberTypeEnum>(iso, out predefinedType);

        // last parameter
        if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;

			string value;
        // thickness stays null when this optional read returns false.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out value))
            thickness = new IfcPositiveLengthMeasure(value);
}

	public override void TransferData( IfcTransfer ts )
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		
		ts.nesting++;
		base.TransferData( ts );
		ts.nesting--;
		
		if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcStructuralSurfaceMemberTypeEnum.NOTDEFINED)
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        TypeTransferData(ts, thickness, "Thickness");

        if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}
