/*
 * Holds a required list of face references, which it reads from a parenthesized STEP list, prints
 * in debug output and exposes through CfsFaces. ReadStep and DoDebug run the base version with
 * nesting raised, so only the outermost class closes the record.
 */
using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifctopologyresource/lexical/ifcconnectedfaceset.htm
  /// IFC 4 ADD2 TC1 Release
  /// Attributes:
  ///    ? CfsFaces                      : SetOf_IfcFace_1_n; <b>List of faces in the connected face set.</b>
  /// </summary>
  public class IfcConnectedFaceSet : IfcTopologicalRepresentationItem
  {
    private SetOf_IfcFace_1_n cfsFaces; // [1:?] <b>List of faces in the connected face set.</b>

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // This is kept apart from ds.firstAttrib so that the comma rule between list items starts
      // over for this list.
      bool first = true;
      if (DebugListOpen(CfsFaces, ref ds.firstAttrib))
      {
        foreach (IfcId ifcId in CfsFaces)
        {
          DebugIfcId(ifcId, ref first);
        }
        Console.Write(")");
      }

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTEDFACESET";
    }


    public SetOf_IfcFace_1_n CfsFaces { get => cfsFaces;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        cfsFaces = new SetOf_IfcFace_1_n();
        bool finished = false;
        // finished is passed by reference, and the loop ends once ReadIfcId sets it. Only ids that
        // it reports as read are added, so reading (#10,#11) adds two entries.
        while (!finished)
        {
          if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref finished))
            cfsFaces.Add(ifcId);
        }

        // The list's own delimiter is the outer one, which is the closing parenthesis at top
        // level.
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
