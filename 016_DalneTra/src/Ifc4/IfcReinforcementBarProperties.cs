/*
 * Holds the six attributes of a reinforcement bar property record, fills them from a STEP record,
 * prints them for debugging and passes them to a transfer target. ReadStep, DoDebug and
 * TransferData each run the base class first with nesting raised by one, then handle this class's
 * attributes. Only the outermost call, at nesting 0, closes the record. The attributes are handled
 * in STEP order in all three methods: area, grade, surface, depth, diameter, count.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcEntity;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// <div xmlns="">
    /// <div class="definitionContent">
    /// 
    /// <p><p>
    /// The reinforcement bar properties set is holding information about the engineering analytics of a reinforcing bar or reinforcing bar type.
    /// </p><p xmlns:html="http://www.w3.org/1999/xhtml">Note: This property set can not be related to a specific reinforcement curve type (e.g. IfcBendingParameterSelect, always use this property set definition for straight reinforcement bars.</p><p xmlns:html="http://www.w3.org/1999/xhtml">EXAMPLE:</p><p>An example for the use of the IfcPropertySet IfcReinforcementBarProperties gives the following STEP code.
    /// </p>
    /// <pre>
    /// #10= IFCREINFORCINGBARTYPE('0Bzsc0xDP6XuVl_7o0E9sF',$,'bar 10',$,$,$,$,.USERDEFINED.,10.0,0.0000785398163397482,$,.PLAIN.,'Unbekannt',$,.TIED.,$);
    /// #11= IFCPROPERTYSET('2wtsntfff8QONASJsom_jm',$,'Eigenschaften',$,(#12));
    /// #12= IFCREINFORCEMENTBARPROPERTIES(0.0000785398163397482,'S220',.PLAIN.,560.0,20.0,2);
    /// #14= IFCRELDEFINESBYPROPERTIES('2VX_Q_spXDRQQWf3D3c_KN',$,$,$,(#10),#11);
    /// 
    /// </pre>
    /// </p>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcementBarProperties : IfcPreDefinedProperties
    {
        // Attributes

            private IfcAreaMeasure totalCrossSectionArea;
            private IfcLabel steelGrade;
            private IfcReinforcingBarSurfaceEnum barSurface;
            private IfcLengthMeasure effectiveDepth;
            private IfcPositiveLengthMeasure nominalBarDiameter;
            private IfcCountMeasure barCount;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting for the base call keeps the base from printing the closing
            // parenthesis, which belongs after this class's attributes.
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            IfcType.DebugType(totalCrossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(steelGrade, ref ds.firstAttrib);
            // An enum that was never read still prints, as the name of its default value.
            DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(effectiveDepth, ref ds.firstAttrib);
            IfcType.DebugType(nominalBarDiameter, ref ds.firstAttrib);
            IfcType.DebugType(barCount, ref ds.firstAttrib);

            // This closes the printed record only when this object is the one being debugged, not
            // when a subclass called in.
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCREINFORCEMENTBARPROPERTIES";
        }

        // Properties

        public IfcAreaMeasure TotalCrossSectionArea => totalCrossSectionArea;
        public IfcLabel SteelGrade => steelGrade;
        public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;
        public IfcLengthMeasure EffectiveDepth => effectiveDepth;
        public IfcPositiveLengthMeasure NominalBarDiameter => nominalBarDiameter;
        public IfcCountMeasure BarCount => barCount;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            RStepDelimiter d = RStepDelimiter.Komma;

        // Area and grade are read as Required. The other four attributes are Optional. When the
        // read returns false, the field keeps its previous value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string strtotalCrossSectionArea)) totalCrossSectionArea = new IfcAreaMeasure(strtotalCrossSectionArea);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string strsteelGrade)) steelGrade = new IfcLabel(strsteelGrade);
        // If the token is not a member name, TryParse sets barSurface to the enum's default value
        // instead of leaving it unchanged.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string strbarSurface)) Enum.TryParse(strbarSurface, out barSurface);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string streffectiveDepth)) effectiveDepth = new IfcLengthMeasure(streffectiveDepth);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strnominalBarDiameter)) nominalBarDiameter = new IfcPositiveLengthMeasure(strnominalBarDiameter);
        // Only the last attribute ends with the record's closing parenthesis, so the delimiter
        // switches just before it. With the sample record, the final "2" is read with KommaParen
        // and the earlier five values with Komma.
        if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strbarCount)) barCount = new IfcCountMeasure(strbarCount);
    }

        public override void TransferData(IfcTransfer ts)
        {
            // When the target does not accept properties, nothing is written, not even the base
            // attributes.
            if (!ts.TransferProperty()) return;
            if (ts.nesting == 0)
            {
                // The property is opened with no name. A false return ends the method before any
                // attribute is sent.
                if (!ts.PropertyBegin(TypeString(), null)) return;
            }
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            IfcBase.TypeTransferData(ts, totalCrossSectionArea, "TotalCrossSectionArea");
            IfcBase.TypeTransferData(ts, steelGrade, "SteelGrade");
            // When IgnoreEnumsNotSet is true, a surface equal to 0 is not sent. Otherwise it is
            // always sent.
            if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));
            IfcBase.TypeTransferData(ts, effectiveDepth, "EffectiveDepth");
            IfcBase.TypeTransferData(ts, nominalBarDiameter, "NominalBarDiameter");
            IfcBase.TypeTransferData(ts, barCount, "BarCount");

            // PropertyEnd is paired with the PropertyBegin above, so it is only called at nesting
            // 0.
            if (ts.nesting == 0) ts.PropertyEnd();
        }
    }
}
