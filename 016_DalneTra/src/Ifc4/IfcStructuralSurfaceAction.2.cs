/*
 * Reads, prints and transfers a structural surface action, which adds two attributes after those
 * of its action base class: an optional projected-or-true enum and a required predefined activity
 * type. Inherited attributes are always handled first with the nesting counter raised. Only the
 * outermost call writes the closing parenthesis or begins and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralSurfaceAction : IfcStructuralAction
    {
        private IfcProjectedOrTrueLengthEnum projectedOrTrue = IfcProjectedOrTrueLengthEnum.NOTDEFINED; // .OPTIONAL.
        private IfcStructuralSurfaceActivityTypeEnum predefinedType = IfcStructuralSurfaceActivityTypeEnum.NOTDEFINED; 

        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue { get { return projectedOrTrue; } }
        public IfcStructuralSurfaceActivityTypeEnum PredefinedType { get { return predefinedType; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugEnum(projectedOrTrue.ToString("G"), ref ds.firstAttrib);
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSTRUCTURALSURFACEACTION"; }

	public override void ReadStep( IfcReadStruct rs )
	{
		rs.reader.nesting++;
		base.ReadStep( rs );
		rs.reader.nesting--;


		RStepDelimiter delim = RStepDelimiter.Komma;
			string iso;
		// When this optional read returns false, projectedOrTrue keeps NOTDEFINED. An unknown name
		// makes TryParse set it to the enum's zero value.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out iso))
			Enum.TryParse<IfcProjectedOrTrueLengthEnum>(iso, out projectedOrTrue);

        // last parameter
        if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;

		// iso is reused, and this call overwrites the value left by the previous read through out.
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
		
		// Each enum is written even when it is NOTDEFINED, unless the transfer asks to ignore
		// unset enums.
		if (!ts.IgnoreEnumsNotSet() || projectedOrTrue != IfcProjectedOrTrueLengthEnum.NOTDEFINED)
			ts.AddEnum("ProjectedOrTrue", projectedOrTrue.ToString("G"));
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
