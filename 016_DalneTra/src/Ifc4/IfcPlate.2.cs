/*
 * Models a plate building element that adds one optional enumeration attribute, PredefinedType, to
 * the building-element attributes. ReadStep, DoDebug and TransferData each run the base class
 * first with the shared nesting counter raised, then handle the enum. The outermost call alone
 * closes the debug line, picks the closing STEP delimiter, and begins and ends the transfer
 * entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using EnumIfcPlateTypeEnum = DalneTra.Ifc4.Enums.IfcPlateTypeEnum;


namespace DalneTra.Ifc4
{
    public class IfcPlate: IfcBuildingElement
    {
        private EnumIfcPlateTypeEnum predefinedType;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call stops the base from printing the closing
            // parenthesis; the outermost call prints it once, below.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion

        public override string TypeString()
        {
            return "IFCPLATE";
        }

        public EnumIfcPlateTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // A subclass may read more attributes after this one, so only at nesting 0 is the enum
            // the record's last attribute, ending at the closing parenthesis.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            string s;
            // If a value is read but does not parse, TryParse leaves predefinedType at 0; if
            // nothing is read, the field keeps its current value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out s))
                EnumIfcPlateTypeEnum.TryParse<EnumIfcPlateTypeEnum>(s, out predefinedType);
        }
        #endregion

        #region Transfer
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A zero value is skipped only when the transfer ignores unset enums; e.g. with
            // IgnoreEnumsNotSet true and predefinedType 0, no PredefinedType entry is added.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
