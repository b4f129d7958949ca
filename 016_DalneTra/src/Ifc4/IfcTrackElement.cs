using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/// <summary>
/// An IfcTrackElement is an interconnected set of bottom track materials for a track supporting railways, tramways and other guided ground vehicles.
/// </summary>
public class IfcTrackElement : IfcBuiltElement
{
	/// <summary>
	/// Identifies the predefined types of a track element from which the type required may be set.
	/// </summary>
	private IfcTrackElementTypeEnum predefinedType;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost call closes the line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// PredefinedType : IfcTrackElementTypeEnum;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTRACKELEMENT";
	}
	public IfcTrackElementTypeEnum PredefinedType { get { return predefinedType; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// PredefinedType : OPTIONAL IfcTrackElementTypeEnum;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// PredefinedType is the last attribute and closes the record at the top level.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var sbuf))
		{
			// If the enum is absent or unrecognised, predefinedType keeps its default value, which
			// is indistinguishable from an explicit default.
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
		// Only the outermost call opens an entity. If EntityBegin refuses it, nothing is
		// transferred, including base attributes.
		if (ts.nesting == 0)
		{
			if (!ts.EntityBegin(TypeString()))
			{
				return;
			}
		}
		// Raising nesting makes the base calls skip EntityBegin, TransferAttached and EntityEnd,
		// so the entity is framed exactly once.
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;

		// PredefinedType : OPTIONAL IfcTrackElementTypeEnum;
		if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTrackElementTypeEnum))
		{
		ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		}

		// Attached data goes out before EntityEnd, and only from the outermost level.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

}
