/*
 * Holds two axis placements, one at the relating element and an optional one at the related
 * element, plus a reference to a port profile, all read from a STEP record. ReadStep and DoDebug
 * nest around the base call, so only the call at nesting zero closes the record. The profile is
 * stored as an id and resolved on demand through GetProfileOfPort.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcConnectionPortGeometry : IfcConnectionGeometry
	{
		private IfcAxis2Placement locationAtRelatingElement;
		private IfcAxis2Placement locationAtRelatedElement;
		private IfcId profileOfPort;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(locationAtRelatingElement, ref ds.firstAttrib);
			DebugSelect(locationAtRelatedElement, ref ds.firstAttrib);
			DebugIfcId(profileOfPort, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCCONNECTIONPORTGEOMETRY";
		}

		public IfcAxis2Placement LocationAtRelatingElement
		{
			get { return locationAtRelatingElement; }
		}

		public IfcAxis2Placement LocationAtRelatedElement
		{
			get { return locationAtRelatedElement; }
		}

		public IfcId ProfileOfPort
		{
			get { return profileOfPort; }
		}

		/// <summary>
		/// Looks the id up in the shared database. An unset id gives null, and the as cast also
		/// gives null when the entity found is not a profile.
		/// </summary>
		public IfcProfileDef GetProfileOfPort()
		{

			if (profileOfPort != null)
				return ifcDB.GetEntity(profileOfPort.DbId) as IfcProfileDef;
			return null;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase ifcBase))
			{
				locationAtRelatingElement = new IfcAxis2Placement(ifcBase);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
			{
				locationAtRelatedElement = new IfcAxis2Placement(ifcBase);
			}
			// Both placements keep the plain comma; only the profile, as the last attribute, may
			// meet the record's closing paren.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref profileOfPort);
		}

	}
}
