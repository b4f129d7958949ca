using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcCartesianTransformationOperator : IfcGeometricRepresentationItem
  {
    private IfcId axis1;
    private IfcId axis2;
    private IfcId localOrigin;
    private IfcReal scale;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(axis1, ref ds.firstAttrib);
      DebugIfcId(axis2, ref ds.firstAttrib);
      DebugIfcId(localOrigin, ref ds.firstAttrib);
      IfcType.DebugType(scale, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(" ... ");
      }
    }

    public override string TypeString()
    {
      return "IFCCARTESIANTRANSFORMATIONOPERATOR";
    }

    /// <summary>
    /// X axis definition unit vector.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcDirection you need to call GetAxis1() method.
    /// </remarks>
    public IfcId Axis1 { get { return axis1; } }
    /// <summary>
    /// Retrieves X axis definition unit vector.
    /// </summary>
    public IfcDirection GetAxis1()
    {
      return axis1 == null ? default(IfcDirection) :
        ifcDB.GetEntity(axis1.DbId) as IfcDirection;
    }

    /// <summary>
    /// Y axis definition unit vector.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcDirection you need to call GetAxis2() method.
    /// </remarks>
    public IfcId Axis2 { get { return axis2; } }
    /// <summary>
    /// Retrieves Y axis definition unit vector.
    /// </summary>
    public IfcDirection GetAxis2()
    {
      return axis2 == null ? default(IfcDirection) :
        ifcDB.GetEntity(axis2.DbId) as IfcDirection;
    }

    /// <summary>
    /// Origin of the transformation operator in the global coordinate system.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcCartesianPoint you need to call GetLocalOrigin() method.
    /// </remarks>
    public IfcId LocalOrigin { get { return localOrigin; } }
    /// <summary>
    /// Retrieves Origin of the transformation operator in the global coordinate system.
    /// </summary>
    public IfcCartesianPoint GetLocalOrigin()
    {
      return localOrigin == null ? default(IfcCartesianPoint) :
        ifcDB.GetEntity(localOrigin.DbId) as IfcCartesianPoint;
    }

    /// <summary>
    /// Scaling factor of transformation operator.
    /// </summary>
    public IfcReal Scale { get { return scale; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref axis1);
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref axis2);
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, deli, ref localOrigin);
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, deli, out valStr))
      {
        scale = new IfcReal(valStr);
      }
    }
  } // class
} // namespace
