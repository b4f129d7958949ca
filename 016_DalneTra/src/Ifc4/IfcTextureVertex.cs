using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Reference to a texture coordinate point of the IFC TextureMap and association to a parent surface by an index.
/// </summary>
public class IfcTextureVertex : IfcPresentationItem
{
	/// <summary>
	/// Coordinate list for a single point in texture space.
	/// </summary>
	private ListOf_IfcParameterValue_2_2 coordinates;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Only the outermost DoDebug in the chain writes the closing parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// Coordinates : LIST [ 2 : 2 ] OF IfcParameterValue;
		Boolean fList1 = true;
		if (DebugListOpen(Coordinates, ref ds.firstAttrib))
		{
			foreach (IfcParameterValue item in Coordinates)
			{
				IfcType.DebugType(item, ref fList1);
			}
			Console.Write(")");
		}

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTEXTUREVERTEX";
	}
	public ListOf_IfcParameterValue_2_2 Coordinates { get { return coordinates; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// Base attributes come first in the record; nesting keeps the base from ending it.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// Coordinates : LIST [ 2 : 2 ] OF IfcParameterValue;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// Coordinates is the only own attribute, so at the top level its list end closes the
		// record. The element loop does not check that exactly two values were read.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			coordinates = new ListOf_IfcParameterValue_2_2();

			Boolean end = false;
			while (!end)
			{
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var uuid, ref end))
				{
					coordinates.Add(	new IfcParameterValue(uuid)	);
				}
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

}
