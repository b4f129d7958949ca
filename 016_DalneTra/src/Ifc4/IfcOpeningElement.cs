/*
 * Adds an optional predefined opening kind to the feature-subtraction attributes handled by the
 * base class. The enum is read last, printed after the base attributes, and transferred inside the
 * entity that the outermost call opens.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOpeningElement :IfcFeatureElementSubtraction 
{
	private DalneTra.Ifc4.Enums.IfcOpeningElementTypeEnum predefinedType;
	// derived: -------------

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCOPENINGELEMENT";  }
	/* IfcOpeningElementTypeEnum */
	public DalneTra.Ifc4.Enums.IfcOpeningElementTypeEnum PredefinedType { get { return this.predefinedType; }}
	// IfcOpeningElementTypeEnum:-----------
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}

		string str;
		if ( rs.reader.ReadNextEnum(RStepOccurrence.Optional, comma, out str))
		{
			Enum.TryParse<IfcOpeningElementTypeEnum> (str, out this.predefinedType);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		if(ts.nesting == 0)
		{
			// If the transfer declines to begin this entity, nothing is sent: neither base data
			// nor attached data.
			if(! ts.EntityBegin(this.TypeString())) { return;}
		}
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		//Enum attrib:
		if((! ts.IgnoreEnumsNotSet()) || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		if(ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
