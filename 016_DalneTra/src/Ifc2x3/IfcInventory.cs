/*
 * Models an inventory group read from STEP after the IfcGroup attributes. It holds an enum type, a
 * jurisdiction select, a set of responsible persons, and three references stored as IfcId values.
 * The references are kept as ids and resolved on demand through ifcDB by the Get methods, which
 * return null when the id is unset or the found entity is of another type. TransferData writes the
 * base attributes and then only the inventory type and the jurisdiction. It wraps this output in
 * EntityBegin and EntityEnd only at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcInventory : IfcGroup // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcInventoryTypeEnum inventoryType;
        private IfcActorSelect jurisdiction = null;
        /// <summary>
        /// Filled by ReadStep with the IfcId of each list item; remains null when the list is not
        /// opened.
        /// </summary>
        private SetOf_IfcPerson_1_n responsiblePersons = null;
        private IfcId lastUpdateDate = null;
        private IfcId currentValue = null;
        private IfcId originalValue = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The "G" format prints the enum member's name, or the numeric value for a value that
            // has no named member.
            DebugEnum(inventoryType.ToString("G"), ref ds.firstAttrib);
            DebugSelect(jurisdiction, ref ds.firstAttrib);
            // Kept apart from firstAttrib so the items inside the list track their own first-item
            // state.
            bool firstItem = true;
            // DebugListOpen decides from the list and the shared flag whether the list is printed;
            // only then are its items written and the list closed with a parenthesis.
            if (DebugListOpen(ResponsiblePersons, ref ds.firstAttrib))
            {
                foreach (IfcId arrayItem in ResponsiblePersons)
                    DebugIfcId(arrayItem, ref firstItem);
                System.Console.Write(")");
            }
            DebugIfcId(lastUpdateDate, ref ds.firstAttrib);
            DebugIfcId(currentValue, ref ds.firstAttrib);
            DebugIfcId(originalValue, ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCINVENTORY";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcInventoryTypeEnum InventoryType
        {
            get
            {
                return inventoryType;
            }
        }
        public IfcActorSelect Jurisdiction
        {
            get
            {
                return jurisdiction;
            }
        }
        public SetOf_IfcPerson_1_n ResponsiblePersons
        {
            get
            {
                return responsiblePersons;
            }
        }
        public IfcId LastUpdateDate
        {
            get
            {
                return lastUpdateDate;
            }
        }
        public IfcCalendarDate GetLastUpdateDate()
        {
            // A null id means the reference is absent, so no lookup is made; the as cast also
            // yields null if the stored entity is of another type.
            if (lastUpdateDate != null)
                return ifcDB.GetEntity(lastUpdateDate.DbId) as IfcCalendarDate;
            return null;
        }
        public IfcId CurrentValue
        {
            get
            {
                return currentValue;
            }
        }
        public IfcCostValue GetCurrentValue()
        {
            // Same lookup as GetLastUpdateDate, cast to IfcCostValue instead.
            if (currentValue != null)
                return ifcDB.GetEntity(currentValue.DbId) as IfcCostValue;
            return null;
        }
        public IfcId OriginalValue
        {
            get
            {
                return originalValue;
            }
        }
        public IfcCostValue GetOriginalValue()
        {
            if (originalValue != null)
                return ifcDB.GetEntity(originalValue.DbId) as IfcCostValue;
            return null;
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            String binaryStr;

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, curDelimiter, out binaryStr))
                Enum.TryParse(binaryStr, out inventoryType);
            IfcBase jurisdictionEntity;
            // The jurisdiction may be either a reference or a typed value, so the generic reader
            // returns an IfcBase that the select then wraps.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, curDelimiter, out jurisdictionEntity))
                jurisdiction = new IfcActorSelect(jurisdictionEntity);
            // Once the list is opened, items are read with KommaParen because any item may be
            // followed by the list's closing parenthesis; the loop stops when ReadIfcId reports
            // the last item through isLast.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, curDelimiter))
            {
                responsiblePersons = new SetOf_IfcPerson_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    IfcId itemEntity;
                    // Items that are not read are skipped rather than added as null.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out itemEntity, ref isLast))
                        responsiblePersons.Add(itemEntity);
                }
                // The attribute-level delimiter is used to consume what follows the list in the
                // record.
                rs.reader.ReadListEnd(curDelimiter);
            }
            // ReadNextIfcId fills the field directly through ref.
            ReadNextIfcId(rs, RStepOccurrence.Required, curDelimiter, ref lastUpdateDate);
            ReadNextIfcId(rs, RStepOccurrence.Optional, curDelimiter, ref currentValue);
            // The original value is the last attribute, so it takes KommaParen only at the
            // outermost level.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, curDelimiter, ref originalValue);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin is called only at the outermost level; if it returns false, nothing is
            // written for this entity.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // When IgnoreEnumsNotSet is true, a NOTDEFINED type is left out; otherwise the enum is
            // always added.
            if (!ts.IgnoreEnumsNotSet() || inventoryType != IfcInventoryTypeEnum.NOTDEFINED)
                ts.AddEnum("InventoryType", inventoryType.ToString("G"));
            SelectTransferData(ts, jurisdiction, "Jurisdiction");

            // Attached data and the entity end are written once, by the outermost call, after the
            // base and own attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

    }

}
