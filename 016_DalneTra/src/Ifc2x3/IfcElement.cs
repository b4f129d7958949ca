using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

/// <summary>
/// The element entity defines those components of a facility that are an
/// assemblage of a number of different parts. In the assembled state (in place),
/// they nearly always perform a designed function within the facility (such
/// as structural support). Some elements, such as furnishings, while performing
/// a designed function, are not an assemblage of parts while they are in
/// place but, for the purposes of modeling the information about the element,
/// they are treated as element entities.
/// The entity "IfcElement" must not be instantiated directly. It has to be
/// instantiated through one of its subtypes.
/// For all subtypes the instantiation of that subtype is determined by the
/// IFC entity name as given in the SELECT list in the ENTITY definitions. It
/// is further supported by the enumeration of the PredefinedType for each subtype,
/// if applicable. 
/// </summary>
public class IfcElement : IfcProduct
{
    //Attributes
    IfcIdentifier tag;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // IfcElement prints " ... " rather than ")" at nesting zero, which marks it as a type that
        // is used only through subtypes.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(tag, ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCELEMENT";
    }


    //===================
    // get Attributes
    //===================
    public IfcIdentifier Tag { get { return tag; } }

    //=========================
    // read methods override
    //=========================
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        // Tag is the last element attribute, so it takes the closing delimiter when no subtype
        // follows.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            tag = new(str);
    }

    //=========================
    // TransferData methods override
    // ========================
    public override void TransferData(IfcTransfer ts)
    {
        // A direct top-level call transfers nothing; element data is exported only through a
        // subtype that has opened the entity.
        if (ts.nesting == 0)
            return;

        base.TransferData(ts);

        // The tag follows the product attributes so that the attribute order matches the STEP
        // record.
        TypeTransferData(ts, tag, "Tag");
    }

    public IfcElement() { }
}
