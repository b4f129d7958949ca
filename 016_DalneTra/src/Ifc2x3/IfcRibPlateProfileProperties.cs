/*
 * Reads and prints rib plate profile properties: four optional positive length measures and a
 * required direction enum, after the inherited profile properties. ReadStep reads them in
 * declaration order, and DoDebug prints them in the same order. Each measure is created only when
 * the reader reports a value, so any of the four can be null.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRibPlateProfileProperties : IfcProfileProperties
    {
        IfcPositiveLengthMeasure thickness;
        IfcPositiveLengthMeasure ribHeight;
        IfcPositiveLengthMeasure ribWidth;
        IfcPositiveLengthMeasure ribSpacing;
        IfcRibPlateDirectionEnum direction;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(thickness, ref ds.firstAttrib);
            IfcType.DebugType(ribHeight, ref ds.firstAttrib);
            IfcType.DebugType(ribWidth, ref ds.firstAttrib);
            IfcType.DebugType(ribSpacing, ref ds.firstAttrib);
            // The "G" format prints the direction's member name for defined values.
            DebugEnum(direction.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRIBPLATEPROFILEPROPERTIES";
        }
        public IfcPositiveLengthMeasure Thickness { get { return thickness; } }
        public IfcPositiveLengthMeasure RibHeight { get { return ribHeight; } }
        public IfcPositiveLengthMeasure RibWidth { get { return ribWidth; } }
        public IfcPositiveLengthMeasure RibSpacing { get { return ribSpacing; } }
        public IfcRibPlateDirectionEnum Direction { get { return direction; } }

        //Constructor
        public IfcRibPlateProfileProperties() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            // During the base read, nesting is above zero, so the base classes keep Komma for
            // their last attribute because this class reads more after them.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string thicknessText))
                thickness = new IfcPositiveLengthMeasure(thicknessText);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string ribHeightText))
                ribHeight = new IfcPositiveLengthMeasure(ribHeightText);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string ribWidthText))
                ribWidth = new IfcPositiveLengthMeasure(ribWidthText);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string ribSpacingText))
                ribSpacing = new IfcPositiveLengthMeasure(ribSpacingText);
            // Only the direction enum, last in the record, switches to KommaParen. The optional
            // measures before it always use Komma.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            // Text that matches no member leaves direction at the enum's default value, because
            // Enum.TryParse writes the default on failure.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, deli, out string directionText))
                Enum.TryParse(directionText, out direction);
        }
    }
}
