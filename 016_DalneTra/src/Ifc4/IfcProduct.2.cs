/*
 * Adds references to an object placement and to a representation, stored as database ids and
 * resolved on request through ifcDB. ReadStep reads both after the base attributes and DoDebug
 * prints them. TransferData passes through to the base, and does so only when a subclass has
 * raised the nesting counter.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProduct : IfcObject
    {
        #region FIELDS

        IfcId objectPlacement;
        IfcId representation;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(objectPlacement, ref ds.firstAttrib);
            DebugIfcId(representation, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRODUCT"; }
        #endregion

        #region ATTRIBUTES

        public IfcId ObjectPlacement { get { return objectPlacement; } }

        /// <summary>
        /// Returns null for a missing id. A found entity of another type also yields null because
        /// of the as cast.
        /// </summary>
        public IfcObjectPlacement GetObjectPlacement()
        {
            if (objectPlacement != null)
                return ifcDB.GetEntity(objectPlacement.DbId) as IfcObjectPlacement;
            return null;
        }

        public IfcId Representation { get { return representation; } }

        /// <summary>
        /// Uses the same lookup as GetObjectPlacement, typed to IfcProductRepresentation.
        /// </summary>
        public IfcProductRepresentation GetRepresentation()
        {
            if (representation != null)
                return ifcDB.GetEntity(representation.DbId) as IfcProductRepresentation;
            return null;
        }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, deli, ref objectPlacement);

            // The representation is the last attribute only when no subclass is reading around
            // this call.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, deli, ref representation);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            // A bare IfcProduct writes nothing. For subclass calls, only the base attributes are
            // forwarded from here.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
