/*
 * Holds an entity that refers to a person and an organization by database id. It reads both
 * references from a STEP record after the base class attributes, prints them in the debug dump,
 * and resolves them through ifcDB on request. Reading and debug printing first hand over to the
 * base class with the nesting counter raised, so the base does not treat its own attributes as the
 * last ones in the record.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcActor : IfcObject
    {
        #region FIELDS

        IfcId thePerson;
        IfcId theOrganization;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(thePerson, ref ds.firstAttrib);
            DebugIfcId(theOrganization, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCACTOR"; }
        #endregion

        #region ATTRIBUTES

        public IfcId ThePerson { get { return thePerson; } }

        /// <summary>
        /// Looks up the stored id through ifcDB. A null id returns null without a lookup, and the
        /// as cast also yields null when the entity found is not an IfcPerson.
        /// </summary>
        public IfcPerson GetTheperson()
        {
            if (thePerson != null)
                return ifcDB.GetEntity(thePerson.DbId) as IfcPerson;
            return null;
        }

        public IfcId TheOrganization { get { return theOrganization; } }

        public IfcOrganization GetTheorganization()
        {
            if (theOrganization != null)
                return ifcDB.GetEntity(theOrganization.DbId) as IfcOrganization;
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

            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, deli, ref thePerson);

            // Only the outermost ReadStep in the call chain sees nesting 0. When a subclass
            // reaches this method through its base call, more attributes follow the organization,
            // so the organization must stop at a comma alone.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, deli, ref theOrganization);
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
