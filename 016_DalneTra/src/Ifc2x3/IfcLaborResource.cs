/*
 * Adds an optional skill set text to IfcConstructionResource and carries it through STEP reading,
 * debug printing and data transfer. Each of these methods lets the base class handle its
 * attributes first, with nesting raised, and then handles the skill set. Only the outermost level
 * finishes the record or the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLaborResource : IfcConstructionResource // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcText skillSet = null;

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

            DebugType(skillSet, ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLABORRESOURCE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcText SkillSet
        {
            get
            {
                return skillSet;
            }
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
            // The skill set is the only own attribute, so at the outermost level it is read with
            // KommaParen as the record's last value.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            String binaryStr;

            // The attribute is optional, so skillSet stays null if nothing is read.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                skillSet = new IfcText(binaryStr);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is written if EntityBegin returns false at the outermost level.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The field is passed as it is, null included, so TypeTransferData decides what to
            // emit for an absent skill set.
            TypeTransferData(ts, skillSet, "SkillSet");

            // Attached data and EntityEnd close the entity only at the outermost level.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

    }

}
