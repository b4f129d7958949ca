/*
 * Energy property sets add an energy sequence enum and an optional user-defined sequence label to
 * the property set definition base. ReadStep fills both after the base attributes. TransferData
 * emits them inside a property definition record whose begin and end are issued only at top level.
 * Debug output prints them after the base's output.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEnergyProperties : IfcPropertySetDefinition
    {
        /// <summary>
        /// Stays at the enum's zero value when the attribute is absent or its text does not parse,
        /// and TransferData can treat that zero as unset.
        /// </summary>
        private IfcEnergySequenceEnum energySequence;
        private IfcLabel userDefinedEnergySequence;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(energySequence.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedEnergySequence, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCENERGYPROPERTIES";
        }

        public IfcEnergySequenceEnum EnergySequence
        {
            get { return energySequence; }
        }

        public IfcLabel UserDefinedEnergySequence
        {
            get { return userDefinedEnergySequence; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrValue = null;
            // Both attributes are optional, so a missing value simply leaves the field as it was.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                // On a failed parse, TryParse writes the default (zero) into energySequence.
                Enum.TryParse<IfcEnergySequenceEnum>(attrValue, out energySequence);
            }
            // The label is the last attribute, so it may close the record, but only when this
            // class is the outermost reader.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                userDefinedEnergySequence = new IfcLabel(attrValue);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The transfer target can decline property definitions altogether, and then nothing is
            // emitted, not even the base attributes.
            if (!ts.TransferPropertyDefinition())
            {
                return;
            }

            if (ts.nesting == 0)
            {
                // The record is keyed by this type's string and the inherited Name value, and it
                // is skipped if the target refuses to open it.
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A zero enum is left out only when the target asks to ignore unset enums. Otherwise
            // the value's name from ToString("G") is added.
            if (!ts.IgnoreEnumsNotSet() || energySequence != 0)
            {
                ts.AddEnum("EnergySequence", energySequence.ToString("G"));
            }
            IfcBase.TypeTransferData(ts, userDefinedEnergySequence, "UserDefinedEnergySequence");
            if (ts.nesting == 0)
            {
                // Closing happens only at top level, after the base and own attributes.
                ts.PropertyDefinitionEnd();
            }
        }
    }
}
