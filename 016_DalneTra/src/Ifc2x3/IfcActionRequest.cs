/*
 * Adds one required identifier after the inherited control attributes. The debug, read and
 * transfer methods each raise their argument's nesting counter around the base call. Inherited
 * attributes are therefore handled first, and only the outermost call prints the closing
 * parenthesis or begins, attaches and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcActionRequest : IfcControl
  { 
    IfcIdentifier requestID;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(requestID, ref ds.firstAttrib);
      if(ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCACTIONREQUEST";
    }

    public IfcIdentifier RequestID
    {
      get
      {
        return(requestID);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // Only the outermost entity's last attribute is followed by the closing parenthesis, so the
      // delimiter switches when nesting is back at zero.
      RStepDelimiter del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)
      {
        del = RStepDelimiter.KommaParen;
      }
      string s;
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out s))
      {
        requestID = new IfcIdentifier(s);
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
      TypeTransferData(ts, requestID, "RequestID");
      if(ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
} 
