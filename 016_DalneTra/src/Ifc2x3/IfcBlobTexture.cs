/*
 * Adds a raster format identifier and a boolean raster code to the surface texture attributes.
 * Both are read after the base chain and printed after the base output, in that order.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

[SuppressMessage("Style", "IDE1006", Justification = "Names from Standard")]
[SuppressMessage("Style", "IDE0300", Justification = "need [] here")]

public class IfcBlobTexture : IfcSurfaceTexture
{
    private IfcIdentifier rasterFormat = null!;
    private IfcBoolean rasterCode = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(rasterFormat, ref ds.firstAttrib);
        IfcType.DebugType(rasterCode, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBLOBTEXTURE";
    }

    public IfcIdentifier RasterFormat
    {
        get
        {
            return rasterFormat;
        }
    }
    public IfcBoolean RasterCode
    {
        get
        {
            return rasterCode;
        }
    }


    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        // Raising nesting before base.ReadStep makes the base read its last attribute with Komma,
        // because this class still has two attributes to read.
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        // Komma stays for rasterFormat because rasterCode always follows it, and only rasterCode
        // may switch to KommaParen.
        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            rasterFormat = new IfcIdentifier(s);

        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        // If ReadNextAttrib returns false, rasterCode stays null, and the same holds for
        // rasterFormat above.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            rasterCode = new IfcBoolean(s);
    }
}
