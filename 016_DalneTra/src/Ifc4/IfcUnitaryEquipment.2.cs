/*
 * Represents a unitary equipment occurrence whose own attribute is an optional predefined type
 * enum. ReadStep, DoDebug and TransferData first run the base class with nesting raised, then
 * handle the enum as the last attribute. Only the outermost call uses the closing delimiter,
 * writes the closing parenthesis, and opens, completes and ends the transferred entity. Each
 * increment is undone right after its base call so that the outermost checks see nesting 0.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcUnitaryEquipment : IfcEnergyConversionDevice
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcUnitaryEquipmentTypeEnum predefinedType;  // Definition from IfcUnitaryEquipment
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The enum name follows the inherited attributes in the dump.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCUNITARYEQUIPMENT";
        }

        #region Attribute properties (getter only)
        public IfcUnitaryEquipmentTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // PredefinedType closes the record, so KommaParen is used only at nesting 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Optional read. An absent value keeps the default, and an unknown name also yields
            // the enum default, because TryParse's result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string step4List))
            {
                Enum.TryParse(step4List, out IfcUnitaryEquipmentTypeEnum val);
                predefinedType = val;
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A false EntityBegin at the outermost level ends the transfer before any attribute is
            // added.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // At raised nesting the base class adds its attributes without opening or closing the
            // entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is omitted only when IgnoreEnumsNotSet is on and the value equals
            // default(IfcUnitaryEquipmentTypeEnum).
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcUnitaryEquipmentTypeEnum)))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Only the outermost call adds attached data and ends the entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
