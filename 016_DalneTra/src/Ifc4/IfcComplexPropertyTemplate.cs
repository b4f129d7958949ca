using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     EXPRESS specification:
	//   </para>
	//   <code>
	//     ENTITY IfcComplexPropertyTemplate
	//       SUBTYPE OF (IfcPropertyTemplate);
	//         UsageName : OPTIONAL IfcLabel;
	//         TemplateType : OPTIONAL IfcComplexPropertyTemplateTypeEnum;
	//         HasPropertyTemplates : SET [0:?] OF IfcPropertyTemplate;
	//     END_ENTITY;
	//   </code>
	//   <para>
	//     IfcComplexPropertyTemplate defines a property template that specifies a complex property.
	//   </para>
	//   <para>
	//     Definitional Values
	//   </para>
	//   <list type="bullet">
	//     <item>
	//       UsageName - optional user defined name for the usage case
	//     </item>
	//     <item>
	//       TemplateType – enumeration that distinguishes whether the complex property template is defined per type
	//       or per occurrences, or is available for both.
	// NOTE Further refinement of IfcComplexProperty is not given because of missing flexibility in case of
	// environmental sensitivity rating. Therefore IfcPropertyTemplateTypeEnum is neglected in the type
	// enumeration of IfcComplexProperty.
	//     </item>
	//     <item>
	//       HasPropertyTemplate – List of properties defining the highly correlated information contained in the
	//       complex property template.
	//     </item>
	//   </list>
	//   <para>
	//     HISTORY: New entity in IFC2x2.
	//   </para>
	// </summary>
	public class IfcComplexPropertyTemplate : IfcPropertyTemplate
	{
		#region private members

		private IfcLabel usageName;

		private IfcComplexPropertyTemplateTypeEnum templateType;

		/// <summary>
		/// Kept as the set type used for the other property templates; reading accepts an empty or
		/// missing list, leaving it null.
		/// </summary>
		private SetOf_IfcPropertyTemplate_1_n hasPropertyTemplates;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			// Nesting is raised so the parent leaves the debug line open for this class's three
			// attributes.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// usageName
			DebugType(usageName, ref ds.firstAttrib);

			// TemplateType
			DebugEnum(templateType.ToString("G"), ref ds.firstAttrib);

			// hasPropertyTemplates
			bool first = true;
			// Templates are printed as ids only, not with their contents.
			if(DebugListOpen(HasPropertyTemplates, ref ds.firstAttrib))
			{
				foreach(IfcId item in HasPropertyTemplates)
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
			return "IFCCOMPLEXPROPERTYTEMPLATE";
		}


		// Attribute
		public IfcLabel UsageName
		{
			get { return usageName; }
		}


		// Attribute
		public IfcComplexPropertyTemplateTypeEnum TemplateType
		{
			get { return templateType; } 
		}


		// Attribute
		public SetOf_IfcPropertyTemplate_1_n HasPropertyTemplates
		{
			get { return hasPropertyTemplates; }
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

			// IfcLabel
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sAttribute))
				usageName = new IfcLabel(sAttribute);

			// TemplateType of Enum
			if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string sTemplateType))
				Enum.TryParse(sTemplateType, out templateType);

			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// set of Id
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				hasPropertyTemplates = new SetOf_IfcPropertyTemplate_1_n();

				bool listEnd = false;
				while(listEnd == false)
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId pId, ref listEnd))
						hasPropertyTemplates.Add(pId);

				rs.reader.ReadListEnd(delimiter);
			}
		}

		#endregion


		#region Transfer Data

		// TF Transfer data to the transfer structure ts
		public override void TransferData(IfcTransfer ts)
		{
			// Skipped entirely when property definitions are not wanted by the transfer structure.
			if(ts.TransferPropertyDefinition() == false)
				return;

			// write the start tag of entity for nesting == 0
			if(ts.nesting == 0)
				if(ts.PropertyDefinitionBegin(TypeString(), Name.Val) == false)
					return;

			// Raised nesting keeps the parent template from opening its own definition.
			ts.nesting++;

			// data
			base.TransferData(ts);

			ts.nesting--;

			TypeTransferData(ts, usageName, "UsageName");

			// TemplateType of Enum
			if(ts.IgnoreEnumsNotSet() == false || templateType != IfcComplexPropertyTemplateTypeEnum.not_set)
				ts.AddEnum("TemplateType", templateType.ToString("G"));

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
				ts.PropertyDefinitionEnd();
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcComplexPropertyTemplate()
		{
		}

		#endregion
	}
}
