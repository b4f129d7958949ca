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
    /// IfcReinforcingBarType defines an occurrence independent, reinforcing bar type, which many be instantiated as IfcReinforcingBar in a Reinforced Concrete Construction project.
    /// </p><p xmlns:html="http://www.w3.org/1999/xhtml">Reinforcing bars are physical bars, made from steel. Reinforcing bars can have different types of surface structure: profiled or plain. Further bending dies for bars are available including:</p><ul><li xmlns:html="http://www.w3.org/1999/xhtml">round bar bending (consisting of 1 - n consecutive bendings around one common bending axis, and a consecutive optional tail length (the IfcBendingParameterSelect here is an IfcShapeAspect with MappingOrigin pointing to an IfcSweptDiskSolid, which has a directrix as a trimmed curve.</li><li xmlns:html="http://www.w3.org/1999/xhtml">profile bending with a profile shaped steel die, (the IfcBendingParameterSelect here is an IfcShapeAspect with its MappingOrigin pointing to an IfcSweptAreaSolid, but with the trimmed curve within the IfcCurveSweptAreaSolid.Directrix).</li></ul><p xmlns:html="http://www.w3.org/1999/xhtml">This type also allows to specify an predefined name for the reinforcing bar bending, meaning predefinedType USERDEFINED should be set, then a name, e.g. U, L, S, Z, H with optional dimensions is specified.</p><p xmlns:html="http://www.w3.org/1999/xhtml">EXAMPLE:</p><p>An example for the use of the IfcReinforcingBarType gives the following STEP code.
    /// </p>
    /// <pre>
    /// #20= IFCREINFORCINGBARTYPE('0Bzsc0xDP6XuVl_7o0E9sF',$,'bar 10',$,$,$,$,.USERDEFINED.,10.0,0.0000785398163397482,$,.PLAIN.,'Unbekannt',$,.TIED.,$);
    /// 
    /// </pre>
    /// </p>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcingBarType : IfcReinforcingElementType
    {
        // Attributes

            private IfcReinforcingBarTypeEnum predefinedType;
            /// <summary>
            /// Field order follows the STEP record: PredefinedType comes first here, unlike on
            /// IfcReinforcingBar, where it comes after BarLength.
            /// </summary>
            private IfcPositiveLengthMeasure nominalDiameter;
            private IfcAreaMeasure crossSectionArea;
            private IfcPositiveLengthMeasure barLength;
            private IfcReinforcingBarSurfaceEnum barSurface;
            private IfcLabel bendingShapeCode;
            private ListOf_IfcBendingParameterSelect_1_n bendingParameters;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // The base call prints the inherited attributes first, with nesting raised so it does
            // not close the line.
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(barLength, ref ds.firstAttrib);
            DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(bendingShapeCode, ref ds.firstAttrib);
            // Each select member is printed through DebugSelect, so referenced entities and inline
            // named types both show.
            if (DebugListOpen(BendingParameters, ref ds.firstAttrib))
            {
                bool firstDebugList = true;
                foreach (IfcBendingParameterSelect v in BendingParameters)
                {
                    DebugSelect(v, ref firstDebugList);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCREINFORCINGBARTYPE";
        }

        // Properties

        public IfcReinforcingBarTypeEnum PredefinedType => predefinedType;
        public IfcPositiveLengthMeasure NominalDiameter => nominalDiameter;
        public IfcAreaMeasure CrossSectionArea => crossSectionArea;
        public IfcPositiveLengthMeasure BarLength => barLength;
        public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;
        public IfcLabel BendingShapeCode => bendingShapeCode;
        public ListOf_IfcBendingParameterSelect_1_n BendingParameters => bendingParameters;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            RStepDelimiter d = RStepDelimiter.Komma;

        // PredefinedType is the only required attribute of this type; an unmatched token still
        // leaves it at zero.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string strpredefinedType)) Enum.TryParse(strpredefinedType, out predefinedType);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strnominalDiameter)) nominalDiameter = new IfcPositiveLengthMeasure(strnominalDiameter);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strcrossSectionArea)) crossSectionArea = new IfcAreaMeasure(strcrossSectionArea);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strbarLength)) barLength = new IfcPositiveLengthMeasure(strbarLength);
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string strbarSurface)) Enum.TryParse(strbarSurface, out barSurface);
        // BendingShapeCode is a free label; nothing here checks it against the PredefinedType
        // value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strbendingShapeCode)) bendingShapeCode = new IfcLabel(strbendingShapeCode);
        // The bending parameter list is last, so at the outermost level it consumes the closing
        // parenthesis.
        if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
        // The list is optional; if absent, bendingParameters stays null and export skips it.
        if(rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
        {
            bendingParameters = new ListOf_IfcBendingParameterSelect_1_n();
            bool done = false;
            while (!done)
            {
                // Entries may be entity references or inline typed values, so each one is wrapped
                // as a select.
                if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase val, ref done)) bendingParameters.Add(new IfcBendingParameterSelect(val));
            }
            // ReadListEnd then consumes either the next comma or the record's closing parenthesis,
            // per d.
            rs.reader.ReadListEnd(d);
        }
    }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            IfcBase.TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            IfcBase.TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
            IfcBase.TypeTransferData(ts, barLength, "BarLength");
            if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));
            IfcBase.TypeTransferData(ts, bendingShapeCode, "BendingShapeCode");
            // Every list member is written under the same BendingParameters name, one entry at a
            // time.
            if(bendingParameters != null) foreach (IfcBendingParameterSelect v in BendingParameters) IfcBase.SelectTransferData(ts, v, "BendingParameters");

            if (ts.nesting == 0)
            {
                // TransferAttached runs only at the outermost level, so subtypes do not write
                // attached data twice.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
