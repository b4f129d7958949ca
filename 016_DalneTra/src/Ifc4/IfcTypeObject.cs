/*
 * Reads, prints and transfers the two attributes IfcTypeObject adds after those of
 * IfcObjectDefinition: an optional identifier and an optional set of ids. ReadStep, DoDebug and
 * TransferData raise the shared nesting counter by one, run the base method, then lower the
 * counter again. The base therefore knows it is not the outermost call, and this class handles its
 * own attributes after the inherited ones. Only the call at nesting 0 closes the record.
 * Subclasses in this document repeat the same pattern, so the counter is back at 0 in whichever
 * class started the call.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcTypeObject
    public class IfcTypeObject : IfcObjectDefinition
    {
        //  IfcIdentifier[0:1]
        private IfcIdentifier applicableOccurrence;

        // SET [0:?] OF IfcPropertySetDefinition
        private SetOf_IfcPropertySetDefinition_1_n hasPropertySets;

        /// <summary>
        /// Prints the inherited attributes first, then the identifier and the id set in read order;
        /// ds.firstAttrib carries across the base call so separators continue correctly.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(applicableOccurrence, ref ds.firstAttrib);
            bool firstItem = true;
            // The list is printed only when DebugListOpen reports it open; its own closing
            // parenthesis is written here, separate from the record's.
            if (DebugListOpen(HasPropertySets, ref ds.firstAttrib))
            {
                foreach (IfcId v in HasPropertySets)
                    DebugIfcId(v, ref firstItem);
                Console.Write(")");
            }
            // Only the outermost call ends the record line; nested calls leave it open for the
            // subclass's attributes.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTYPEOBJECT";
        }

        public IfcIdentifier ApplicableOccurrence
        { get { return applicableOccurrence; } }

        public SetOf_IfcPropertySetDefinition_1_n HasPropertySets
        { get { return hasPropertySets; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Attributes that have more attributes after them end with a plain comma.
            RStepDelimiter d = RStepDelimiter.Komma;

            // IfcIdentifier [0:1]
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string s))
                applicableOccurrence = new IfcIdentifier(s);

            // At nesting 0 the set is the last attribute of the record, so its delimiter also
            // takes the record's closing parenthesis; called from a subclass, nesting is 1 and a
            // comma follows instead.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // SET [0:?] OF IfcPropertySetDefinition
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                // Allocated only once the list opens, so HasPropertySets stays null when the
                // attribute is omitted.
                hasPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
                bool end = false;
                while (!end)
                {
                    // Each element ends with a comma or the list's closing parenthesis; the loop
                    // runs until ReadIfcId sets end, and elements it reports as not read are not
                    // added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref end))
                        hasPropertySets.Add(id);
                }
                rs.reader.ReadListEnd(d);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and if EntityBegin returns false nothing
            // at all is transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            IfcType.TypeTransferData(ts, applicableOccurrence, "ApplicableOccurrence");
            if (ts.nesting == 0)
            {
                // Attached data and EntityEnd follow all inherited and own attributes, once, from
                // the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcTypeObject() : base()
        {
        }
    }
}
