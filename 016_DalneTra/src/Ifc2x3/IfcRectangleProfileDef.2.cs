using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The enabling subclass that represents a profile def of simple rectangular shape.
  ///    Attributes:
  ///      x_dim : IfcPositiveLengthMeasure :  the length of the rectangle, in the direction of the profiles local X coordinate axis.
  ///      y_dim : IfcPositiveLengthMeasure :  the length of the rectangle, in the direction of the profiles local Y coordinate axis.
  ///    Figure 41 : Parameterization of IfcRectangleProfileDef
  ///  
  ///    The IfcRectangleProfileDef describes the outer curve of rectangle with:
  ///    1.) the XDim parameter defines the length of rectangle side parallel to the X axis of the profiles Position
  ///    2.) the YDim parameter defines the length of rectangle side parallel to the Y axis of the profiles Position
  ///
  ///    The Position attribute (in its subtype IfcParameterizedProfileDef) also serves as the centre point for the RectangleProfileDef. The following conditions apply
  ///    1.) Location.Dim = 2
  ///    2.) Axis.Dim = 2
  ///    3.) RefDirection.Dim = 2
  ///    4.) The RefDirection is the X axis (0,0) of the RectangleProfileDef.
  ///    5.) The rectangle curve is given counter-clockwise.
  /// 
  /// Examples : Parameterization of IfcRectangleProfileDef
  /// 
  //     ProfileDef        = IfcRectangleProfileDef(.AREA.,$,$,1.5,0.75)
  //     Position          = IfcAxis2Placement2D(IfcCartesianPoint((0.,0.)),IfcDirection((0.,1.)))
  //     ProfileType       = AREA
  //     ProfileName       = $
  //     XDim              = 1.5
  //     YDim              = 0.75
  //
  ///      1.
  ///           Position.P[1]             ( 0., 0., 0.)
  ///           Axis.P[1]                 ( 0., 1., 0.)
  ///           RefDirection.P[1]         (1., 0., 0.)
  ///           X Axis                      = RefDirection = ( 1, 0, 0)
  ///           Y Axis                      = Axis          = ( 0, 1, 0)
  ///           XDim                      = 1.5
  ///           YDim                      = 0.75
  ///    The profile CrossSection at this position would be defined as 
  ///           x = + 0.75 , y = + 0.375
  ///           x = + 0.75 , y = - 0.375
  ///           x = - 0.75 , y = - 0.375
  ///           x = - 0.75 , y = + 0.375
  /// </remarks>
  public class IfcRectangleProfileDef : IfcParameterizedProfileDef
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    the length of the rectangle, in the direction of the profiles local X coordinate axis.
    ///    In exchange structure the superclass attributes are followed by this.
    /// </summary>
    private IfcPositiveLengthMeasure xDim;


    /// <summary>
    ///    the length of the rectangle, in the direction of the profiles local Y coordinate axis.
    ///    In exchange structure this is the last attribute.
    /// </summary>
    private IfcPositiveLengthMeasure yDim;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising the nesting level tells the superclass it is not the outermost writer, so it
      // leaves the closing parenthesis to this class.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // Attributes are printed in exchange order after the superclass ones, so the output lines up
      // with the original record.
      DebugType(xDim, ref ds.firstAttrib);
      DebugType(yDim, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      // The returned name must stay in upper case because it is the keyword that identifies this
      // entity in the exchange file.
      return "IFCRECTANGLEPROFILEDEF";
    }




    /// <summary>
    ///    the length of the rectangle, in the direction of the profiles local X coordinate axis.
    /// </summary>
    public IfcPositiveLengthMeasure XDim
    {
      get { return xDim; }
    }

    /// <summary>
    ///    the length of the rectangle, in the direction of the profiles local Y coordinate axis.
    /// </summary>
    public IfcPositiveLengthMeasure YDim
    {
      get { return yDim; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The superclass reads its attributes first because they come before XDim and YDim in the
      // record; the raised nesting keeps it from taking the closing parenthesis.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // the length of the rectangle, in the direction of the profiles local X coordinate axis.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // If the attribute is not read, xDim stays null instead of getting a default value.
        xDim = new IfcPositiveLengthMeasure(next);
      }

      // Only the outermost class switches to the comma-or-paren delimiter before its last
      // attribute, because in a record the last value is followed by the closing parenthesis
      // rather than a comma.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // the length of the rectangle, in the direction of the profiles local Y coordinate axis.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // YDim is the last attribute, so this read also takes the closing parenthesis when this
        // class is the outermost one.
        yDim = new IfcPositiveLengthMeasure(next);
      }

    }
  }
}
