/*
 * Models a plate type whose one added attribute, PredefinedType, is required in the STEP record,
 * unlike the optional one on IfcPlate. Reading, debug output and transfer each run the base class
 * first with nesting raised, so the base neither closes the record nor begins its own transfer
 * entity. The enum is handled afterwards.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using EnumIfcPlateTypeEnum = DalneTra.Ifc4.Enums.IfcPlateTypeEnum;


namespace DalneTra.Ifc4
{
    public class IfcPlateType: IfcBuildingElementType
    {
        private EnumIfcPlateTypeEnum predefinedType;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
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
            return "IFCPLATETYPE";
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

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            string s;
            // The attribute is required. A value that fails to parse still leaves predefinedType
            // at 0, because TryParse's result is not checked.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out s))
                EnumIfcPlateTypeEnum.TryParse<EnumIfcPlateTypeEnum>(s, out predefinedType);
        }
        #endregion
        #region Transfer
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call begins the entity; if EntityBegin returns false, nothing of
            // this entity or its bases is transferred.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and the entity end are emitted once, after all inherited and own
            // attributes have been added.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
