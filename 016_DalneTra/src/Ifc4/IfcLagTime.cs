using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// <para>
    /// &lt;226496 IfcLagTime&gt;= 
    /// TIME.IfcLagTime.
    /// ENTITY IfcLagTime
    ///  SUBTYPE OF (IfcSchedulingTime); 
    /// &lt;226497 LagValue&gt;   : IfcTimeOrRatioSelect;
    /// &lt;226573 DurationType&gt;   : IfcTaskDurationEnum;
    /// END_ENTITY; -- IfcLagTime
    /// </para>
    /// <para>
    /// &lt;220734 IfcSchedulingTime&gt;= 
    /// &lt;!128 TIME.IfcSchedulingTimeInst&gt;(-- negative)
    /// ENTITY IfcSchedulingTime
    /// &lt;ABSTRACT SUPERTYPE OF ONEOF
    /// (IfcTaskTimeRecurring,
    ///  IfcTaskTime,
    ///  IfcProcedureTime,
    ///  IfcEventTime,
    ///  IfcResourceTime,
    ///  IfcLagTime)&gt;; 
    /// &lt;220804 Name&gt;  : OPTIONAL IfcLabel;
    /// &lt;220839 DataOrigin&gt;  : OPTIONAL IfcDataOriginEnum;
    /// &lt;220894 UserDefinedDataOrigin&gt;  : OPTIONAL IfcLabel;
    /// END_ENTITY; -- IfcSchedulingTime
    /// </para>
    /// </summary>
    public class IfcLagTime : IfcSchedulingTime
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcTimeOrRatioSelect lagValue;

        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcTaskDurationEnum durationType;



        /// <summary>
        /// LagValue is a select, so it prints through DebugSelect; DurationType prints by its enum
        /// name.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(lagValue, ref ds.firstAttrib);
            IfcEntity.DebugEnum(durationType.ToString("G"), ref ds.firstAttrib);


            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLAGTIME"; }

        public IfcTimeOrRatioSelect LagValue { get { return lagValue; } }

        public IfcTaskDurationEnum DurationType { get { return durationType; } }

        /// <summary>
        /// LagValue may be an entity id or an inline named type, so it uses the id-or-named-type
        /// reader. DurationType then closes the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            IfcBase Ent;

            // If the read fails, lagValue stays null even though the attribute is required.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required,
                delim, out Ent))
                lagValue = new IfcTimeOrRatioSelect(Ent);
            string str;
            // The delimiter switches only for the final attribute and only when this class is
            // outermost.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // An unknown duration token leaves the enum default, because the TryParse result is
            // not checked.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str))
                Enum.TryParse<IfcTaskDurationEnum>(str, out durationType);
        }
    } // class IfcLagTime
} // namespace Ifc4
