/*
 * Reads and prints a product's two optional references, placement and representation, after
 * IfcObject's attributes. Either reference can be resolved to an entity through the database. The
 * Get methods return null when the reference is absent or when the stored entity is not of the
 * expected type.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProduct : IfcObject
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(objectPlacement, ref ds.firstAttrib);
            DebugIfcId(representation, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPRODUCT"; }

        private IfcId objectPlacement;
        public IfcId ObjectPlacement { get { return objectPlacement; } }
        public IfcObjectPlacement GetObjectPlacement()
        {
            if (objectPlacement != null)
                return ifcDB.GetEntity(objectPlacement.DbId) as IfcObjectPlacement;
            return null;
        }
        private IfcId representation;
        public IfcId Representation { get { return representation; } }
        public IfcProductRepresentation GetRepresentation()
        {
            if (representation != null)
                return ifcDB.GetEntity(representation.DbId) as IfcProductRepresentation;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Base attributes are read first with nesting raised, so IfcObject's last attribute is
            // followed by a comma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;
            this.ReadNextIfcId(rs, RStepOccurrence.Optional, nextDelimiter, ref objectPlacement);
            // representation is the last attribute here, so for a top-level product it must be
            // followed by the closing parenthesis.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            this.ReadNextIfcId(rs, RStepOccurrence.Optional, nextDelimiter, ref representation);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Called at nesting zero, a plain product transfers nothing; called by a subclass with
            // nesting raised, it adds only IfcObject's data.
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);            
        }
    }
}
