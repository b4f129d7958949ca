/*
 * Reads, prints and exports a load group record. The record extends a group with three enum
 * attributes, a ratio coefficient and a purpose label. Each method first calls the group base with
 * the nesting counter raised, so inherited attributes come first and only the outermost call
 * closes the record. It then handles its own five attributes in a fixed order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadGroup : IfcGroup
{
	private IfcLoadGroupTypeEnum predefinedType;
	private IfcActionTypeEnum actionType;
	private IfcActionSourceTypeEnum actionSource;
	private IfcRatioMeasure coefficient;
	private IfcLabel purpose;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		// The "G" format prints an enum by member name, so an unset field shows the member defined
		// for 0, or "0" if there is none.
		IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
		IfcEntity.DebugEnum(this.actionType.ToString("G"), ref ds.firstAttrib);
		IfcEntity.DebugEnum(this.actionSource.ToString("G"), ref ds.firstAttrib);
		IfcType.DebugType(this.coefficient, ref ds.firstAttrib);
		IfcType.DebugType(this.purpose, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADGROUP";
	}

	public IfcLoadGroupTypeEnum PredefinedType
	{
		get
		{
			return this.predefinedType;
		}
	}

	public IfcActionTypeEnum ActionType
	{
		get
		{
			return this.actionType;
		}
	}

	public IfcActionSourceTypeEnum ActionSource
	{
		get
		{
			return this.actionSource;
		}
	}
	
	public IfcRatioMeasure Coefficient
	{
		get
		{
			return this.coefficient;
		}
	}
	
	public IfcLabel Purpose
	{
		get
		{
			return this.purpose;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// Raising nesting makes the group base read its attributes with plain comma delimiters
		// instead of closing the record.
		rs.reader.nesting++;
        base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
		{
			// Enum.TryParse assigns the zero value when the text does not match, so a bad token
			// reads as unset rather than throwing.
			System.Enum.TryParse(attrib, out this.predefinedType);
		}
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
		{
			System.Enum.TryParse(attrib, out this.actionType);
		}
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
		{
			System.Enum.TryParse(attrib, out this.actionSource);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) // Coefficient
		{
			this.coefficient = new IfcRatioMeasure(attrib);
		}
		// Purpose is the last attribute, so only here may an outermost read switch to the
		// delimiter that also takes the closing parenthesis.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) // Purpose
		{
			this.purpose = new IfcLabel(attrib);
		}
	}

	public override void TransferData(IfcTransfer ts)
	{
		// At top level the entity is opened first, and if EntityBegin refuses, nothing at all is
		// written.
		if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())){ return; }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// Zero counts as not set: with IgnoreEnumsNotSet true and predefinedType 0, PredefinedType
		// is skipped, while a non-zero value is always added.
		if (!ts.IgnoreEnumsNotSet() || this.predefinedType != 0)
		{
			ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
		}		
		if (!ts.IgnoreEnumsNotSet() || this.actionType != 0)
		{
			ts.AddEnum("ActionType", this.actionType.ToString("G"));
		}
		if (!ts.IgnoreEnumsNotSet() || this.actionSource != 0){ ts.AddEnum("ActionSource", this.actionSource.ToString("G"));}
		IfcBase.TypeTransferData(ts, this.coefficient, "Coefficient");
		IfcBase.TypeTransferData(ts, this.purpose, "Purpose");
		// Only the outermost call adds attached data and closes the entity, after every level has
		// added its attributes.
		if (ts.nesting == 0)
		{
			this.TransferAttached(ts);
			ts.EntityEnd();
		}
	}

} // class IfcStructuralLoadGroup
} // namespace DalneTra.Ifc2x3
