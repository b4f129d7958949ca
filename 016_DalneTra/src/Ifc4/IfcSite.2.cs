/*
 * Holds a site's reference latitude and longitude as lists of integers, plus an elevation, a
 * land-title label and an address id, all read after the base attributes. DoDebug prints them in
 * read order, and GetSiteAddress resolves the address id through the database. TransferData opens
 * an entity at the outermost level and adds the base data and two of these attributes. It then
 * appends attached data before closing.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSite : IfcSpatialStructureElement
	{
		IfcCompoundPlaneAngleMeasure refLatitude;
		IfcCompoundPlaneAngleMeasure refLongitude;
		IfcLengthMeasure refElevation;
		IfcLabel landTitleNumber;
		IfcId siteAddress;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(refLatitude, ref ds.firstAttrib);
			IfcType.DebugType(refLongitude, ref ds.firstAttrib);
			IfcType.DebugType(refElevation, ref ds.firstAttrib);
			IfcType.DebugType(landTitleNumber, ref ds.firstAttrib);
			DebugIfcId(siteAddress, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSITE";
		}

		public IfcCompoundPlaneAngleMeasure RefLatitude
		{
			get { return refLatitude; }
		}

		public IfcCompoundPlaneAngleMeasure RefLongitude
		{
			get { return refLongitude; }
		}

		public IfcLengthMeasure RefElevation
		{
			get { return refElevation; }
		}

		public IfcLabel LandTitleNumber
		{
			get { return landTitleNumber; }
		}

		public IfcId SiteAddress
		{
			get { return siteAddress; }
		}

		public IfcPostalAddress GetSiteAddress()
		{
			// Returns null when no address id was read, or when the entity found is not an
			// IfcPostalAddress.
			if (siteAddress != null) return ifcDB.GetEntity(siteAddress.DbId) as IfcPostalAddress;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter deli = RStepDelimiter.Komma;

			// Both angle lists are optional; when absent, the field stays unset. When present,
			// each component is read as an IfcInteger with KommaParen until the reader sets ready,
			// and the list end is then read with the outer delimiter.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, deli))
			{
				refLatitude = new IfcCompoundPlaneAngleMeasure();

				bool ready = false;
				while (!ready)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string item, ref ready))
					{
						refLatitude.Add(new IfcInteger(item));
					}
				}

				rs.reader.ReadListEnd(deli);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, deli))
			{
				refLongitude = new IfcCompoundPlaneAngleMeasure();

				bool ready = false;
				while (!ready)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string item, ref ready))
					{
						refLongitude.Add(new IfcInteger(item));
					}
				}

				rs.reader.ReadListEnd(deli);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string b))
			{
				refElevation = new IfcLengthMeasure(b);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string c))
			{
				landTitleNumber = new IfcLabel(c);
			}

			// The address id is the last attribute, so it alone switches to KommaParen, and only
			// for the outermost reader.
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, deli, ref siteAddress);

		}

		public override void TransferData(IfcTransfer ts)
		{
			// At the outermost level EntityBegin can refuse the entity, and then nothing is sent.
			// Raising nesting makes the base add its attributes into this entity instead of
			// opening its own.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// Of this level's attributes, only the elevation and land title are handed to the
			// transfer.
			TypeTransferData(ts, refElevation, "RefElevation");
			TypeTransferData(ts, landTitleNumber, "LandTitleNumber");

			// Attached data and EntityEnd come only from the outermost call, so a caller with
			// raised nesting finishes the entity itself.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}
