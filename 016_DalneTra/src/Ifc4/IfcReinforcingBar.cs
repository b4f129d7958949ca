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
    /// A reinforcing bar is straight preformed steel bar used to reinforce concrete or similar construction material. 
    /// </p><p xmlns:html="http://www.w3.org/1999/xhtml">The physical steel bar can be of different surface structure (profiled, plain, .i.e. further bending dies are available.</p><ul><li xmlns:html="http://www.w3.org/1999/xhtml">Reinforcing bars of a same type will share the same</li><li xmlns:html="http://www.w3.org/1999/xhtml">Bar nominal diameter</li><li xmlns:html="http://www.w3.org/1999/xhtml">Bar cross section area</li><li xmlns:html="http://www.w3.org/1999/xhtml">Bar length</li><li xmlns:html="http://www.w3.org/1999/xhtml">Grade</li><li xmlns:html="http://www.w3.org/1999/xhtml">Predefined bar type</li></ul><p xmlns:html="http://www.w3.org/1999/xhtml">.</p><p xmlns:html="http://www.w3.org/1999/xhtml">EXAMPLE:</p><p>An example for the use of the IfcReinforcingBar gives the following STEP code.
    /// </p>
    /// <pre>
    /// #20= IFCREINFORCINGBARTYPE('0Bzsc0xDP6XuVl_7o0E9sF',$,'bar 10',$,$,$,$,.USERDEFINED.,10.0,0.0000785398163397482,$,.PLAIN.,'Unbekannt',$,.TIED.,$);
    /// #30= IFCREINFORCINGBAR('1rH25rXZP1SRvxS2vZ1iFp',$,'bar_module_1',$,$,$,$,$,.U.,$,10.0,0.0000785398163397482,$,.USERDEFINED.,.PLAIN.);
    /// 
    /// </pre>
    /// <h3>IfcReinforcingBar</h3>
    /// <p>
    /// Relationship Paths
    /// </p>
    /// <h3>Semantic Relationships</h3>
    /// <dl>
    ///   <dt id="IfcReinforcingBar-HasAssociations">HasAssociations</dt>
    ///   <dd><p xmlns:html="http://www.w3.org/1999/xhtml">The IfcReinforcingBar may be assigned to groups, carry classification and/or document references through the IfcRelAssociates relationships. </p></dd>
    ///   <dt id="IfcReinforcingBar-IsDefinedBy">IsDefinedBy</dt>
    ///   <dd><p xmlns:html="http://www.w3.org/1999/xhtml">The IfcReinforcingBar can carry property sets and or bound parameters through the IfcRelDefinesByProperties relationship. The list of applicable property sets that are used in coordination view 2.0 are listed under Property usage for each object.</p></dd>
    ///   <dt id="IfcReinforcingBar-IsTypedBy">IsTypedBy</dt>
    ///   <dd><p xmlns:html="http://www.w3.org/1999/xhtml">The IfcReinforcingBar can be typed by an occurrence independent IfcReinforcingBarType. This type may carry type common geometry, property sets and material.</p></dd>
    /// </dl>
    /// <p>
    /// </p>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcingBar : IfcReinforcingElement
    {
        // Attributes

            private IfcPositiveLengthMeasure nominalDiameter;
            /// <summary>
            /// A bar carries no bending shape or parameters; those are only present on
            /// IfcReinforcingBarType.
            /// </summary>
            private IfcAreaMeasure crossSectionArea;
            private IfcPositiveLengthMeasure barLength;
            private IfcReinforcingBarTypeEnum predefinedType;
            private IfcReinforcingBarSurfaceEnum barSurface;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(barLength, ref ds.firstAttrib);
            // The PredefinedType and BarSurface enums print their member names, or the zero member
            // when unset.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCREINFORCINGBAR";
        }

        // Properties

        public IfcPositiveLengthMeasure NominalDiameter => nominalDiameter;
        public IfcAreaMeasure CrossSectionArea => crossSectionArea;
        public IfcPositiveLengthMeasure BarLength => barLength;
        public IfcReinforcingBarTypeEnum PredefinedType => predefinedType;
        public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            // The first attributes are all optional; a $ in the file leaves the matching field
            // null.
            RStepDelimiter d = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strnominalDiameter)) nominalDiameter = new IfcPositiveLengthMeasure(strnominalDiameter);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strcrossSectionArea)) crossSectionArea = new IfcAreaMeasure(strcrossSectionArea);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strbarLength)) barLength = new IfcPositiveLengthMeasure(strbarLength);
        // An unknown enum token leaves predefinedType at zero, which export then treats as unset.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string strpredefinedType)) Enum.TryParse(strpredefinedType, out predefinedType);
        // BarSurface is the last attribute, so it consumes the record's closing parenthesis at the
        // outermost level.
        if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string strbarSurface)) Enum.TryParse(strbarSurface, out barSurface);
    }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // EntityBegin can refuse the entity; it then returns before any attribute is
                // written.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            IfcBase.TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            IfcBase.TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
            IfcBase.TypeTransferData(ts, barLength, "BarLength");
            // PredefinedType and BarSurface are written only when set, unless the transfer asks
            // for unset enums as well.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data goes after this entity's own attributes and before EntityEnd, and
                // only for the concrete entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
