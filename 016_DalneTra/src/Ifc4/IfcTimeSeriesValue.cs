using System;
using System.Collections.Generic;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// Values for a single item in a TimeSeries; planned to be replaced by IfcVectorValue when it exists.
/// </summary>
public class IfcTimeSeriesValue : IfcEntity
{
	/// <summary>
	/// List of values for multiple values within a single time series value.
	/// </summary>
	private ListOf_IfcValue_1_n listValues;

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

		// ListValues : LIST [ 1 : ? ] OF IfcValue;
		Boolean fList1 = true;
		if (DebugListOpen(ListValues, ref ds.firstAttrib))
		{
			foreach (IfcValue item in ListValues)
			{
				// Values are select types, so they are printed through DebugSelect rather than
				// DebugType.
				DebugSelect(item, ref fList1);
			}
			Console.Write(")");
		}

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTIMESERIESVALUE";
	}
	public ListOf_IfcValue_1_n ListValues { get { return listValues; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// ListValues : LIST [ 1 : ? ] OF IfcValue;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// ListValues is the only attribute, so at the top level the list end closes the record.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			listValues = new ListOf_IfcValue_1_n();

			Boolean end = false;
			while (!end)
			{
				// Each element may be a typed value or an entity reference; the loop runs until
				// the reader hits the list's closing parenthesis.
				if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var baseType, ref end))
				{
					listValues.Add(	new IfcValue(baseType)	);
				}
			}
			rs.reader.ReadListEnd(delim);
		}
	}
}

}
