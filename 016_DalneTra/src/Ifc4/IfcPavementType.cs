/*
 * Pavement type definition carrying the same predefined-type attribute as IfcPavement, which is
 * read, printed and transferred after the base type data.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcPavementType : IfcBuiltElementType
{
	private IfcPavementTypeEnum predefinedType;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPAVEMENTTYPE";
	}
	public IfcPavementTypeEnum PredefinedType
	{
		get { return predefinedType; }
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		// As the outermost reader (nesting 0) the final attribute uses KommaParen; when a subclass
		// has raised nesting, Komma is kept because that subclass's attributes follow.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		// Unlike IfcPavement, this attribute is read as Required; an unparsable string leaves
		// predefinedType at the enum's default through Enum.TryParse.
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Required, kommaReplacement, out string strPredefinedType))
		{
			Enum.TryParse<IfcPavementTypeEnum>(strPredefinedType, out predefinedType);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if(!ts.IgnoreEnumsNotSet() || (predefinedType != IfcPavementTypeEnum.not_set))
		{
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		}
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
