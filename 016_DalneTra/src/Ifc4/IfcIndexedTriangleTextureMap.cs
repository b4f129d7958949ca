/*
 * Texture map for triangulated geometry: besides the inherited references, it keeps one list of
 * three positive integers per triangle, each indexing texture vertices. ReadStep parses this
 * nested list after the base attributes, and DoDebug writes it back as parenthesised groups.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIndexedTriangleTextureMap : IfcIndexedTextureMap
  {
		private ListOf_ListOf_IfcPositiveInteger_1_n_3_3 texCoordIndex;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // Groups are separated by ", " through the local firstAttrib flag, and each group's integers
      // by their own firstInt flag, giving output shaped like ((1,2,3),(2,3,4)).
      if (DebugListOpen(TexCoordIndex, ref ds.firstAttrib))
      {
        var firstAttrib = true;
        foreach (var tlist in TexCoordIndex)
        {
          if (!firstAttrib) Console.Write(", ");
          firstAttrib = false;
          Console.Write("(");
          var firstInt = true;
          foreach (var ind in tlist) IfcType.DebugType(ind, ref firstInt);
          Console.Write(")");
        }
				Console.Write(")");
			}

			if (ds.nesting == 0) Console.WriteLine(")");
    }

		public override string TypeString()
		{
			return mTypeString;
		}

    #endregion

    #region specific attributes

    public ListOf_ListOf_IfcPositiveInteger_1_n_3_3 TexCoordIndex { get { return texCoordIndex; } }

    #endregion

    #region specific methods

    #endregion

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      var delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // The outer list is Optional here; if it does not open, this method leaves texCoordIndex
      // unassigned.
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
        texCoordIndex = new ListOf_ListOf_IfcPositiveInteger_1_n_3_3();
        var done = false;
        while (!done)
        {
          // done is preset to true, so the loop ends after this pass if no inner list opens;
          // otherwise ReadListEndList decides whether more groups follow. For (1,2,3),(2,3,4), two
          // ListOf_IfcPositiveInteger_3_3 lists of three integers each are added.
          done = true;
          if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
          {
            var l = new ListOf_IfcPositiveInteger_3_3();
            var done2 = false;
            while (!done2)
            {
              // Each integer arrives as its raw string and is wrapped in IfcPositiveInteger. The
              // inner loop ends when ReadAttrib sets done2.
              if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string s, ref done2))
                l.Add(new IfcPositiveInteger(s));
            }
            texCoordIndex.Add(l);
            done = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
          }
        }
				rs.reader.ReadListEnd(delim);
			}
		}

    public const string mTypeString = "IFCINDEXEDTRIANGLETEXTUREMAP";
		public IfcIndexedTriangleTextureMap(){}
	}
}
