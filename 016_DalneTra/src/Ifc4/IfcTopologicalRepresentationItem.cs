using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Generalization of alternate topological representations that share the same geometry.
/// </summary>
public class IfcTopologicalRepresentationItem : IfcRepresentationItem
{
	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// This entity adds no attributes; at the top level it prints " ... " rather than ")".
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0) { Console.WriteLine(" ... "); }
	}
	public override string TypeString()
	{
		return "IFCTOPOLOGICALREPRESENTATIONITEM";
	}

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// No own attributes. The base read is called without raising nesting, so the base closes
		// the record at the top level.
		base.ReadStep(rs);
	}
}

}
