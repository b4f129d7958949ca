using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTransportElementType
    /// Definition from IAI: This entity represents a generalized type of transportation element (distribution flow element) device that  is specific to a  project. This type of object generally  has the same properties and performance characteristics in spite of differing physical sizes. The characteristics of this type of  transportation means is specified via the IfcDistributionFlowElementType.
    /// </summary>
    public class IfcTransportElementType : IfcElementType
    {
        private DalneTra.Ifc2x3.Enums.IfcTransportElementTypeEnum predefinedType; // IfcTransportElementTypeEnum
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTRANSPORTELEMENTTYPE";
        }
        #endregion

        #region Properties

        /// <summary>
        /// PredefinedType
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcTransportElementTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // Element type base attributes come first in the record; PredefinedType is the only
            // own attribute and so the last one.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string atString))
            {
                // A required enum that fails to parse silently becomes 0.
                System.Enum.TryParse(atString, out predefinedType);
            }
        }
        /// <summary>
        /// TransferData
        /// </summary>
        /// <param name="ts"></param>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Exported unless it is 0 and IgnoreEnumsNotSet is set.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
