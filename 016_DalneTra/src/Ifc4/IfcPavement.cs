/*
 * Adds an optional predefined pavement type to the built-element data. ReadStep parses it after
 * the base attributes, DoDebug prints it, and TransferData passes it to an IfcTransfer after the
 * base data.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcPavement : IfcBuiltElement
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
		return "IFCPAVEMENT";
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
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadNextEnum(RStepOccurrence.Optional, kommaReplacement, out string strPredefinedType))
		{
			Enum.TryParse<IfcPavementTypeEnum>(strPredefinedType, out predefinedType);
		}
	}
	/// <summary>
	/// Only the outermost call (nesting 0) opens the entity, adds attached data and ends it; the
	/// base call sees nesting 1 and only adds its attributes.
	/// </summary>
	public override void TransferData(IfcTransfer ts)
	{
		if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// A not_set value is skipped only when the transfer ignores unset enums; otherwise it is
		// sent like any other value.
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
