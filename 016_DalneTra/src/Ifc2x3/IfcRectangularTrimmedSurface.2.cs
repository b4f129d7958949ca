using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The IfcRectangularTrimmedSurface represents a trimmed region between the two, parameter value
  ///    pairs u1,v1 and u2,v2, and surface determined by a basis surface.
  ///  
  ///    The coordinates u1,v1;u2,v2 are the diagonally opposite corners of the surface patch. The
  ///    values usense and vsense indicate whether the parameters u1, u2 and v1, v2 respectively,
  ///    are increasing across the surface area in the u and v directions. If usense is .T., the u
  ///    parameter is increasing from u1 to u2 otherwise u is increasing from u2 to u1. If vsense
  ///   is .T. the v parameter is increasing from v1 to v2 otherwise v is increasing from v2 to v1.
  /// </remarks>
  public class IfcRectangularTrimmedSurface : IfcBoundedSurface
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    The underlying basis surface for this pattern, defining which geometric form and surface
    ///    parametrization the SurfaceBoundary is using. For definition of the surface parametrization see Figures 39 to 48.
    /// </summary>
    private IfcId basisSurface;


    /// <summary>
    ///    The u coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
    /// </summary>
    private IfcParameterValue u1;


    /// <summary>
    ///    The v coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
    /// </summary>
    private IfcParameterValue v1;


    /// <summary>
    ///    The u coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
    ///    diagonally opposed to U1, V1.
    /// </summary>
    private IfcParameterValue u2;


    /// <summary>
    ///    The v coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
    ///    diagonally opposed to U1, V1.
    /// </summary>
    private IfcParameterValue v2;


    /// <summary>
    ///    Direction that the u parameter q in the parametrization is increasing when going from u1 to
    ///    u2. If usense is true the u parameter is increasing from u1 to u2, and decreasing otherwise.
    /// </summary>
    private IfcBoolean usense;


    /// <summary>
    ///    Direction that the v parameter in the parametrization is increasing when going from v1 to
    ///    v2. If vsense is true the v parameter is increasing from v1 to v2, and decreasing otherwise.
    ///    In exchange structure.
    /// </summary>
    private IfcBoolean vsense;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Only the outermost call may close the record in the debug output, so base output is
      // written at a raised nesting level.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // The basis surface is a reference to another record, so its id is printed and the surface
      // itself is not expanded.
      DebugIfcId(basisSurface, ref ds.firstAttrib);
      DebugType(u1, ref ds.firstAttrib);
      DebugType(v1, ref ds.firstAttrib);
      DebugType(u2, ref ds.firstAttrib);
      DebugType(v2, ref ds.firstAttrib);
      DebugType(usense, ref ds.firstAttrib);
      DebugType(vsense, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCRECTANGULARTRIMMEDSURFACE";
    }




    /// <summary>
    ///    The IfcId of the underlying basis surface for this pattern, defining which geometric form and surface
    ///    parametrization the SurfaceBoundary is using.
    ///    For definition of the surface parametrization see Figures 39 to 48.
    /// </summary>
    public IfcId BasisSurface
    {
      get { return this.basisSurface; }
    }

    /// <summary>
    ///    Get the underlying basis surface for this pattern.
    /// </summary>
    /// <returns>IfcSurface which is specialized e.g. IfcFaceBasedSurfaceModel ...</returns>
    public IfcSurface GetBasisSurface()
    {
      // A missing reference gives null without a lookup; the as-cast also gives null when the id
      // points to an entity that is not a surface.
      if (this.basisSurface != null)
      {
        return ifcDB.GetEntity(this.basisSurface.DbId) as IfcSurface;
      }
      else return null;
    }

    /// <summary>
    ///    The u coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
    /// </summary>
    public IfcParameterValue U1
    {
      get { return u1; }
    }

    /// <summary>
    ///    The v coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
    /// </summary>
    public IfcParameterValue V1
    {
      get { return v1; }
    }

    /// <summary>
    ///    The u coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
    ///    diagonally opposed to U1, V1.
    /// </summary>
    public IfcParameterValue U2
    {
      get { return u2; }
    }

    /// <summary>
    ///    The v coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
    ///    diagonally opposed to U1, V1.
    /// </summary>
    public IfcParameterValue V2
    {
      get { return v2; }
    }

    /// <summary>
    ///    Direction that the u parameter q in the parametrization is increasing when going from u1 to
    ///    u2. If usense is true the u parameter is increasing from u1 to u2, and decreasing otherwise.
    /// </summary>
    public IfcBoolean Usense
    {
      get { return usense; }
    }

    /// <summary>
    ///    Direction that the v parameter in the parametrization is increasing when going from v1 to
    ///    v2. If vsense is true the v parameter is increasing from v1 to v2, and decreasing otherwise.
    ///    In exchange structure.
    /// </summary>
    public IfcBoolean Vsense
    {
      get { return vsense; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Superclass attributes come before the basis surface in the record, so they are read first.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // The underlying basis surface for this pattern, defining which geometric form and surface
      // parametrization the SurfaceBoundary is using.For definition of the surface parametrization see Figures 39 to 48.
      // Data type : IfcSurface
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.basisSurface);

      // The u coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
      // Data type : IfcParameterValue
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        u1 = new IfcParameterValue(next);
      }

      // The v coordinate of the parameter space positioning one of the diagonal corners of the RectangularTrimmedSurface.
      // Data type : IfcParameterValue
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        v1 = new IfcParameterValue(next);
      }

      // The u coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
      // diagonally opposed to U1, V1.
      // Data type : IfcParameterValue
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        u2 = new IfcParameterValue(next);
      }

      // The v coordinate of the parameter space positioning the diagonal corner of the RectangularTrimmedSurface
      // diagonally opposed to U1, V1.
      // Data type : IfcParameterValue
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        v2 = new IfcParameterValue(next);
      }

      // Direction that the u parameter q in the parametrization is increasing when going from u1 to
      // u2. If usense is true the u parameter is increasing from u1 to u2, and decreasing otherwise.
      // Data type : IfcBoolean
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        usense = new IfcBoolean(next);
      }

      // Vsense is the last attribute, so the delimiter switches to the closing parenthesis only
      // when this class is the outermost reader.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // Direction that the v parameter in the parametrization is increasing when going from v1 to
      // v2. If vsense is true the v parameter is increasing from v1 to v2, and decreasing otherwise.
      // Data type : IfcBoolean
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // Usense and Vsense set the direction of travel; the u1/u2 and v1/v2 pairs do not have to
        // be in ascending order.
        vsense = new IfcBoolean(next);
      }

    }
  }
}
