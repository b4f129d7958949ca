/*
 * Extends extended properties with a required reference to a profile definition, read after the
 * base attributes as the record's last attribute. TransferData sends this entity as a property
 * block, using its own nestingProperty counter, and leaves the content to the base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProfileProperties
    /// </summary>
    public class IfcProfileProperties : IfcExtendedProperties
    {
        // Private fields for properties

        private IfcId profileDefinition;
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(profileDefinition, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROFILEPROPERTIES";
        }

        // Public Properties
        public IfcId ProfileDefinition { get { return profileDefinition; } }
        /// <summary>
        /// Resolves the stored reference through the entity database. It returns null when no
        /// reference was read or when the resolved entity is not a profile definition.
        /// </summary>
        public IfcProfileDef GetProfileDefinition()
        {
            if (profileDefinition != null)
                return ifcDB.GetEntity(profileDefinition.DbId) as IfcProfileDef;
            return null;
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // At nesting zero the reference closes the record. When a subclass has raised nesting,
            // it is followed by a plain comma.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref profileDefinition);
        }


        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is transferred unless the transfer is set to include properties.
            if (!ts.TransferProperty())
                return;

            // Only the outermost call opens the block, named by the type string and the inherited
            // Name value. If PropertyBegin declines, the whole block is skipped and PropertyEnd is
            // never called.
            if (ts.nestingProperty == 0 &&
                    !ts.PropertyBegin(TypeString(), Name.Val))
                return;

            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }


    } // cls

} // ns
