/*
 * Holds a space program: an identifier, maximum, minimum and standard required areas, and an
 * optional reference to the spatial structure element where it is requested. ReadStep parses the
 * five attributes in record order after the base ones, and DoDebug prints all five. TransferData
 * sends the identifier and the three areas as an entity. GetRequestedLocation resolves the stored
 * reference through the database. The nesting counter decides which call opens and closes the
 * record and the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpaceProgram : IfcControl
    {
        /*
         ENTITY IfcSpaceProgram 
      SUBTYPE OF ( IfcControl );   
         SpaceProgramIdentifier : IfcIdentifier;
         MaxRequiredArea : OPTIONAL IfcAreaMeasure;
         MinRequiredArea : OPTIONAL IfcAreaMeasure;
         RequestedLocation : OPTIONAL IfcSpatialStructureElement;
         StandardRequiredArea : IfcAreaMeasure;
		*/

        IfcIdentifier spaceProgramIdentifier;
        IfcAreaMeasure maxRequiredArea;
        IfcAreaMeasure minRequiredArea;
        /// <summary>
        /// A reference by database id, resolved on demand by GetRequestedLocation rather than at
        /// read time.
        /// </summary>
        IfcId requestedLocation;
        IfcAreaMeasure standardRequiredArea;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(spaceProgramIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(maxRequiredArea, ref ds.firstAttrib);
            IfcType.DebugType(minRequiredArea, ref ds.firstAttrib);
            DebugIfcId(requestedLocation, ref ds.firstAttrib);
            IfcType.DebugType(standardRequiredArea, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSPACEPROGRAM";
        }

        public IfcIdentifier SpaceProgramIdentifier { get { return spaceProgramIdentifier; } }
        public IfcAreaMeasure MaxRequiredArea { get { return maxRequiredArea; } }
        public IfcAreaMeasure MinRequiredArea { get { return minRequiredArea; } }
        public IfcId RequestedLocation { get { return requestedLocation; } }
        public IfcSpatialStructureElement GetRequestedLocation()
        {
            // Returns null when no location was read, or when the entity found is not an
            // IfcSpatialStructureElement.
            if (requestedLocation != null)
                return ifcDB.GetEntity(requestedLocation.DbId) as IfcSpatialStructureElement;
            return null;
        }
        public IfcAreaMeasure StandardRequiredArea { get { return standardRequiredArea; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            // Attributes are read strictly in record order, each call consuming one field.
            // Reordering these calls would shift every following value into the wrong field.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string sbuf))
                spaceProgramIdentifier = new IfcIdentifier(sbuf);
            // An absent optional area leaves its field untouched instead of setting it to zero.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                maxRequiredArea = new IfcAreaMeasure(sbuf);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                minRequiredArea = new IfcAreaMeasure(sbuf);
            // The reference is filled through the ref parameter instead of a string buffer.
            ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref requestedLocation);

            // The standard required area is the last attribute, so at the outermost level it must
            // be followed by the record's closing parenthesis.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out sbuf))
                standardRequiredArea = new IfcAreaMeasure(sbuf);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Each value is added under its own attribute name, after the attributes the base
            // class added.
            TypeTransferData(ts, spaceProgramIdentifier, "SpaceProgramIdentifier");
            TypeTransferData(ts, maxRequiredArea, "MaxRequiredArea");
            TypeTransferData(ts, minRequiredArea, "MinRequiredArea");
            TypeTransferData(ts, standardRequiredArea, "StandardRequiredArea");

            // Attached data and EntityEnd belong to the outermost call only, matching the
            // EntityBegin above.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
