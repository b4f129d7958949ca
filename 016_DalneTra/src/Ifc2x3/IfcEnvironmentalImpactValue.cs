/*
 * An applied value extended with an impact type label, an impact category enum and an optional
 * user-defined category label. ReadStep reads these after the base's attributes, in that order.
 * DoDebug prints them in the same order after the base's output, with the enum shown by name.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEnvironmentalImpactValue : IfcAppliedValue
    {
        private IfcLabel impactType;
        /// <summary>
        /// Left at the enum's zero value when the category text fails to parse.
        /// </summary>
        private IfcEnvironmentalImpactCategoryEnum category;
        private IfcLabel userDefinedCategory;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(impactType, ref ds.firstAttrib);
            IfcEntity.DebugEnum(category.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedCategory, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCENVIRONMENTALIMPACTVALUE";
        }

        public IfcLabel ImpactType
        {
            get { return impactType; }
        }

        public IfcEnvironmentalImpactCategoryEnum Category
        {
            get { return category; }
        }

        public IfcLabel UserDefinedCategory
        {
            get { return userDefinedCategory; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the base's last attribute is read with a plain comma, because
            // three attributes of this class follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                impactType = new IfcLabel(attrValue);
            }
            // The category always uses a plain comma because the optional user-defined category
            // comes after it.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrValue))
            {
                Enum.TryParse<IfcEnvironmentalImpactCategoryEnum>(attrValue, out category);
            }
            // Only the last attribute may close the record, and only when this class is the
            // outermost reader.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                userDefinedCategory = new IfcLabel(attrValue);
            }
        }
    }
}
