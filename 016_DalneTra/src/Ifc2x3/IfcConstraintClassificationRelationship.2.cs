/*
 * Links one constraint, kept as an id, to a set of classification notation selects, each read as
 * an id or named type and wrapped. The set is the last attribute, so ReadStep switches to the
 * closing delimiter before reading it when nesting is zero, and ReadListEnd uses that delimiter.
 * DoDebug prints the constraint id, then the set in its own parentheses, and closes the record at
 * nesting zero.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConstraintClassificationRelationship : IfcEntity
    {
        private IfcId classifiedConstraint;
        private SetOf_IfcClassificationNotationSelect_1_n relatedClassifications;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(classifiedConstraint, ref ds.firstAttrib);
            // Separate flag so the first item in the set gets no leading separator, independent of
            // the attribute separators.
            bool firstItem = true;
            if (DebugListOpen(RelatedClassifications, ref ds.firstAttrib))
            {
                foreach (IfcClassificationNotationSelect select in RelatedClassifications)
                {
                    DebugSelect(select, ref firstItem);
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
            return "IFCCONSTRAINTCLASSIFICATIONRELATIONSHIP";
        }

        public IfcId ClassifiedConstraint
        {
            get { return classifiedConstraint; }
        }

        /// <summary>
        /// Resolves the id through the shared database; returns null when the id is unset or the
        /// entity found is not a constraint.
        /// </summary>
        public IfcConstraint GetClassifiedConstraint()
        {
            if (classifiedConstraint != null)
                return ifcDB.GetEntity(classifiedConstraint.DbId) as IfcConstraint;
            return null;
        }


        public SetOf_IfcClassificationNotationSelect_1_n RelatedClassifications
        {
            get { return relatedClassifications; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref classifiedConstraint);

            // The set is the final attribute, so when no subclass follows it must finish on the
            // record's closing paren; switching before ReadListBegin lets ReadListEnd consume it.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatedClassifications = new SetOf_IfcClassificationNotationSelect_1_n();
                IfcBase ifcBase;
                bool hadError = false;
                // Loops until the reader sets hadError; each successful read adds a new select
                // wrapping the id or named type, read with comma-or-paren so the last item can
                // meet the set's closing paren.
                while (!hadError)
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref hadError))
                        relatedClassifications.Add(new IfcClassificationNotationSelect(ifcBase));
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

    }
}
