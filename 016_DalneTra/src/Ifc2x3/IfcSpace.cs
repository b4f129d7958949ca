/*
 * Represents a space within the spatial structure, adding whether it is interior or exterior and
 * an optional elevation with flooring to the inherited attributes. ReadStep parses these after the
 * base attributes, DoDebug prints them, and TransferData sends them as an entity through
 * IfcTransfer. Each method raises a nesting counter around its base call. This way only the
 * outermost call reads the closing parenthesis, ends the printed line, or opens and closes the
 * transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpace : IfcSpatialStructureElement
    {
        /*
         ENTITY IfcSpace 
      SUBTYPE OF ( IfcSpatialStructureElement );   
         InteriorOrExteriorSpace : IfcInternalOrExternalEnum;
         ElevationWithFlooring : OPTIONAL IfcLengthMeasure;
		*/

        IfcInternalOrExternalEnum interiorOrExteriorSpace;
        IfcLengthMeasure elevationWithFlooring;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(interiorOrExteriorSpace.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(elevationWithFlooring, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSPACE";
        }

        public IfcInternalOrExternalEnum InteriorOrExteriorSpace { get { return interiorOrExteriorSpace; } }
        public IfcLengthMeasure ElevationWithFlooring { get { return elevationWithFlooring; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            // The enum is required, but text that fails to parse leaves interiorOrExteriorSpace at
            // 0, the same value it has when never read.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string sbuf))
                Enum.TryParse(sbuf, out interiorOrExteriorSpace);

            // Elevation is the last attribute, so it takes the closing-parenthesis delimiter only
            // when this class is outermost.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                elevationWithFlooring = new IfcLengthMeasure(sbuf);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin refuses the entity, nothing at all is transferred, including attached
            // data.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet on, a value of 0 is omitted; any other value is added.
            if (!ts.IgnoreEnumsNotSet() || interiorOrExteriorSpace != 0)
                ts.AddEnum("InteriorOrExteriorSpace", interiorOrExteriorSpace.ToString());
            TypeTransferData(ts, elevationWithFlooring, "ElevationWithFlooring");

            // Attached data is transferred once, by the outermost class, just before the entity is
            // closed.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
