using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: A IfcDraughtingCalloutRelationship is the relationship between two IfcDraughtingCallout instances.
    /// </summary>
	public class IfcDraughtingCalloutRelationship : IfcEntity
	{
		/// <summary>
		/// Name
		/// </summary>
		private IfcLabel name;

		/// <summary>
		/// Description
		/// </summary>
		private IfcText description;

		/// <summary>
		/// RelatingDraughtingCallout
		/// </summary>
		private IfcId relatingDraughtingCallout;

		/// <summary>
		/// RelatedDraughtingCallout
		/// </summary>
		private IfcId relatedDraughtingCallout;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(name, ref ds.firstAttrib);
			DebugType(description, ref ds.firstAttrib);
			DebugIfcId(relatingDraughtingCallout, ref ds.firstAttrib);
			DebugIfcId(relatedDraughtingCallout, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCDRAUGHTINGCALLOUTRELATIONSHIP";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcpresentationdefinitionresource/lexical/ifcdraughtingcalloutrelationship.htm#IfcDraughtingCalloutRelationship-name" target="_blank">View definition <sup>IfcDraughtingCalloutRelationship.Name </sup>
		/// </a>
		/// </summary>
		public IfcLabel Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcpresentationdefinitionresource/lexical/ifcdraughtingcalloutrelationship.htm#IfcDraughtingCalloutRelationship-description" target="_blank">View definition <sup>IfcDraughtingCalloutRelationship.Description </sup>
		/// </a>
		/// </summary>
		public IfcText Description
		{
			get
			{
				return description;
			}
		}

		/// <summary>
		/// DB_ID identifier to the IfcDraughtingCallout instance, set as <a href="#IfcDraughtingCalloutRelationship.RelatingDraughtingCallout">RelatingDraughtingCallout</a> (IfcDraughtingCalloutRelationship)
		/// </summary>
		public IfcId RelatingDraughtingCallout
		{
			get
			{
				return relatingDraughtingCallout;
			}
		}

		/// <summary>
		/// DB_ID access to defined instance <see>IFCDRAUGHTINGCALLOUTRELATIONSHIP.RelatingDraughtingCallout</see> (IfcDraughtingCalloutRelationship).
		/// </summary>
		/// <returns></returns>
		public IfcDraughtingCallout GetRelatingDraughtingCallout()
		{
			// Returns null when no reference was read, and also when the referenced entity is not
			// a callout.
			return relatingDraughtingCallout == null ? null : ifcDB.GetEntity(relatingDraughtingCallout.DbId) as IfcDraughtingCallout;
		}

		/// <summary>
		/// DB_ID identifier to the IfcDraughtingCallout instance, set as <a href="#IfcDraughtingCalloutRelationship.RelatedDraughtingCallout">RelatedDraughtingCallout</a> (IfcDraughtingCalloutRelationship)
		/// </summary>
		public IfcId RelatedDraughtingCallout
		{
			get
			{
				return relatedDraughtingCallout;
			}
		}

		/// <summary>
		/// DB_ID access to defined instance <see>IFCDRAUGHTINGCALLOUTRELATIONSHIP.RelatedDraughtingCallout</see> (IfcDraughtingCalloutRelationship).
		/// </summary>
		/// <returns></returns>
		public IfcDraughtingCallout GetRelatedDraughtingCallout()
		{
			// Null when unset or when the stored id resolves to something other than a callout.
			return relatedDraughtingCallout == null ? null : ifcDB.GetEntity(relatedDraughtingCallout.DbId) as IfcDraughtingCallout;
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			// This class reads no base attributes, so it starts directly with its own first
			// attribute.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			String str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				name = new IfcLabel(str);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				description = new IfcText(str);
			// The relating callout is never the last attribute, so it is always followed by a
			// comma.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingDraughtingCallout);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// Only the final attribute switches to the closing parenthesis at the outermost level.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedDraughtingCallout);
		}
	};
}
