/*
 * Adds two optional references to IfcObject, one to an object placement and one to a product
 * representation, stored as IfcId values. The Get methods resolve them through the shared ifcDB.
 * TransferData does nothing at nesting 0, so products are transferred only through subtypes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProduct : IfcObject
    {
        private IfcId objectPlacement; // OPTIONAL;
        private IfcId representation; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(objectPlacement, ref ds.firstAttrib);
            DebugIfcId(representation, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPRODUCT";
        }

        public IfcId ObjectPlacement
        {
            get { return objectPlacement; }
        }

        public IfcObjectPlacement GetObjectPlacement()
        {
            // Looks the placement up by its DbId. The result is null when the reference is unset
            // or when the entity found is not an IfcObjectPlacement, because of the as cast.
            return objectPlacement != null ? this.ifcDB.GetEntity(objectPlacement.DbId) as IfcObjectPlacement : null;
        }

        public IfcId Representation
        {
            get { return representation; }
        }

        public IfcProductRepresentation GetRepresentation()
        {
            return representation != null ? this.ifcDB.GetEntity(representation.DbId) as IfcProductRepresentation : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref objectPlacement);
            // Representation is the record's last attribute only when no subtype is reading, so
            // only then does it use KommaParen.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref representation);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                return;
            }
            base.TransferData(ts);
        }
    }
}
