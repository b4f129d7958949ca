/*
 * Adds a predefined damper type enumeration to a flow controller type. The value is read after the
 * inherited attributes, printed by its member name and, during transfer, added after the base's
 * attributes inside an entity frame that only the outermost call opens and closes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcDamperType
    //  SUBTYPE OF (IfcFlowControllerType);
    //    PredefinedType : IfcDamperTypeEnum;
    //END_ENTITY;	 
   public class IfcDamperType: IfcFlowControllerType
    {
        #region Attributes for Fields
        /// <summary>
        /// Holds the enum's zero value until a successful parse.
        /// </summary>
        private IfcDamperTypeEnum predefinedType;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCDAMPERTYPE";
        }
        #endregion
        #region Ifc Attributes
        public IfcDamperTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes the base use a comma stop, since this enum still follows.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            string strAttrib;
            // A token that does not match a member name leaves predefinedType at zero rather than
            // throwing.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, RStepStop, out strAttrib))  { Enum.TryParse<IfcDamperTypeEnum>(strAttrib, out predefinedType); }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
        #region TransferData
        public override void TransferData(Core.IfcTransfer ts)
        {            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            // Base transfer runs at a higher nesting, so it adds its attributes without opening or
            // ending the entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            #region Attributes
            // When IgnoreEnumsNotSet returns true, the zero value is treated as unset and omitted;
            // otherwise it is always added as its name.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))  ts.AddEnum("PredefinedType", predefinedType.ToString("G")); //  the mandatory PredefinedType attribute at the end of each
            #endregion
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
