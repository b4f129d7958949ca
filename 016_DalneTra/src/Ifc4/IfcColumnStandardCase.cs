using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     A column having a predefined standard case geometry (swept area).
	//   </para>
	//   <para>
	//     NOTE    The inverse references all properties of IfcColumn apart from the geometric representation, for
	//     which the IfcColumnType is given as product representation.
	//   </para>
	//   <para>
	//     Pset:   PsetColumnCommon common to all columns, both case and non-standard case.
	//     Qto:    Qto_ColumnBaseQuantities common to all columns, both case and non-standard case.
	//     Material: As defined in IfcColumns type, or as a material layer set usage. If a material layer usage is
	//       used, then the predefined material indications do not apply.
	//   </para>
	//   <para>
	//     NOTE    The IfcColumn in this case will have only one swept area operation as representation where additional
	//     layers are additional properties of the columns line e.g. a composite column with a wooden core and
	//     a concrete mantle. IfcColumn (SHORT: PHYSICAL) could be used as well.
	//   </para>
	//   <para>
	//     HISTORY: Entity in IFC2x2, PredefinedType added in IFC2x3.
	//   </para>
	// </summary>
	public class IfcColumnStandardCase : IfcColumn
	{
		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// This subclass adds no attributes; raising nesting only lets IfcColumn leave the line
			// open so that it is ended here.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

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
			return "IFCCOLUMNSTANDARDCASE";
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			// No nesting change is needed here: with no attributes of its own, IfcColumn's last
			// attribute is also the last one of this record.
			base.ReadStep(rs);         // optional call of Parent
		}

		#endregion


		#region Transfer Data

		// TF Transfer data to the transfer structure ts
		public override void TransferData(IfcTransfer ts)
		{
			// write the start tag for nesting == 0
			if(ts.nesting == 0)
				if(ts.EntityBegin(TypeString()) == false)
					return;

			// Begin and end are written here at top level; the raised nesting stops IfcColumn from
			// writing them a second time.
			ts.nesting++;

			// data
			base.TransferData(ts);        // Basis class of Ifc4

			ts.nesting--;

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
			{
				// Property sets are attached once at the outermost level, before the entity is
				// closed.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcColumnStandardCase()
		{
		}

		#endregion
	}
}
