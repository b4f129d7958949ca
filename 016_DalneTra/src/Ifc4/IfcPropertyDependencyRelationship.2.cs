/*
 * Links two properties by database id, one depending on the other, with an optional expression
 * text. ReadStep parses these after the inherited relationship attributes, and DoDebug prints them
 * in the same order. The Get methods turn the stored ids into IfcProperty objects through ifcDB,
 * while the plain properties expose the raw ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertyDependencyRelationship : IfcResourceLevelRelationship
    {
        /// <summary>
        /// Both ids are Required in STEP and are read in this order: depending first, then
        /// dependant.
        /// </summary>
        private IfcId dependingProperty;
        private IfcId dependantProperty;
        private IfcText expression;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(this.dependingProperty, ref ds.firstAttrib);
            DebugIfcId(this.dependantProperty, ref ds.firstAttrib);
            IfcType.DebugType(this.expression, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYDEPENDENCYRELATIONSHIP";
        }

        public IfcId DependingProperty { get => dependingProperty; }
        public IfcProperty GetDependingProperty()
        {
            // Returns null when the id is unset, or when GetEntity yields null or an entity that
            // is not an IfcProperty, because of the as cast.
            return (dependingProperty != null) ? ifcDB.GetEntity(dependingProperty.DbId) as IfcProperty : null;
        }
        public IfcId DependantProperty { get => dependantProperty; }
        public IfcProperty GetDependantProperty()
        {
            // Resolved the same way as the depending property, by DbId through ifcDB.
            return (dependantProperty != null) ? ifcDB.GetEntity(dependantProperty.DbId) as IfcProperty : null;
        }
        public IfcText Expression { get => expression; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.dependingProperty);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.dependantProperty);
            // The optional expression closes the attribute list, so at the outermost level its
            // delimiter may be the closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sAttrib))
            {
                this.expression = new IfcText(sAttrib);
            }
        }
    };
}
