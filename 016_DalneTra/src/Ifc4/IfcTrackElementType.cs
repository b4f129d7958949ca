using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/// <summary>
/// An IfcTrackElementType is defined as a set of attributes that apply to occurrences of the same type element. This includes information about the material, size, and other information that applies to all occurrences.
/// </summary>
/// <remarks>
/// It is assumed that those track elements may be stored in the library and referenced by the IFC model. If the element type is not applicable, for example in cases where a track element has no properties for distribution to the constructed model features, then the NOTDEFINED option should be set.
/// </remarks>
public class IfcTrackElementType : IfcBuiltElementType
{
	/// <summary>
	/// Identifies the predefined types of an track element type from which the type required may be set.
	/// </summary>
	private IfcTrackElementTypeEnum predefinedType;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost call closes the debug line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// PredefinedType : IfcTrackElementTypeEnum;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTRACKELEMENTTYPE";
	}
	public IfcTrackElementTypeEnum PredefinedType { get { return predefinedType; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// The type's base attributes come first; nesting stops the base from closing the record.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// PredefinedType : IfcTrackElementTypeEnum;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// PredefinedType is the last attribute, so at the top level it consumes the closing
		// parenthesis.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// The attribute is required, but an unknown token leaves the default value because the
		// TryParse result is not checked.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var sbuf))
		{
			Enum.TryParse(sbuf, out predefinedType);
		}
	}

	/// <summary>
	/// Transfer entity to internal data structure.
	/// </summary>
	/// <remarks>
	/// This function is very much the opposite of "ReadStep". The external data presented by "rs".
	/// </remarks>
	/// <param name="ts">Transfer struct defining communication between external data both ways.</param>
	public override void TransferData(IfcTransfer ts)
	{
		// The entity is opened only at the outermost level. If EntityBegin returns false, the
		// whole transfer is skipped.
		if (ts.nesting == 0)
		{
			if (!ts.EntityBegin(TypeString()))
			{
				return;
			}
		}
		// Base classes run with raised nesting so they add only attributes and never open or close
		// the entity themselves.
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;

		// PredefinedType : IfcTrackElementTypeEnum;
		if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTrackElementTypeEnum))
		{
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		}

		// Attached entities are transferred while the entity is still open, then the outermost
		// call closes it.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

}
