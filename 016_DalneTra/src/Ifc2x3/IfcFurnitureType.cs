/*
 * Reads, debug-prints and transfers a furniture type whose only attribute of its own is an
 * assembly-place enum, stacked after the inherited furnishing-type attributes. ReadStep, DoDebug
 * and TransferData each run the base class first with the shared nesting counter raised, then
 * handle AssemblyPlace. A nesting value of 0 therefore marks this class as the outermost one,
 * which closes the record.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcFurnitureType
 SUBTYPE OF (IfcFurnishingElementType);
  AssemblyPlace : IfcAssemblyPlaceEnum;
 END_ENTITY;
*/

public class IfcFurnitureType : IfcFurnishingElementType
{
    // ---------------
    // private members:

    private Enums.IfcAssemblyPlaceEnum assemblyPlace;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Raising nesting around the base call stops the base from printing the closing
        // parenthesis, so it is printed once, after AssemblyPlace.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcEntity.DebugEnum(this.assemblyPlace.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCFURNITURETYPE"; }

    // ----------
    // accessors:

    public Enums.IfcAssemblyPlaceEnum AssemblyPlace => this.assemblyPlace;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // When nesting is 0, AssemblyPlace is the record's last value, so the
        // comma-and-parenthesis ending applies. Under a subtype, nesting is 1 and a plain comma
        // follows.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var sbuf))
        {
            // If the text matches no member, TryParse sets the field to 0.
            Enum.TryParse(sbuf, out this.assemblyPlace);
        }
    }
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        {
            return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // For example, an enum left at 0 is omitted when IgnoreEnumsNotSet is true and sent
        // otherwise.
        if (!ts.IgnoreEnumsNotSet() || this.assemblyPlace != 0)
        {
            ts.AddEnum("AssemblyPlace", this.assemblyPlace.ToString("G"));
        }

        if (ts.nesting == 0)
        {
            this.TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
