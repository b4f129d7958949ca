using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     An column is a vertical structural member usually transferring loads from beams, girders or trusses
	//     to the support foundation, also holding up a storey open. As a load bearing element, the column
	//     supports (in most of the cases) only the self weight and the load which is diverted from other
	//     elements.
	//   </para>
	//   <para>
	//     The IfcColumn acts as aggregation for subtypes. Column types are element types with a recommended
	//     element type ELEMENT, if non other is provided. Material and profile set usages are defined for this
	//     element type ELEMENT for the use within the IfcMaterialLayerSetUsage and the IfcProfileDef.
	//   </para>
	//   <para>
	//     Standard shapes for the columns can be given by either swept areas with its horizontal cross-section
	//     or with the parameterization as a standard profile, e.g. over the IfcRectangularProfileDef. Columns
	//     supporting loads can also be given with the IfcBuildingSystem related to the ifcColumnType, e.g. by
	//     BEARING.
	//   </para>
	//   <para>
	//     HISTORY: Entity in IFC2x2, PredefinedType added in IFC2x3.
	//   </para>
	// </summary>
	public class IfcColumn : IfcBuiltElement
	{
		#region private members

		private IfcColumnTypeEnum predefinedType;

		#endregion


		#region DoDebug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting stops the parent output from closing the line before PredefinedType
			// is printed.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// PredefinedType
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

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
			return "IFCCOLUMN";
		}


		// Attribute
		public IfcColumnTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			// Parent attributes come first in the record, so they are read with nesting raised and
			// end with a plain comma.
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// PredefinedType is the last attribute, so at top level it ends with the closing
			// parenthesis.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// PredefinedType of Enum
			if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string sPreadefinedType))
				Enum.TryParse(sPreadefinedType, out predefinedType);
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

			// Raised nesting keeps the base classes from opening or closing the entity, so
			// everything lands in this one entity.
			ts.nesting++;

			// data
			base.TransferData(ts);        // Basis class of Ifc4

			ts.nesting--;

			// PredefinedType of Enum
			if(ts.IgnoreEnumsNotSet()==false || predefinedType != IfcColumnTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
			{
				// Attached property sets are written only once, by the outermost class, just
				// before the entity is closed.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcColumn()
		{
		}

		#endregion
	}
}
