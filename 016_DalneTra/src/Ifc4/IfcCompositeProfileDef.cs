using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     The IfcCompositeProfileDef is a profile definition defining a profile assembly limited to profile
	//     curves of type open curves. Each open curve is represented by a IfcProfileDef.
	//   </para>
	//   <para>
	//     NOTE    A closed profile is a special case out of the profiles defined by shape representation (see section
	//     3.2.5.1.3.1).
	//   </para>
	//   <para>
	//     HISTORY: New entity in IFC2x.
	//   </para>
	// </summary>
	public class IfcCompositeProfileDef : IfcProfileDef
	{
		#region private members

		/// <summary>
		/// The set type is named for at least two profiles, but the reader below adds whatever
		/// number of ids the file lists.
		/// </summary>
		private SetOf_IfcProfileDef_2_n profiles;
		private IfcLabel label; 

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;

			// Raised nesting keeps the parent open so Profiles and Label can follow.
			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// Profiles
			bool first = true;
			if(DebugListOpen(Profiles, ref ds.firstAttrib))
			{
				// Profiles are printed as ids only.
				foreach(IfcId item in Profiles)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}

			// Label
			DebugType(label, ref ds.firstAttrib);

			// Finish with ")" after the last Enum was given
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
			return "IFCCOMPOSITEPROFILEDEF";
		}


		// Attribute
		public SetOf_IfcProfileDef_2_n Profiles
		{
			get { return profiles; }
		}


		// Attribute
		public IfcLabel Label
		{
			get { return label; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// set of Id
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				profiles = new SetOf_IfcProfileDef_2_n();

				bool listEnd = false;
				while(listEnd == false)
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId pId, ref listEnd))
						profiles.Add(pId);

				rs.reader.ReadListEnd(delimiter);
			}


			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcLabel
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sAttribute))
				label = new IfcLabel(sAttribute);
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCompositeProfileDef()
		{
		}

		#endregion
	}
}
