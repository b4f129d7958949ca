/*
 * Carries the required predefined type of a ramp flight type on top of IfcBuildingElementType.
 * ReadStep parses the enum token, DoDebug prints its name, and TransferData adds it to an entity.
 * Each pass defers to the base class first inside a raised depth counter. Only the outermost call
 * therefore picks the closing delimiter, prints the closing parenthesis, sends attached data and
 * ends the entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    //======================================================================
    // ENTITY IfcRampFlightType
    public class IfcRampFlightType : IfcBuildingElementType
    {
        // ATTRIBUTE PredefinedType : IfcRampFlightTypeEnum
        private IfcRampFlightTypeEnum predefinedType;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // At the raised depth the base does not print the closing parenthesis, leaving it to
            // the outermost level.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // predefinedType : IfcRampFlightTypeEnum (enum)
            DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRAMPFLIGHTTYPE";
        }

        //-----------------------------------------------------------

        public IfcRampFlightTypeEnum PredefinedType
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

            // The enum is the final attribute, so it may be ended by the closing parenthesis only
            // at depth zero.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            string enumString;
            // predefinedType : IfcRampFlightTypeEnum
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out enumString))
            {
                // Unlike IfcRampFlight, the attribute is read as Required. An unknown token still
                // makes TryParse store the default, numeric zero.
                Enum.TryParse(enumString, out this.predefinedType);
            }

        }

        //-----------------------------------------------------------

        public override void TransferData(DalneTra.Core.IfcTransfer ts)
        {

            // The entity is begun only at the outermost level, and a refusal skips the whole
            // transfer.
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

            // NOTDEFINED is omitted only when the target ignores unset enums; any other value is
            // sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.predefinedType != IfcRampFlightTypeEnum.NOTDEFINED))
            {
                ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // At depth zero, attached data is sent before EntityEnd so that it stays inside
                // this entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}  // DalneTra.Ifc4
