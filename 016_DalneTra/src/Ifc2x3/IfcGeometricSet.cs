/*
 * Reads and debug-prints a geometric set, whose single own attribute is a parenthesised set of
 * select elements. ReadStep runs the base at nesting+1, then opens the list, reads elements until
 * the reader reports the last one, and closes the list with the delimiter that belongs to this
 * attribute's position. DoDebug prints the list through the same select printer used for each
 * element.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeometricSet
  SUBTYPE OF (IfcGeometricRepresentationItem);
  Elements : SET [1:?] OF IfcGeometricSetSelect;
 END_ENTITY;
*/

public class IfcGeometricSet : IfcGeometricRepresentationItem
{
    // ---------------
    // private members:

    private SetOf_IfcGeometricSetSelect_1_n elements;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // A separate flag lets the first list element print without a leading separator,
        // independent of ds.firstAttrib.
        var firstAttrib = true;
        if (IfcEntity.DebugListOpen(this.Elements, ref ds.firstAttrib))
        {
            foreach (var element in this.Elements)
            {
                this.DebugSelect(element, ref firstAttrib);
            }
            Console.Write(value: ")");
        }

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGEOMETRICSET"; }

    // ----------
    // accessors:

    public SetOf_IfcGeometricSetSelect_1_n Elements => this.elements;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // The whole list is the final value at nesting 0, so the list end, not the elements, takes
        // the closing ending.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
        {
            this.elements = new();
            var finalElement = false;
            while (!finalElement)
            {
                // Each element allows a comma or a closing parenthesis after it. The helper sets
                // finalElement when the list's end is reached, which stops the loop.
                if (this.ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                    RStepDelimiter.KommaParen,
                    out var elementIB, ref finalElement))
                {
                    this.elements.Add(new(elementIB));
                }
            }
            // This closes the set using the delimiter chosen above.
            rs.reader.ReadListEnd(delimiter);
        }
    }
}
