using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    This primitive is defined by the length of the base rectangle along the X axis (XLength),
  ///    the length of the base rectangle along the Y axis (YLength) and the height along the Z axis (Height).
  /// </remarks>
  public class IfcRectangularPyramid : IfcCsgPrimitive3D
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    length of the base rectangle in direction x.
    /// </summary>
    private IfcPositiveLengthMeasure xLength;


    /// <summary>
    ///    length of the base rectangle in direction y.
    /// </summary>
    private IfcPositiveLengthMeasure yLength;


    /// <summary>
    ///    height of the pyramid
    /// </summary>
    private IfcPositiveLengthMeasure height;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // The nesting level goes up around the base call so that only the outermost DoDebug prints
      // the closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugType(xLength, ref ds.firstAttrib);
      DebugType(yLength, ref ds.firstAttrib);
      DebugType(height, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCRECTANGULARPYRAMID";
    }




    /// <summary>
    ///    length of the base rectangle in direction x.
    /// </summary>
    public IfcPositiveLengthMeasure XLength
    {
      get { return xLength; }
    }

    /// <summary>
    ///    length of the base rectangle in direction y.
    /// </summary>
    public IfcPositiveLengthMeasure YLength
    {
      get { return yLength; }
    }

    /// <summary>
    ///    height of the pyramid
    /// </summary>
    public IfcPositiveLengthMeasure Height
    {
      get { return height; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The superclass attributes come first in the record, so they have to be read before the
      // pyramid dimensions.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // length of the base rectangle in direction x.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        xLength = new IfcPositiveLengthMeasure(next);
      }

      // length of the base rectangle in direction y.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        yLength = new IfcPositiveLengthMeasure(next);
      }

      // Height is the last attribute, so the outermost reader has to expect the closing
      // parenthesis after it instead of a comma.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // height of the pyramid
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // If Height is not read, it stays null, and so do the two lengths above it.
        height = new IfcPositiveLengthMeasure(next);
      }

    }
  }
}
