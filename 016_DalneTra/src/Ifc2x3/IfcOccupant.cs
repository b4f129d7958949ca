/*
 * Adds a required predefined occupant type to an actor. It reads the enum after the inherited
 * attributes, prints it, and transfers it under "PredefinedType" subject to the unset-enum
 * setting. The shared nesting counter keeps inherited calls from opening or closing the record or
 * entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcOccupant : IfcActor
    {
        private IfcOccupantTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCOCCUPANT"; }

        #region Getter_Setter
        public IfcOccupantTypeEnum PredefinedType { 
            get { return predefinedType; }
        }
        #endregion Getter_Setter

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string str;
            // Parsing failure is silent and leaves predefinedType at the enum's zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out predefinedType);
        }

        /// <summary>
        /// The entity is opened under "IFCOCCUPANT" only at the outermost call, and nothing is
        /// written if EntityBegin returns false.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Skips the enum only when the transfer ignores unset enums and the value is not_set.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcOccupantTypeEnum.not_set)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
