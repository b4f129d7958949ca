/*
 * Relates one constraint to a set of other constraints, with an optional name and description.
 * ReadStep reads the name, the description, the relating constraint id and then the set of
 * constraint ids. Since the set ends the record, the closing delimiter is chosen before the list
 * is opened. GetRelatingConstraint resolves the stored id on demand, and DoDebug prints each
 * attribute, with the set inside its own parentheses.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConstraintRelationship : IfcEntity
    {
        private IfcLabel name;
        private IfcText description;
        private IfcId relatingConstraint;
        private SetOf_IfcConstraint_1_n relatedConstraints;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            DebugIfcId(relatingConstraint, ref ds.firstAttrib);
            // Separate flag so the first set item gets no leading separator, whatever the state of
            // the attribute separators.
            bool firstItem = true;
            if (DebugListOpen(RelatedConstraints, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in RelatedConstraints)
                {
                    DebugIfcId(ifcId, ref firstItem);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCCONSTRAINTRELATIONSHIP";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public IfcId RelatingConstraint
        {
            get { return relatingConstraint; }
        }

        public IfcConstraint GetRelatingConstraint()
        {
            // An unset id gives null, and a found entity that is not a constraint also gives null
            // through the as cast.
            if (relatingConstraint != null)
                return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
            return null;
        }


        public SetOf_IfcConstraint_1_n RelatedConstraints
        {
            get { return relatedConstraints; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
            {
                name = new IfcLabel(attrib);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                description = new IfcText(attrib);
            }
            // The relating constraint is required and stays an unresolved id until
            // GetRelatingConstraint is called.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingConstraint);

            // Switching here, before ReadListBegin, lets ReadListEnd consume the record's closing
            // paren when no subclass has raised the nesting.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatedConstraints = new SetOf_IfcConstraint_1_n();
                bool hadError = false;
                // Each id is read with comma-or-paren so the last can meet the set's closing
                // paren, and reading continues until the reader flags hadError. Reads that return
                // false add nothing.
                while (!hadError)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId val, ref hadError))
                        relatedConstraints.Add(val);
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

    }
}
