/*
 * Holds a half-space solid: a reference to a bounding surface by id plus a boolean flag. ReadStep
 * parses the inherited attributes first and then these two, and GetBaseSurface resolves the stored
 * id through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
{
	private IfcId baseSurface;
	private IfcBoolean agreementFlag;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		DebugIfcId(baseSurface, ref ds.firstAttrib);
		IfcType.DebugType(agreementFlag, ref ds.firstAttrib);
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCHALFSPACESOLID";
	}

	public IfcId BaseSurface { get { return baseSurface; } }

	public IfcSurface? GetBaseSurface()
	{
		// Returns null when no id was read or when the referenced entity is not an IfcSurface,
		// because of the as cast.
		if (baseSurface != null)
			return ifcDB.GetEntity(baseSurface.DbId) as IfcSurface;
		return null;
	}

	public IfcBoolean AgreementFlag { get { return agreementFlag; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref baseSurface);
		// agreementFlag is the last attribute, so at the outermost level it must be followed by
		// the closing parenthesis.
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string s))
			agreementFlag = new(s);
	}
}
