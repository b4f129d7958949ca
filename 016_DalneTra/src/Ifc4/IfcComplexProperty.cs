using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     EXPRESS specification:
	//   </para>
	//   <code>
	//     ENTITY IfcComplexProperty
	//       SUBTYPE OF (IfcProperty);
	//         UsageName : IfcIdentifier;
	//         HasProperties : SET [1:?] OF IfcProperty;
	//     END_ENTITY;
	//   </code>
	//   <para>
	//     IfcComplexProperty resource defines the root of a list of properties that would normally be treated as
	//     a logical unit, together with its related item IfcProperty. The list contains at least one item.
	//   </para>
	//   <para>
	//     Definitional values. The usage name allows for the description of entities with several complex
	//     properties. The following attributes are defined for the IfcComplexProperty root entity:
	//   </para>
	//   <list type="bullet">
	//     <item>
	//       UsageName: The name of complex property that would normally be relative to the entity to which
	//       this property set is related;
	//     </item>
	//     <item>
	//       HasProperties: The list of properties defining the highly correlated information contained in complex
	//       property.
	//     </item>
	//   </list>
	//   <para>
	//     HISTORY: New entity in IFC2x.
	//   </para>
	// </summary>
	public class IfcComplexProperty : IfcProperty
	{
		#region private members

		private IfcIdentifier usageName;

		/// <summary>
		/// Holds references by id only; the referenced properties are looked up in the database
		/// when transferred.
		/// </summary>
		private SetOf_IfcProperty_1_n hasProperties;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// usageName
			DebugType(usageName, ref ds.firstAttrib);

			// hasProperties
			bool first = true;
			// HasProperties is printed as a list of ids, not as the nested property contents.
			if(DebugListOpen(HasProperties, ref ds.firstAttrib))
			{
				foreach(IfcId item in HasProperties)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}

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
			return "IFCCOMPLEXPROPERTY";
		}


		// Attribute
		public IfcIdentifier UsageName
		{
			get { return usageName; }
		}


		// Attribute
		public SetOf_IfcProperty_1_n HasProperties
		{
			get { return hasProperties; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// IfcIdentifier
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, RStepDelimiter.Komma, out string sAttribute))
				usageName = new IfcIdentifier(sAttribute);

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The property set is the final attribute, so at top level it is closed by the
			// parenthesis.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// set of Id
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				hasProperties = new SetOf_IfcProperty_1_n();

				bool listEnd = false;
				// Ids are collected until the reader reports the list's closing parenthesis.
				while(listEnd == false)
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId pId, ref listEnd))
						hasProperties.Add(pId);

				rs.reader.ReadListEnd(delimiter);
			}
		}

		#endregion


		#region Transfer Data

		// TF Transfer data to the transfer structure ts
		public override void TransferData(IfcTransfer ts)
		{
			// The whole property is skipped when the transfer structure does not accept
			// properties.
			if(ts.TransferProperty() == false)
				return;

			/*
			* To print out a complex property without the already transfered
			* HasProperties, use in your code the following code.
			* 
			* Example:
			*		IfcComplexProperty p  = ...;
			*		
			*		// march until nested properties
			*		p.TransferData(ts0);
			*		// then skip print out the nested property names
			*		ts.nestingProperty = -1;
			*		// transfer the rest of complex property
			*		p.TransferData(ts)
			*/

			if(ts.nestingProperty == 0)
				if(ts.PropertyBegin(TypeString(), Name.Val) == false)
					return;

			// Raised nesting keeps the parent IfcProperty from opening a property of its own.
			ts.nestingProperty++;

			// the parent IfcProperty
			base.TransferData(ts);

			ts.nestingProperty--;

			TypeTransferData(ts, usageName, "UsageName");

			// not given in case of IfcComplexPropertyTemplates
			if(hasProperties != null)
			{
				// Set properties of IfcId, referring to IfcEntity
				int nestingBefore = ts.nestingProperty;
				ts.nestingProperty = 0;     // not needed any more for IfcId

				foreach(IfcId propertyId in HasProperties)
				{
					// Ids that do not resolve to an entity are skipped without error.
					Core.IfcEntity p = ifcDB.GetEntity(propertyId.DbId);
					if(p != null)
						p.TransferData(ts);
				}
				// After the nested properties, nesting is restored, so the PropertyEnd check below
				// closes this property as it was opened.
				ts.nestingProperty = nestingBefore;
			}

			if(ts.nestingProperty == 0)
				ts.PropertyEnd();
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcComplexProperty()
		{
		}

		#endregion
	}
}
