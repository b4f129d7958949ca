/*
 * Extends the spatial structure element with a reference latitude and longitude read as integer
 * lists, a reference elevation, a land title number and a postal address reference. ReadStep and
 * DoDebug handle the inherited attributes first under a raised nesting counter. GetSiteAddress
 * resolves the address id on demand. Of this type's own attributes, TransferData passes on only
 * the elevation and the land title number, after the inherited ones.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSite), "DalneTra.Ifc2x3.IfcSite")]
	public class IfcSite : IfcSpatialStructureElement 
	{
		/// <summary>
		/// Built item by item from a STEP list of integers; it is created only when that list is
		/// present.
		/// </summary>
		private IfcCompoundPlaneAngleMeasure	refLatitude;
		private IfcCompoundPlaneAngleMeasure	refLongitude;
		private IfcLengthMeasure				refElevation;
		private IfcLabel						landTitleNumber;
		private IfcId							siteAddress;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(refLatitude, ref ds.firstAttrib);
			IfcType.DebugType(refLongitude, ref ds.firstAttrib);
			IfcType.DebugType(refElevation, ref ds.firstAttrib);
			IfcType.DebugType(landTitleNumber, ref ds.firstAttrib);
			DebugIfcId(siteAddress,  ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSITE"; }
		public IfcCompoundPlaneAngleMeasure RefLatitude {get{ return refLatitude;}}
		public IfcCompoundPlaneAngleMeasure RefLongitude {get{ return refLongitude;}}
		public IfcLengthMeasure RefElevation {get{ return refElevation;}}
		public IfcLabel LandTitleNumber {get{ return landTitleNumber;}}
		public IfcId SiteAddress { get { return siteAddress; } }
        // Returns null if this is not a persistent object
        public IfcPostalAddress GetSiteAddress()
        {
            // A null id gives null. Otherwise the entity with that DbId is cast with as, so an
            // entity that is not an IfcPostalAddress also gives null.
            if (siteAddress != null) return ifcDB.GetEntity(siteAddress.DbId) as IfcPostalAddress;
            return null;
        }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string theString;
			// Attribute	refLatitude
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				// Both coordinate lists are optional, and when ReadListBegin returns false the
				// field is not created.
				refLatitude = new IfcCompoundPlaneAngleMeasure();
				bool eol = false;
				while(!eol)
				{
					// Each element's text is parsed as an IfcInteger. Elements the reader does not
					// return are skipped, and the loop ends when eol is set.
					if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out theString, ref eol))
					refLatitude.Add(new IfcInteger(theString));
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// Attribute	refLongitude
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				refLongitude = new IfcCompoundPlaneAngleMeasure();
				bool eol = false;
				while(!eol)
				{
				if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out theString, ref eol))
					refLongitude.Add(new IfcInteger(theString));
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// Attribute refElevation
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
			{
				refElevation = new IfcLengthMeasure(theString);
			}
			// Attribute landTitleNumber
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
			{
				landTitleNumber = new IfcLabel(theString);
			}
			// SiteAddress is last, so the closing-parenthesis delimiter applies only to the
			// outermost call.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute SiteAddress
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref siteAddress);
		} //ReadStep()

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return; 
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// RefLatitude, RefLongitude and SiteAddress are not passed to the transfer here; only
			// these two values are.
			IfcBase.TypeTransferData(ts, refElevation, "RefElevation");
			IfcBase.TypeTransferData(ts, landTitleNumber, "LandTitleNumber");
			if (ts.nesting == 0)
			{
				// At top level, attached data follows this type's attributes and comes before the
				// entity is ended.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		} //TransferData()
	} // IfcSite
} // Ifc2x3
