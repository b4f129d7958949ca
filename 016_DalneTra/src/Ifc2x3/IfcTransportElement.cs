using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTransportElement
    /// Definition from IAI: An IfcTransportElement is an element that represents a devise for transport of people or goods.
    /// </summary>
    public class IfcTransportElement : IfcElement
    {
        /// <summary>
        /// This attribute is optional but stored as a plain enum, so absence and a value of 0 look
        /// the same.
        /// </summary>
        private DalneTra.Ifc2x3.Enums.IfcTransportElementTypeEnum operationType; // IfcTransportElementTypeEnum OPTIONAL
        private IfcMassMeasure capacityByWeight; // IfcMassMeasure OPTIONAL
        private IfcCountMeasure capacityByNumber; // IfcCountMeasure OPTIONAL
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
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(capacityByWeight, ref ds.firstAttrib);
            IfcType.DebugType(capacityByNumber, ref ds.firstAttrib);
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
            return "IFCTRANSPORTELEMENT";
        }
        #endregion

        #region Properties
        /// <summary>
        /// OperationType
        /// Definition from IAI: Identifies the operational type of the transportation element, such as DUMBWAITER, ELEVATOR etc. However this list is expected to be constrained by implementers agreement through value list, so it is optional. If not given, it is recommended to constrain by value list.
        /// </summary>
        /// <returns></returns>
        public DalneTra.Ifc2x3.Enums.IfcTransportElementTypeEnum OperationType
        {
            get
            {
                return operationType;
            }
        }
        /// <summary>
        /// CapacityByWeight
        /// Definition from IAI: Identifies the maximum load capacity the transport element is designed to convey. The mass is given in kg if subjects to move in a medium of the mass density of air.
        /// </summary>
        /// <returns></returns>
        public IfcMassMeasure CapacityByWeight
        {
            get
            {
                return capacityByWeight;
            }
        }
        /// <summary>
        /// CapacityByNumber
        /// Definition from IAI: Identifies the maximum number of occupants the transport element is designed to convey.
        /// </summary>
        /// <returns></returns>
        public IfcCountMeasure CapacityByNumber
        {
            get
            {
                return capacityByNumber;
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
            // When OperationType is omitted, TryParse is not called and operationType keeps 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string atString))
            {
                System.Enum.TryParse(atString, out operationType);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                capacityByWeight = new IfcMassMeasure(atString);
            }
            // CapacityByNumber is the last attribute, so it takes the closing delimiter when this
            // class is read at top level.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                capacityByNumber = new IfcCountMeasure(atString);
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
            // An operation type of 0 is dropped when IgnoreEnumsNotSet is true.
            if (!ts.IgnoreEnumsNotSet() || operationType != 0)
            {
                ts.AddEnum("OperationType", operationType.ToString("G"));
            }
            // The capacity measures can be null when omitted; TypeTransferData is passed them as
            // they are.
            TypeTransferData(ts, capacityByWeight, "CapacityByWeight");
            TypeTransferData(ts, capacityByNumber, "CapacityByNumber");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
