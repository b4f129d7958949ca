/*
 * Defines IFC2x3 list types and entity classes that read themselves from a STEP reader, print
 * debug output to the console and pass their attributes to a transfer object. The list types
 * collect parsed attribute strings into typed collections, either one value at a time through Add
 * or all at once through ReadStep. The entity classes call their base class first for inherited
 * attributes and then handle their own attribute, so attributes keep their declared order. A
 * shared nesting counter is raised around each base call. Only the outermost call, back at nesting
 * 0, chooses the closing delimiter, writes the closing parenthesis, or begins and ends the
 * transferred entity.
 */
using DalneTra.Step;

// Generated IFC Schema Ifc2x3 Types

namespace DalneTra.Ifc2x3
{
  public class IfcComplexNumber : IfcListType
  {
    /// <summary>
    /// Holds the real components and stays null until Add or ReadStep creates it.
    /// </summary>
    private ArrayOf_IfcReal_1_2 liste;
    
    /// <summary>
    /// For two components the output is "(", the first component, ", ", the second component, ")".
    /// The first flag stops a separator from appearing before the opening element.
    /// </summary>
    public override void DoDebug()
    {
      System.Console.Write("(");
      bool first = true;
      foreach(IfcReal attr in liste)
      {
        if(!first)
          System.Console.Write(", ");
        first = false;
        attr.DoDebug();
      }
      System.Console.Write(")");
    }
    
    public override string TypeString() { return "IFCCOMPLEXNUMBER"; }
    
    /// <summary>
    /// Null arguments are ignored, and the list is created on the first non-null Add, so repeated
    /// calls append in call order.
    /// </summary>
    public void Add(IfcReal ifctype)
    {
      if (ifctype != null)
      {
        if (liste == null)
          liste = new ArrayOf_IfcReal_1_2();
        liste.Add(ifctype);
      }
    }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    {
      // The same delimiter value is used for the list start, for every element and for the list
      // end.
      RStepDelimiter komma = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, komma))
      {
        // A new list replaces anything Add stored earlier, so after a list is found only the read
        // values remain. If ReadListBegin returns false, the old contents stay.
        liste = new ArrayOf_IfcReal_1_2();
        bool done = false;
        while (!done)
        {
          string s;
          // ReadAttrib ends the loop by setting done through the ref argument. An element is added
          // only when it returns true, so an element it rejects is skipped without stopping the
          // loop.
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, komma, out s, ref done))
          {
            liste.Add(new IfcReal(s));
          }
        }
        rs.reader.ReadListEndList(komma);
      }
    }
  }
  public class IfcCompoundPlaneAngleMeasure : IfcListType
  {
    private ListOf_IfcInteger_3_4 liste;
    
    public override void DoDebug()
    {
      System.Console.Write("(");
      bool first = true;
      foreach(IfcInteger attr in liste)
      {
        if(!first)
          System.Console.Write(", ");
        first = false;
        attr.DoDebug();
      }
      System.Console.Write(")");
    }
    
    public override string TypeString() { return "IFCCOMPOUNDPLANEANGLEMEASURE"; }
    
    public void Add(IfcInteger ifctype)
    {
      if (ifctype != null)
      {
        if (liste == null)
          liste = new ListOf_IfcInteger_3_4();
        liste.Add(ifctype);
      }
    }
    
    /// <summary>
    /// Reads the same way as IfcComplexNumber.ReadStep, but turns each element string into an
    /// IfcInteger.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs)
    {
      RStepDelimiter komma = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, komma))
      {
        liste = new ListOf_IfcInteger_3_4();
        bool done = false;
        while (!done)
        {
          string s;
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, komma, out s, ref done))
          {
            liste.Add(new IfcInteger(s));
          }
        }
        rs.reader.ReadListEndList(komma);
      }
    }
  }
  public class Ifc2DCompositeCurve : IfcCompositeCurve
  {
    /// <summary>
    /// Raising nesting before the base call keeps the base from writing the closing parenthesis.
    /// Only the call that brings nesting back to 0 writes it, once per entity.
    /// </summary>
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if(ds.nesting==0)
        System.Console.WriteLine(")");
    }
    
    public override string TypeString() { return "IFC2DCOMPOSITECURVE"; }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    {
      // Adds no attributes of its own, so reading is left wholly to IfcCompositeCurve.
      base.ReadStep(rs);
    }
  }
  public class IfcActionRequest : IfcControl
  {
    IfcIdentifier requestID;
    
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Printed after the base attributes so the output follows declared order. Sharing
      // ds.firstAttrib lets the separator logic carry on across the inherited attributes.
      Core.IfcType.DebugType(requestID, ref ds.firstAttrib);
      if(ds.nesting==0)
        System.Console.WriteLine(")");
    }
    
    public override string TypeString() { return "IFCACTIONREQUEST"; }
    
    public IfcIdentifier RequestID { get { return requestID; } }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    { 
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // Example: read as the outermost entity, the base runs at nesting 1 and uses Komma, while
      // RequestID, the last attribute, is read at nesting 0 with KommaParen. When a subclass reads
      // through this class, nesting here is above 0 and Komma is kept.
      RStepDelimiter komma = RStepDelimiter.Komma;
      if(rs.reader.nesting==0)
        komma = RStepDelimiter.KommaParen;
      string s;
      // Read as Required, and requestID stays unset if ReadNextAttrib returns false.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out s))
      {
        requestID = new IfcIdentifier(s);
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      // Only the outermost call opens the entity. A false result from EntityBegin skips the whole
      // entity, base attributes included.
      if(ts.nesting==0)
        if(!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      Core.IfcBase.TypeTransferData(ts,requestID,"RequestID");
      // Attached data and EntityEnd come once, after every attribute in the chain has been
      // transferred.
      if(ts.nesting==0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
  
  
  public class IfcActor : IfcObject
  {
    IfcActorSelect theActor;
    
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(theActor, ref ds.firstAttrib);
      if(ds.nesting==0)
        System.Console.WriteLine(")");
    }
    
    public override string TypeString() { return "IFCACTOR"; }
    public IfcActorSelect TheActor { get { return theActor; } }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    { 
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter komma = RStepDelimiter.Komma;
      if(rs.reader.nesting==0)
        komma = RStepDelimiter.KommaParen;
      Core.IfcBase ifcb;
      // Whatever IfcBase the reader returns is wrapped in IfcActorSelect, so theActor records the
      // select and not the concrete kind read.
      if(ReadNextIfcIdOrNamedType(rs,RStepOccurrence.Required, komma, out ifcb))
      {
        theActor = new IfcActorSelect(ifcb);
      }
    }
    
    public override void TransferData(Core.IfcTransfer ts)
    {
      if(ts.nesting==0)
        if(!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Passed through SelectTransferData instead of TypeTransferData because the field is a
      // select wrapper.
      Core.IfcBase.SelectTransferData(ts,theActor,"TheActor");
      if(ts.nesting==0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
