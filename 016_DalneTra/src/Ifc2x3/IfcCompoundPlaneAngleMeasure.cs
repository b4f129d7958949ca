/*
 * Keeps a list of IfcInteger values, built by Add or by ReadStep from a parenthesised list, and
 * prints them comma-separated in parentheses.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcCompoundPlaneAngleMeasure : IfcListType
  { 
    ListOf_IfcInteger_3_4 liste;

    public override void DoDebug()
    {
      System.Console.Write("(");
      bool isFirst = true;
      foreach(IfcInteger ifi in liste)
      {
        if(!isFirst)
        {
          System.Console.Write(", ");
        }
        isFirst = false;
        ifi.DoDebug();
      }
      System.Console.Write(")");
    }

    public override string TypeString()
    {
      return "IFCCOMPOUNDPLANEANGLEMEASURE";
    }

    public void Add(IfcInteger ifctype)
    {
      // Null arguments are ignored, and the list is created on the first non-null value, so liste
      // stays null until then.
      if(ifctype != null)
      {
        if(liste == null)
        {
          liste = new ListOf_IfcInteger_3_4();
        }
        liste.Add(ifctype);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.KommaParen;

      if(rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
      {
        // A new list replaces anything added before the read.
        liste = new ListOf_IfcInteger_3_4();
        string s;
        bool isClosed = false;
        while(!isClosed)
        {
          // The reader sets isClosed when the list ends; calls returning false add nothing.
          if(rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out s, ref isClosed))
          {
            liste.Add(new IfcInteger(s));
          }
        }

        rs.reader.ReadListEndList(del);
      }
    }
  }
} 
