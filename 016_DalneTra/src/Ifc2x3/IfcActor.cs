/*
 * Adds one actor select attribute after the inherited object attributes, following the same
 * pattern. The debug, read and transfer methods each raise their nesting counter around the base
 * call. Only the outermost call then closes the parenthesis or begins, attaches and ends the
 * entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcActor : IfcObject
  { 
    IfcActorSelect theActor;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(theActor, ref ds.firstAttrib);
      if(ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCACTOR";
    }

    public IfcActorSelect TheActor
    {
      get
      {
        return(theActor);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)
      {
        del = RStepDelimiter.KommaParen;
      }
      IfcBase selection;
      // The IfcBase that the reader returns is wrapped in IfcActorSelect; when the read returns
      // false, theActor keeps its current value.
      if(this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out selection))
      {
        theActor = new IfcActorSelect(selection);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      if(ts.nesting == 0 && (!ts.EntityBegin(this.TypeString())))
      {
        return;
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      SelectTransferData(ts, theActor, "TheActor");
      if(ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
} 
