using System;
using DalneTra.Core;
using DalneTra.Step;
using static DalneTra.Core.IfcEntity;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// <div xmlns="">
    /// <div class="definitionContent">
    /// <dl>
    ///   <dt>ENTITY</dt>
    ///   <dd>IfcReinforcingElement</dd>
    ///   <dt>SUBTYPE OF</dt>
    ///   <dd>IfcElementComponent</dd>
    /// </dl>
    /// <h3>Description</h3>
    /// <p>The IfcReinforcingElement is a supertype to specialized reinforced concrete construction reinforcement elements.</p>
    /// <h3>History</h3>
    /// 
    /// <h3>Formal Propositions</h3>
    /// 
    /// <table>
    ///   <tr>
    ///     <th>Name</th>
    ///     <th>Description</th>
    ///   </tr>
    /// 
    /// </table>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcingElement : IfcElementComponent
    {
        // Attributes

        /// <summary>
        /// SteelGrade: Define the steel designation grade of the rebar.
        /// </summary>
        private IfcLabel steelGrade;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            // SteelGrade follows the attributes inherited from IfcElementComponent.
            IfcType.DebugType(steelGrade, ref ds.firstAttrib);

            // Reached only if this abstract supertype were the outermost entity; then the line
            // ends with an ellipsis instead of a closing parenthesis.
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        public override string TypeString()
        {
            return "IFCREINFORCINGELEMENT";
        }

        // Properties

        public IfcLabel SteelGrade => steelGrade;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

        RStepDelimiter d = RStepDelimiter.Komma;

        // SteelGrade is the last attribute only when this class itself is read at the outermost
        // level; under a subtype it stays Komma.
        if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strsteelGrade)) steelGrade = new IfcLabel(strsteelGrade);
    }

        public override void TransferData(IfcTransfer ts)
        {
            // As a supertype it writes nothing by itself; it only adds its attributes when called
            // from a subtype.
            if (ts.nesting == 0) return;
            base.TransferData(ts);

            IfcBase.TypeTransferData(ts, steelGrade, "SteelGrade");
        }
    }
}
