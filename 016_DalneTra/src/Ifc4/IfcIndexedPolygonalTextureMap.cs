/*
 * Holds a texture map indexed per polygon. On top of the inherited mapped face set and texture
 * vertex list, it keeps a set of references to IfcTextureCoordinateIndices entities. ReadStep
 * parses the base attributes first and then the reference list, and DoDebug prints them in the
 * same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIndexedPolygonalTextureMap : IfcIndexedTextureMap
  {
		private SetOf_IfcTextureCoordinateIndices_1_n texCoordIndices;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      var firstAttrib = true;

			// List items use their own local firstAttrib flag, so the separator logic restarts
			// inside the parenthesis, apart from ds.firstAttrib, which separates the attributes.
			// Items and the closing parenthesis are written only when DebugListOpen returns true.
			if (DebugListOpen(TexCoordIndices, ref ds.firstAttrib))
			{
				foreach (var ind in TexCoordIndices)
				{
					DebugIfcId(ind, ref firstAttrib);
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

		public SetOf_IfcTextureCoordinateIndices_1_n TexCoordIndices { get { return texCoordIndices; } }

		#endregion

		#region specific methods

		#endregion

		public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      var delim = RStepDelimiter.Komma;
			// KommaParen is used only at nesting 0, when this class is the outermost one being
			// read. The base call ran with nesting raised, so it read its last attribute with
			// Komma.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				texCoordIndices = new SetOf_IfcTextureCoordinateIndices_1_n();
				var done = false;
				while (!done)
				{
					// The loop runs until ReadIfcId sets done. Each element is read with
					// KommaParen, and items for which ReadIfcId returns false add nothing.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref done))
						texCoordIndices.Add(id);
				}
				rs.reader.ReadListEnd(delim);
			}
    }

		public const string mTypeString = "IFCINDEXEDPOLYGONALTEXTUREMAP";
		public IfcIndexedPolygonalTextureMap(){}
	}
}
