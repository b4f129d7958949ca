/*
 * Holds five optional moisture-related material measures on top of the base material properties.
 * ReadStep reads them from STEP in declaration order after the base attributes, and DoDebug prints
 * them in the same order. Each field is assigned only when its attribute yields a value, so an
 * omitted attribute leaves the field unassigned.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcHygroscopicMaterialProperties : IfcMaterialProperties
{
    IfcPositiveRatioMeasure upperVaporResistanceFactor;
    IfcPositiveRatioMeasure lowerVaporResistanceFactor;
    IfcIsothermalMoistureCapacityMeasure isothermalMoistureCapacity;
    IfcVaporPermeabilityMeasure vaporPermeability;
    IfcMoistureDiffusivityMeasure moistureDiffusivity;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Raising nesting keeps the base from writing the closing parenthesis before these five
        // are printed.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // firstAttrib is passed by reference through every call, so its state carries over from
        // the base's attributes to these.
        IfcType.DebugType(upperVaporResistanceFactor, ref ds.firstAttrib);
        IfcType.DebugType(lowerVaporResistanceFactor, ref ds.firstAttrib);
        IfcType.DebugType(isothermalMoistureCapacity, ref ds.firstAttrib);
        IfcType.DebugType(vaporPermeability, ref ds.firstAttrib);
        IfcType.DebugType(moistureDiffusivity, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCHYGROSCOPICMATERIALPROPERTIES"; }


     public IfcPositiveRatioMeasure UpperVaporResistanceFactor { get { return upperVaporResistanceFactor; } } // optional
     public IfcPositiveRatioMeasure LowerVaporResistanceFactor { get { return lowerVaporResistanceFactor; } } // optional
     public IfcIsothermalMoistureCapacityMeasure IsothermalMoistureCapacity { get { return isothermalMoistureCapacity; } } // optional
     public IfcVaporPermeabilityMeasure VaporPermeability { get { return vaporPermeability; } } // optional
     public IfcMoistureDiffusivityMeasure MoistureDiffusivity { get { return moistureDiffusivity; } } // optional

    public override void ReadStep(IfcReadStruct rs)
    {
        // With nesting raised, the base keeps the comma after its last attribute, since these five
        // still follow.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        // The first four attributes always use the comma, because at least one attribute follows
        // each of them.
        RStepDelimiter delim = RStepDelimiter.Komma;
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            upperVaporResistanceFactor = new IfcPositiveRatioMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            lowerVaporResistanceFactor = new IfcPositiveRatioMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            isothermalMoistureCapacity = new IfcIsothermalMoistureCapacityMeasure(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            vaporPermeability = new IfcVaporPermeabilityMeasure(item);
        // Moisture diffusivity is the last attribute, so only at top level may it end at the
        // closing parenthesis. A subclass that reads further attributes keeps the comma.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            moistureDiffusivity = new IfcMoistureDiffusivityMeasure(item);
    }
}
}
