using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCartesianTransformationOperator (IsA IfcGeometricRepresentationItem)
  public class IfcCartesianTransformationOperator : IfcGeometricRepresentationItem
  {
    // ENTITY attributes:
    private IfcId                   axis1;          // OPTIONAL IfcDirection
    private IfcId                   axis2;          // OPTIONAL IfcDirection
    private IfcId                   localOrigin;    // IfcCartesianPoint
    private IfcReal                 scale;          // OPTIONAL IfcReal

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      // Raising the nesting level makes the base class skip its closing parenthesis, so the whole
      // entity prints as one line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Attributes print in declaration order, the order they appear in the STEP record.
      DebugIfcId(   axis1,       ref ds.firstAttrib);
      DebugIfcId(   axis2,       ref ds.firstAttrib);
      DebugIfcId(   localOrigin, ref ds.firstAttrib);
      IfcType.DebugType(scale,   ref ds.firstAttrib);

      // This class prints " ... " instead of a closing parenthesis when it is the outermost
      // entity; the subclasses print ")".
      if(ds.nesting == 0) Console.WriteLine(" ... ");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCARTESIANTRANSFORMATIONOPERATOR";}


    // === Explicit attribute access methods. (Getters)

    // === IfcId   :  OPTIONAL IfcDirection
    public IfcId Axis1
    {
      get { return axis1; }
    }

    public IfcDirection  GetAxis1()
    {
      // Yields null both when the attribute was absent and when the referenced entity is not an
      // IfcDirection.
      return axis1 == null ? null : ifcDB.GetEntity(axis1.DbId) as IfcDirection;
    }

    // === IfcId   :  OPTIONAL IfcDirection
    public IfcId Axis2
    {
      get { return axis2; }
    }

    public IfcDirection  GetAxis2()
    {
      return axis2 == null ? null : ifcDB.GetEntity(axis2.DbId) as IfcDirection;
    }

    // === IfcId   :  IfcCartesianPoint
    public IfcId LocalOrigin
    {
      get { return localOrigin; }
    }

    public IfcCartesianPoint  GetLocalOrigin()
    {
      // LocalOrigin is read as required, but this still yields null if the reference does not
      // resolve to an IfcCartesianPoint.
      return localOrigin == null ? null : ifcDB.GetEntity(localOrigin.DbId) as IfcCartesianPoint;
    }

    // === IfcReal :  OPTIONAL IfcReal
    public IfcReal Scale
    {
      get { return scale; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // The base class sees a nesting level above zero, so it ends its last attribute with a comma
      // rather than a closing parenthesis.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.axis1);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.axis2);
      // The three references must be read in this order because STEP attributes are positional.
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.localOrigin);

      // Scale is the last attribute only when no subclass follows; the outermost reader has
      // nesting zero.
      if(rs.reader.nesting == 0)  // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;

      string  tmp;
      // An omitted scale leaves the field null rather than giving it a default value.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.scale = new IfcReal(tmp);
    }

  } // class IfcCartesianTransformationOperator





  // ENTITY IfcCartesianTransformationOperator2D (IsA IfcCartesianTransformationOperator)
  public class IfcCartesianTransformationOperator2D : IfcCartesianTransformationOperator
  {
    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  { return "IFCCARTESIANTRANSFORMATIONOPERATOR2D";}


    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // Nesting stays unchanged, so the base reads Scale as the final attribute and closes the
      // record.
      base.ReadStep(rs);
    }

  } // class IfcCartesianTransformationOperator2D





  // ENTITY IfcCartesianTransformationOperator2DnonUniform (IsA IfcCartesianTransformationOperator2D)
  public class IfcCartesianTransformationOperator2DnonUniform : IfcCartesianTransformationOperator2D
  {
    // ENTITY attributes:

    private IfcReal                 scale2;        // OPTIONAL IfcReal

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(scale2,  ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCARTESIANTRANSFORMATIONOPERATOR2DNONUNIFORM";}

    // === Explicit attribute access methods. (Getters)
    // === IfcReal :  OPTIONAL IfcReal
    public IfcReal Scale2
    {
      get { return this.scale2; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      // The parent reads with a raised nesting level, so its Scale ends with a comma and Scale2
      // closes the record.
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)  // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;

      string  tmp;
      // An omitted Scale2 leaves the field null.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.scale2 = new IfcReal(tmp);
    }

  } // class IfcCartesianTransformationOperator2DnonUniform





  // ENTITY IfcCartesianTransformationOperator3D (IsA IfcCartesianTransformationOperator)
  public class IfcCartesianTransformationOperator3D : IfcCartesianTransformationOperator
  {
    // ENTITY attributes:
    private IfcId                   axis3;    // OPTIONAL IfcDirection

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(axis3, ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCARTESIANTRANSFORMATIONOPERATOR3D";}

    // === Explicit attribute access methods. (Getters)
    // === IfcId:  OPTIONAL IfcDirection
    public IfcId Axis3
    {
      get { return this.axis3; }
    }

    public IfcDirection  GetAxis3()
    {
      return this.axis3 == null ? null : ifcDB.GetEntity(this.axis3.DbId) as IfcDirection;
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      // With nesting raised, the base ends on a comma and Axis3 becomes the closing attribute.
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)  // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref this.axis3);
    }

  } // class IfcCartesianTransformationOperator3D





  // ENTITY IfcCartesianTransformationOperator3DnonUniform (IsA IfcCartesianTransformationOperator3D)
  public class IfcCartesianTransformationOperator3DnonUniform : IfcCartesianTransformationOperator3D
  {
    // ENTITY attributes:
    private IfcReal                 scale2;    // OPTIONAL IfcReal
    private IfcReal                 scale3;    // OPTIONAL IfcReal

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(scale2,  ref ds.firstAttrib);
      IfcType.DebugType(scale3,  ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }

    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCARTESIANTRANSFORMATIONOPERATOR3DNONUNIFORM";}

    // === Explicit attribute access methods. (Getters)
    // === IfcReal:  OPTIONAL IfcReal
    public IfcReal Scale2
    {
      get { return this.scale2; }
    }

    // === IfcReal:  OPTIONAL IfcReal
    public IfcReal Scale3
    {
      get { return this.scale3; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // The 3D base is read with raised nesting, so its Axis3 ends on a comma and is followed by
      // Scale2 and Scale3.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter  del = RStepDelimiter.Komma;

      string  tmp;
      // Scale2 always ends with a comma because Scale3 follows it.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.scale2 = new IfcReal(tmp);

      // Only the last attribute, Scale3, may close the record.
      if(rs.reader.nesting == 0)  // Last delimiter if a complex entity
        del = RStepDelimiter.KommaParen;
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tmp))
        this.scale3 = new IfcReal(tmp);
    }

  } // class IfcCartesianTransformationOperator3DnonUniform
}
