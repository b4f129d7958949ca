/*
 * Holds five optional measures (weight per length, perimeter, two plate thicknesses and
 * cross-section area) on top of the base profile properties. ReadStep reads them from a STEP
 * record after the base's attributes, and DoDebug prints them in the same order. Both methods
 * raise the nesting counter around the base call so that only the outermost level finishes the
 * record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGeneralProfileProperties : IfcProfileProperties
{
    IfcMassPerLengthMeasure physicalWeight;
    IfcPositiveLengthMeasure perimeter;
    IfcPositiveLengthMeasure minimumPlateThickness;
    IfcPositiveLengthMeasure maximumPlateThickness;
    IfcAreaMeasure crossSectionArea;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Raising nesting marks the base call as not the outermost, so the base skips the closing
        // parenthesis and only this level writes it.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // firstAttrib is passed by reference through every call, so its state carries over from
        // the base's attributes to these five.
        IfcType.DebugType(physicalWeight, ref ds.firstAttrib);
        IfcType.DebugType(perimeter, ref ds.firstAttrib);
        IfcType.DebugType(minimumPlateThickness, ref ds.firstAttrib);
        IfcType.DebugType(maximumPlateThickness, ref ds.firstAttrib);
        IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGENERALPROFILEPROPERTIES"; }


     public IfcMassPerLengthMeasure PhysicalWeight { get { return physicalWeight; } } // optional
     public IfcPositiveLengthMeasure Perimeter { get { return perimeter; } } // optional
     public IfcPositiveLengthMeasure MinimumPlateThickness { get { return minimumPlateThickness; } } // optional
     public IfcPositiveLengthMeasure MaximumPlateThickness { get { return maximumPlateThickness; } } // optional
     public IfcAreaMeasure CrossSectionArea { get { return crossSectionArea; } } // optional

    public override void ReadStep(IfcReadStruct rs)
    {
        // The base reads with nesting above zero, so it keeps the plain comma after its own last
        // attribute and leaves the record open for the five attributes read here.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            physicalWeight = new IfcMassPerLengthMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            perimeter = new IfcPositiveLengthMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            minimumPlateThickness = new IfcPositiveLengthMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            maximumPlateThickness = new IfcPositiveLengthMeasure(item);
        // Cross-section area is the last attribute. Only at top level may it end at the closing
        // parenthesis; a subclass reading further attributes keeps the comma.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            crossSectionArea = new IfcAreaMeasure(item);
    }
}
}
