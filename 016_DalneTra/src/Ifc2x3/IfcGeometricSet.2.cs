/*
 * Holds a set of geometric elements, each an entity id or a named type wrapped in a select.
 * ReadStep reads them from a STEP list, and DoDebug prints them as a parenthesised list.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGeometricSet : IfcGeometricRepresentationItem
{
    /// <summary>
    /// Stays null unless ReadStep finds the opening of the list.
    /// </summary>
    SetOf_IfcGeometricSetSelect_1_n elements = null;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        bool first = true;
        if(DebugListOpen(Elements, ref ds.firstAttrib))
        {
            foreach(IfcGeometricSetSelect coe in Elements)
                DebugSelect(coe, ref first);
            Console.Write(")");
        }
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGEOMETRICSET"; }


     public SetOf_IfcGeometricSetSelect_1_n Elements { get { return elements; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // The list is this entity's only attribute, so its closing delimiter is chosen before the
        // list is read.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            elements = new SetOf_IfcGeometricSetSelect_1_n();
            IfcBase k;
            bool done = false;
            while(!done)
            {
                // Each element is read with the comma-or-parenthesis delimiter, and the loop
                // relies on this call setting done. A false return adds nothing to the set.
                if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out k, ref done))
                    elements.Add(new IfcGeometricSetSelect(k));
            }
            // The outer delimiter decides whether a comma or the record's closing parenthesis is
            // expected after the list.
            rs.reader.ReadListEnd(delim);
        }
    }
}
}
