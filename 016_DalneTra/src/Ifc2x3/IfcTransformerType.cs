/*
 * Adds a transformer predefined type to the attributes handled by IfcEnergyConversionDeviceType.
 * ReadStep parses it from a STEP record after the base class has read its own attributes, DoDebug
 * prints it after the base attributes, and TransferData emits it as a named enum. Each method
 * raises a nesting counter around the base call so that only the outermost class in the chain
 * closes or finishes the record.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTransformerType
    /// </summary>
    public class IfcTransformerType : IfcEnergyConversionDeviceType
    {
        private DalneTra.Ifc2x3.Enums.IfcTransformerTypeEnum predefinedType; // IfcTransformerTypeEnum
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
            // Raising nesting around the base call stops the base from printing the closing
            // parenthesis, which only the outermost class writes once it is back at nesting 0.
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
            return "IFCTRANSFORMERTYPE";
        }
        #endregion

        #region Properties

        /// <summary>
        /// PredefinedType
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcTransformerTypeEnum PredefinedType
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
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // At nesting 0 this class is the outermost one, so its last attribute is followed by
            // the closing parenthesis; when a subclass calls in, a comma follows instead.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string atString))
            {
                // If the text matches no member, TryParse sets predefinedType to the enum's
                // default value 0.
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
            // A value of 0 counts as unset and is skipped only when the transfer asks to ignore
            // unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data and the entity end are written once, by the outermost call, after
                // all inherited attributes.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
