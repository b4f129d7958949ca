/*
 * Adds a predefined-type enumeration to a building element type. ReadStep parses it after the
 * inherited attributes, DoDebug prints it as text, and TransferData emits it after the base's
 * attributes, within the entity frame that is opened only at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurtainWallType
    //  SUBTYPE OF (IfcBuildingElementType);
    //    PredefinedType : IfcCurtainWallTypeEnum;
    //END_ENTITY;	 
   public class IfcCurtainWallType: IfcBuildingElementType
    {
        #region Attributes for Fields
        /// <summary>
        /// Zero until parsed; a failed parse also leaves the enum's zero value.
        /// </summary>
        private IfcCurtainWallTypeEnum predefinedType;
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
            return "IFCCURTAINWALLTYPE";
        }
        #endregion
        #region Ifc Attributes
        public IfcCurtainWallTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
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
            // Enum.TryParse sets predefinedType to its zero value if the token does not match a
            // member name, and it does not throw; this overload compares names case-sensitively.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, RStepStop, out strAttrib))  { Enum.TryParse<IfcCurtainWallTypeEnum>(strAttrib, out predefinedType); }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
        #region TransferData
        /// <summary>
        /// Begins the entity only when outermost and stops at once if EntityBegin returns false.
        /// </summary>
        public override void TransferData(Core.IfcTransfer ts)
        {            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            #region Attributes
            // With IgnoreEnumsNotSet true, a zero value, whether parsed or left by a failed parse,
            // is not sent; otherwise the enum is always added by name.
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
