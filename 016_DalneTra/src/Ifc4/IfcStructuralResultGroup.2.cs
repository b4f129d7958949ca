/*
 * Reads, prints and transfers a structural result group, which appends three attributes, in this
 * order, to those of its group base class: an analysis theory enum, an optional reference to a
 * structural load group and a linearity flag. Every method handles the base first with the nesting
 * counter raised. The inherited attributes therefore come before these three, and only the
 * outermost call writes the closing parenthesis or ends the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralResultGroup : IfcGroup
    {
        private IfcAnalysisTheoryTypeEnum theoryType = IfcAnalysisTheoryTypeEnum.NOTDEFINED;
        private IfcId resultForLoadGroup = null; // IfcStructuralLoadGroup .OPTIONAL.
        private IfcBoolean isLinear = null; 

        public IfcAnalysisTheoryTypeEnum TheoryType { get { return theoryType; } }
        public IfcId ResultForLoadGroup { get { return resultForLoadGroup; } }
	    /// <summary>
	    /// Returns null when no load group was given or when the referenced entity is not an
	    /// IfcStructuralLoadGroup.
	    /// </summary>
	    public IfcStructuralLoadGroup GetResultForLoadGroup()
                { return (resultForLoadGroup == null) ? null : ifcDB.GetEntity(resultForLoadGroup.DbId) as IfcStructuralLoadGroup; }
        public IfcBoolean IsLinear { get { return isLinear; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugEnum(theoryType.ToString("G"), ref ds.firstAttrib);
        DebugIfcId(resultForLoadGroup, ref ds.firstAttrib);
        IfcType.DebugType(isLinear, ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSTRUCTURALRESULTGROUP"; }

	public override void ReadStep( IfcReadStruct rs )
	{
		rs.reader.nesting++;
		base.ReadStep( rs );
		rs.reader.nesting--;


		RStepDelimiter delim = RStepDelimiter.Komma;
			string iso;
		// If the token names no member of the enum, TryParse sets the field to the enum's zero
		// value. If the read itself fails, the field keeps NOTDEFINED.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out iso))
			Enum.TryParse<IfcAnalysisTheoryTypeEnum>(iso, out theoryType);

        ReadNextIfcId(rs,
                RStepOccurrence.Optional,
                delim,
                ref resultForLoadGroup);

        // last parameter
        if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;

			string value;
		// isLinear stays null when this read returns false.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out value))
			isLinear = new IfcBoolean(value);
}

	public override void TransferData( IfcTransfer ts )
	{
		if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		
		ts.nesting++;
		base.TransferData( ts );
		ts.nesting--;
		
		// An unset theory type is still written unless the transfer is set to ignore enums that
		// are not set.
		if (!ts.IgnoreEnumsNotSet() || theoryType != IfcAnalysisTheoryTypeEnum.NOTDEFINED)
			ts.AddEnum("TheoryType", theoryType.ToString("G"));
        TypeTransferData(ts, isLinear, "IsLinear");

        if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
}
