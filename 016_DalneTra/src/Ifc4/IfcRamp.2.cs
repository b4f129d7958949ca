/*
 * Carries the optional predefined type of a ramp element on top of IfcBuildingElement. ReadStep
 * parses the enum, DoDebug prints its name, and TransferData adds it to an entity on the transfer
 * target. Each pass first calls the base inside a raised depth counter. Only the outermost call
 * therefore closes the record and transfers attached data.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRamp  
    public class IfcRamp : IfcBuildingElement
    {
        // ATTRIBUTE PredefinedType : OPTIONAL IfcRampTypeEnum
        private IfcRampTypeEnum predefinedType;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The raised depth keeps the base from printing the closing parenthesis; this level
            // prints it at depth zero.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // predefinedType : OPTIONAL IfcRampTypeEnum (enum)
            DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRAMP";
        }

        //-----------------------------------------------------------

        public IfcRampTypeEnum PredefinedType
        {
            get { return this.predefinedType; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            // As the last attribute, the enum may end the record with a closing parenthesis when
            // read at depth zero.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            string enumString;
            // predefinedType : OPTIONAL IfcRampTypeEnum
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out enumString))
            {
                // A token that names no member makes TryParse store the default, numeric zero. A
                // false result from ReadNextEnum leaves the field unchanged.
                Enum.TryParse(enumString, out this.predefinedType);
            }

        }

        //-----------------------------------------------------------

        public override void TransferData(DalneTra.Core.IfcTransfer ts)
        {

            // A false EntityBegin at the outermost level cancels the whole transfer, including the
            // base attributes.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(this.TypeString()))
                {
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet true, NOTDEFINED is left out; otherwise the member name is
            // always added.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.predefinedType != IfcRampTypeEnum.NOTDEFINED))
            {
                ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Attached data is sent and the entity ended only at depth zero, after all
                // inherited attributes.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}  // DalneTra.Ifc4
