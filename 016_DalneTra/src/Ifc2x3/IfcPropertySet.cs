/*
 * Reads an IFCPROPERTYSET record's set of property references after the inherited attributes,
 * prints it for debugging, and transfers it by looking up each reference in ifcDB so the
 * referenced property transfers itself. A nesting counter on the reader, the debug struct and the
 * transfer object shows whether this class is the outermost type of the record. Only the outermost
 * type picks the closing delimiter, prints the closing parenthesis, and opens and closes the
 * property definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcPropertySet : IfcPropertySetDefinition
	{
		/// <summary>
		/// Stays null until the list is read, and ReadStep replaces it with a new set each time it
		/// reads one.
		/// </summary>
		SetOf_IfcProperty_1_n hasProperties;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			bool first = true;
			if (IfcEntity.DebugListOpen(HasProperties, ref ds.firstAttrib))
			{
				foreach (var en in HasProperties)
				{
					DebugIfcId(en, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCPROPERTYSET";
		}

		public SetOf_IfcProperty_1_n HasProperties
		{
			get { return hasProperties; }
		}

		/*
		HasProperties : SET [1:?] OF IfcProperty;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen;}

			// The list is the last attribute, so it closes with KommaParen only when this class is
			// outermost; elements are read until the reader sets end, and a read that gives no id
			// adds nothing.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				hasProperties = new SetOf_IfcProperty_1_n();
				bool end = false;
				while (!end)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId v, ref end))
					{
						hasProperties.Add(v);
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.TransferPropertyDefinition() == false) { return; }

			if (ts.nesting == 0)
			{
				if (ts.PropertyDefinitionBegin(TypeString(), Name.Val) == false) { return; }
			}

			ts.nesting += 1;
			base.TransferData(ts);
			ts.nesting -= 1;

			if (hasProperties != null)
			{
				// Zero makes each property open its own PropertyBegin block; the -1 set afterwards
				// keeps later property transfers from doing so.
				ts.nestingProperty = 0;
				foreach (var en in HasProperties)
				{
					IfcEntity a = ifcDB.GetEntity(en.DbId);
					// References that ifcDB cannot resolve are skipped.
					if (a != null)
					{
						a.TransferData(ts);
					}
				}
				ts.nestingProperty = -1;
			}

			if (ts.nesting == 0) { ts.PropertyDefinitionEnd(); }
		}

	}

}
