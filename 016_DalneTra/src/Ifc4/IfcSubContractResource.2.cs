/*
 * Reads, prints and transfers a subcontract resource, which adds one optional predefined type enum
 * after the attributes of its construction resource base class. The base is handled first with the
 * nesting counter raised. Only the outermost call closes the record or begins and ends the
 * transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcSubContractResource : IfcConstructionResource
    {
        private IfcSubContractResourceTypeEnum predefinedType = IfcSubContractResourceTypeEnum.NOTDEFINED;  // OPTIONAL

        public IfcSubContractResourceTypeEnum PredefinedType { get { return predefinedType; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSUBCONTRACTRESOURCE"; }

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
		// When this optional read returns false, the field keeps NOTDEFINED. A name that matches
		// no member makes TryParse store the enum's zero value.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out iso))
			Enum.TryParse<IfcSubContractResourceTypeEnum>(iso, out predefinedType);
}

	public override void TransferData( IfcTransfer ts )
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		
		ts.nesting++;
		base.TransferData( ts );
		ts.nesting--;
		
		// The value is written even when it is NOTDEFINED, unless the transfer is told to ignore
		// unset enums.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcSubContractResourceTypeEnum.NOTDEFINED)
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}
