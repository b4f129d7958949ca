/*
 * Represents a resource type with three optional text attributes: an identification, a long
 * description and a resource type label. ReadStep runs the IfcTypeObject reader first with nesting
 * raised, then reads the three in order. Only the third uses the closing delimiter when this class
 * is outermost. DoDebug prints them after the inherited output and ends an outermost dump with "
 * ... ". TransferData adds the three after the base transfer when it runs nested under a subclass.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTypeResource : IfcTypeObject
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcIdentifier identification;  // Definition from IfcTypeResource
        private IfcText longDescription;  // Definition from IfcTypeResource
        private IfcLabel resourceType;  // Definition from IfcTypeResource
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Keeps the base dump from closing the line before these attributes are printed.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(identification, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);
            IfcType.DebugType(resourceType, ref ds.firstAttrib);

            // The outermost dump ends with " ... " instead of a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCTYPERESOURCE";
        }

        #region Attribute properties (getter only)
        public IfcIdentifier Identification { get { return identification; } }
        public IfcText LongDescription { get { return longDescription; } }
        public IfcLabel ResourceType { get { return resourceType; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string step4List;


            // All three reads are Optional, so an absent value leaves its field unassigned. The
            // order is identification, longDescription, resourceType.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                identification = new IfcIdentifier(step4List);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                longDescription = new IfcText(step4List);
            }

            // resourceType ends the record, so it alone switches to KommaParen at nesting 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                resourceType = new IfcLabel(step4List);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0))
            {
                return;
            }

            // Runs at the caller's nesting, above zero here, so IfcTypeObject adds inherited
            // attributes without opening or closing the entity.
            base.TransferData(ts);

            // Own attributes follow the inherited ones, in the order they are read.
            TypeTransferData(ts, identification, "Identification");
            TypeTransferData(ts, longDescription, "LongDescription");
            TypeTransferData(ts, resourceType, "ResourceType");
        }
        #endregion
        #endregion
    }
}
