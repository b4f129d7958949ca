/*
 * Holds a structural load configuration: a required list of IfcId references for the load values
 * and an optional list of tuples of length measures for the locations. ReadStep parses both lists
 * after the base attributes. DoDebug prints them to the console in the same order, with each tuple
 * in its own parentheses.
 */
namespace DalneTra.Ifc4
{
	using System;
	using System.Linq;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadConfiguration   6638

	public class IfcStructuralLoadConfiguration : IfcStructuralLoad
	{
		private ListOf_IfcStructuralLoadOrResult_1_n values;
		/// <summary>
		/// Stays null when the optional list is absent, because it is created only after
		/// ReadListBegin succeeds.
		/// </summary>
		private ListOf_ListOf_IfcLengthMeasure_1_n_1_2 locations;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// l1 is passed by ref so that DebugIfcId can track the first id across calls. l2 and
			// l3 play the same role for tuples and for measures within one tuple.
			bool l1 = true;
			if (DebugListOpen(Values, ref ds.firstAttrib))
			{
				foreach (IfcId s in Values)
				{
					DebugIfcId(s, ref l1);
				}

				Console.Write(")");
			}

			if (DebugListOpen(Locations, ref ds.firstAttrib))
			{
				bool l2 = true;
				foreach (ListOf_IfcLengthMeasure_1_2 b in Locations.Cast<ListOf_IfcLengthMeasure_1_2>())
				{
					if (!l2)
					{
						Console.Write(", ");
					}
					l2 = false;

					Console.Write("(");
					// Reset for each tuple, so the first measure of every tuple is treated as
					// first again.
					bool l3 = true;
					foreach (IfcLengthMeasure c in b.Cast<IfcLengthMeasure>())
					{
						IfcType.DebugType(c, ref l3);
					}

					Console.Write(")");
				}

				Console.Write(")");
			}

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADCONFIGURATION";
		}

		public ListOf_IfcStructuralLoadOrResult_1_n Values
		{
			get { return values; }
		}

		public ListOf_ListOf_IfcLengthMeasure_1_n_1_2 Locations
		{
			get { return locations; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, del))
			{
				values = new ListOf_IfcStructuralLoadOrResult_1_n();

				bool end = false;
				while (!end)
				{
					// An id that fails to read is not added. The loop ends only when ReadIfcId
					// sets end.
					if (IfcEntity.ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out IfcId value, ref end))
					{
						values.Add(value);
					}
				}

				rs.reader.ReadListEnd(del);
			}

			// Every subclass raises nesting around base.ReadStep, so nesting is 0 here only for
			// the most-derived reader. Only then does the record's final attribute use KommaParen.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, del))
			{
				locations = new ListOf_ListOf_IfcLengthMeasure_1_n_1_2();

				bool end = false;
				while (!end)
				{
					// Preset to true so the loop stops, instead of spinning, when no inner list
					// begins.
					end = true;
					if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, del))
					{
						var l = new ListOf_IfcLengthMeasure_1_2();

						bool end2 = false;
						while (!end2)
						{
							if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string attrib, ref end2))
							{
								l.Add(new IfcLengthMeasure(attrib));
							}
						}

						locations.Add(l);
						// A false result sends the loop back for another inner tuple. A true
						// result ends the outer list.
						end = rs.reader.ReadListEndList(Step.RStepDelimiter.KommaParen);
					}
				}

				rs.reader.ReadListEnd(del);
			}
		}
	}
} // namespace
