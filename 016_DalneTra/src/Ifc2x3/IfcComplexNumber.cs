/*
 * Keeps a list of IfcReal values, filled either one at a time through Add or from a parenthesised
 * list in ReadStep, and prints them comma-separated inside parentheses.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcComplexNumber : IfcListType
  { 
    ArrayOf_IfcReal_1_2 liste;

    public override void DoDebug()
    {
      System.Console.Write("(");
      bool isFirst = true;
      foreach(IfcReal ire in liste)
      {
        if(!isFirst)
        {
          System.Console.Write(", ");
        }
        // The separator precedes every element but the first, so two values print as (a, b).
        isFirst = false;
        ire.DoDebug();
      }
      System.Console.Write(")");
    }

    public override string TypeString()
    {
      return "IFCCOMPLEXNUMBER";
    }

    public void Add(IfcReal ifctype)
    {
      if(ifctype != null)
      {
        if(liste == null)
        {
          liste = new ArrayOf_IfcReal_1_2();
        }
        liste.Add(ifctype);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.KommaParen;

      if(rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
      {
        // Reading starts a fresh list, discarding any values added earlier.
        liste = new ArrayOf_IfcReal_1_2();
        string s;
        bool isClosed = false;
        while(!isClosed)
        {
          // Only calls that return true add a value; the loop ends once the reader sets isClosed.
          if(rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out s, ref isClosed))
          {
            liste.Add(new IfcReal(s));
          }
        }

        rs.reader.ReadListEndList(del);
      }
    }
  }
} 
