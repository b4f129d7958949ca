using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     In general, it is not recommended to use this entity as color representation, due to a low interoperabilty.
	//     The IfcColourSpecification should be used instead.
	//   </para>
	//   <para>
	//     This entity defines an aggregated set of ratios for color components (red, green, blue) used to define a
	//     colour by using the RGB colour specification. Each ratio shall be in the range [0,1]
	//     NOTE    The normalised ratio measure limits the range.
	//   </para>
	//   <para>
	//     HISTORY: New entity in IFC4.
	//   </para>
	// </summary>
	public class IfcColourRgbList : IfcPresentationItem
	{
		#region private members

		/// <summary>
		/// Outer list holds one entry per colour, and each inner list is expected to carry exactly
		/// three ratios.
		/// </summary>
		private ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 colourList;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting while the parent prints keeps the parent from closing the line, so
			// this class can append its own attributes afterwards.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// colourList
			if(DebugListOpen(ColourList, ref ds.firstAttrib))
			{
				bool first1 = true;
				// Each inner list is printed as one parenthesised group, so two colours come out
				// as "(r, g, b), (r, g, b)".
				foreach(ListOf_IfcNormalisedRatioMeasure_3_3 colour in ColourList.Cast<ListOf_IfcNormalisedRatioMeasure_3_3>())
				{
					if(first1 == false)
						Console.Write(", ");
					first1 = false;
					Console.Write("(");
					bool first2 = true;
					foreach(IfcNormalisedRatioMeasure component in colour.Cast<IfcNormalisedRatioMeasure>())
					{
						DebugType(component, ref first2);
					}
					Console.Write(")");
				}
				// Closes the outer list that DebugListOpen opened.
				Console.Write(")");
			}
			// Only the outermost class in the chain ends the debug line; nested calls leave it
			// open for further attributes.
			if(ds.nesting == 0)
				Console.WriteLine(")");
		}

		#endregion


		#region properties

		/***************************************************************************************************
		* All properties
		****************************************************************************************************/
		public override string TypeString()
		{
			return "IFCCOLOURRGBLIST";
		}


		// Attribute
		public ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 ColourList
		{
			get { return colourList; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			// Nesting above zero tells the parent chain that more attributes follow, so the parent
			// reads its last attribute with a plain comma.
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// At nesting zero this is the last attribute of the record, so it ends with a comma or
			// the closing parenthesis.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// A fresh list replaces any earlier one, so reading the same object twice does not
				// append to old colours.
				colourList = new();

				// List of
				bool listEnd1 = false;
				while(listEnd1 == false)
				{
					// The loop ends unless a further inner list is found; a missing inner list
					// stops reading instead of looping for ever.
					listEnd1 = true;
					if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
					{
						ListOf_IfcNormalisedRatioMeasure_3_3 list = new();

						// List of
						bool listEnd2 = false;
						while(listEnd2 == false)
						{
							string sAttribute;

							// IfcNormalisedRatioMeasure
							if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sAttribute, ref listEnd2))
								list.Add(new IfcNormalisedRatioMeasure(sAttribute));
						} // List of

						colourList.Add(list);
						// Returns true at the outer closing parenthesis, which ends the loop over
						// colours.
						listEnd1 = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
					}
				} // List of

				rs.reader.ReadListEnd(delimiter);
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcColourRgbList()
		{
		}

		#endregion
	}
}
