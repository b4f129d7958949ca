/*
 * Records that one property depends on another, with an optional name, description and expression
 * text. ReadStep reads both property ids as required attributes and then the three optional texts,
 * with a plain comma delimiter everywhere except the last. DoDebug prints them in the same order,
 * and the two getters resolve the stored ids through the entity database when called.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyDependencyRelationship : IfcEntity
    {
        private IfcId dependingProperty;
        private IfcId dependantProperty;
        private IfcLabel name;
        private IfcText description;
        private IfcText expression;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting stops the base from printing the closing parenthesis. This method
            // prints it once nesting is back to zero.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(dependingProperty, ref ds.firstAttrib);
            DebugIfcId(dependantProperty, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(expression, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYDEPENDENCYRELATIONSHIP";
        }
        public IfcId DependingProperty
        {
            get

            {
                return dependingProperty;
            }
        }
        /// <summary>
        /// Returns null when dependingProperty was never read or when its entity is not an
        /// IfcProperty. GetDependantProperty follows the same rule for the other id.
        /// </summary>
        public IfcProperty GetDependingProperty()
        {
            if (dependingProperty != null)
                return ifcDB.GetEntity(dependingProperty.DbId) as IfcProperty;
            return null;
        }
        public IfcId DependantProperty
        {
            get

            {
                return dependantProperty;
            }
        }
        public IfcProperty GetDependantProperty()
        {
            if (dependantProperty != null)
                return ifcDB.GetEntity(dependantProperty.DbId) as IfcProperty;
            return null;
        }
        public IfcLabel Name
        {
            get

            {
                return name;
            }
        }
        public IfcText Description
        {
            get

            {
                return description;
            }
        }
        public IfcText Expression
        {
            get

            {
                return expression;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // IfcEntity is the direct parent, so there are no base attributes to read and reading
            // starts with the first property id.
            RStepDelimiter d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref dependingProperty);
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref dependantProperty);
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                description = new IfcText(s);
            }
            // Expression closes the attribute list, so at nesting zero its delimiter also accepts
            // the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                expression = new IfcText(s);
            }
        }
    }
}
