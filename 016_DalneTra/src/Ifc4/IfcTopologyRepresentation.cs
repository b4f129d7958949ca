using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Identifies a topological model consisting of the topology items as identified by IfcTopologicalLink.
/// </summary>
/// <remarks>
/// NOTE  The attribute ContextOfItems allows only context type of 'Model'.
/// </remarks>
/// <seealso cref="DalneTra.Ifc4.IfcShapeModel" />
public class IfcTopologyRepresentation : IfcShapeModel
{
	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// No own attributes; only the outermost call closes the line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTOPOLOGYREPRESENTATION";
	}

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// Nesting is not raised, so the shape model base reads the final attribute and closes the
		// record itself.
		base.ReadStep(rs);
	}
}

}
