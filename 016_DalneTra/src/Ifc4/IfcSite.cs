/*
 * Models a site: reference latitude and longitude as lists of integers, a reference elevation, a
 * land title number and a reference to a postal address. These are read from a STEP record after
 * the inherited spatial-element attributes. Each angle list is read in three steps: a list begin,
 * an element loop, then a list end. The address is stored as an id, and GetSiteAddress resolves it
 * through ifcDB. TransferData sends the inherited data plus some of these attributes, and only at
 * the top level adds the attached data and ends the entity.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSite : IfcSpatialStructureElement
    {
        //attribute fields:
        private IfcCompoundPlaneAngleMeasure? refLatitude;
        private IfcCompoundPlaneAngleMeasure? refLongitude;
        private IfcLengthMeasure? refElevation;
        private IfcLabel? landTitleNumber;
        private IfcId? siteAddress;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType(refLatitude, ref ds.firstAttrib);
            DebugType(refLongitude, ref ds.firstAttrib);
            DebugType(refElevation, ref ds.firstAttrib);
            DebugType(landTitleNumber, ref ds.firstAttrib);
            DebugIfcId(siteAddress, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSITE";
        }

        //******************************************************************

        public IfcCompoundPlaneAngleMeasure? RefLatitude
        { get { return refLatitude; } }

        public IfcCompoundPlaneAngleMeasure? RefLongitude
        { get { return refLongitude; } }

        public IfcLengthMeasure? RefElevation
        { get { return refElevation; } }

        public IfcLabel? LandTitleNumber
        { get { return landTitleNumber; } }

        public IfcId? SiteAddress
        { get { return siteAddress; } }

        public IfcPostalAddress? GetSiteAddress()
        {
            // The as cast returns null when the id leads to an entity that is not an
            // IfcPostalAddress.
            return siteAddress == null ? null :
                ifcDB.GetEntity(siteAddress.DbId) as IfcPostalAddress;
        }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base ends its last inherited attribute on a comma, because
            // the site attributes follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // ReadListBegin reports whether a list is present; the measure is created only then,
            // so an absent latitude leaves the field null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                refLatitude = new IfcCompoundPlaneAngleMeasure();
                // Elements are read until ReadAttrib sets end through its ref flag; each element
                // may stop at a comma or at the list's closing parenthesis, hence KommaParen.
                for (bool end = false; !end; )
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, 
                        RStepDelimiter.KommaParen, out string? s, ref end))
                        refLatitude.Add(new IfcInteger(s));
                }
                // The delimiter after the list is a plain comma, because further attributes
                // follow.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                refLongitude = new IfcCompoundPlaneAngleMeasure();
                for (bool end = false; !end; )
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out string? s, ref end))
                        refLongitude.Add(new IfcInteger(s));
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out string? sbuf))
                refElevation = new IfcLengthMeasure(sbuf);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out sbuf))
                landTitleNumber = new IfcLabel(sbuf);
            // siteAddress is the last attribute, so a top-level read lets it end at the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref siteAddress);
        }

        //******************************************************************

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; a refused begin skips the whole transfer.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Of this class's own attributes, only the elevation and the land title number are
            // passed to the transfer.
            TypeTransferData(ts, refElevation, "RefElevation");
            TypeTransferData(ts, landTitleNumber, "LandTitleNumber");
            if (ts.nesting == 0)
            {
                // TransferAttached runs once, in the outermost call, before the entity is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
