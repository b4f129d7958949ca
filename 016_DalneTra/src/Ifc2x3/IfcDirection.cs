/*
 * Holds a direction as a list of real ratios, read from a parenthesised STEP list after the base
 * geometric item's attributes. DoDebug prints the ratios as a nested list, and the DirectionRatios
 * property returns the list that was read.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDirection : IfcGeometricRepresentationItem
  {
    #region IFC fields

    private ListOf_IfcReal_2_3 directionRatios;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      // A separate first-item flag lets list entries get their own separators, apart from the
      // attribute separator tracked in ds.firstAttrib.
      bool firstInList = true;
      if (DebugListOpen(DirectionRatios, ref ds.firstAttrib))
      {
        foreach( IfcReal d in DirectionRatios)
        {
          IfcType.DebugType(d, ref firstInList);
        }
        Console.Write(")");
      }


      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDIRECTION"; }
    #endregion

    #region Properties
    public ListOf_IfcReal_2_3 DirectionRatios {
      get { return directionRatios; }
    }
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;

      RStepDelimiter delimiter = RStepDelimiter.Komma;

      // The ratio list is this entity's only and final attribute, so at the top level it is
      // followed by the record's closing parenthesis.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
      {
        directionRatios = new ListOf_IfcReal_2_3();

        bool finish = false;
        // Each ratio is read with the comma-or-parenthesis delimiter, and finish is set when the
        // list closes. For example, (1.,0.,0.) adds three reals.
        while (!finish)
        {
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sValue, ref finish))
          {
            directionRatios.Add(new IfcReal(sValue));
          }
        }

        rs.reader.ReadListEnd(delimiter);
      }
    }
    #endregion
  }
}
