/*
 * Holds a texture map as two ordered lists of references: texture vertices, then texture points,
 * both required. ReadStep reads them without a base call, and DoDebug prints each list in
 * parentheses after the base output.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcVertexBasedTextureMap : IfcEntity
	{
		private ListOf_IfcTextureVertex_3_n textureVertices;
		private ListOf_IfcCartesianPoint_3_n texturePoints;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The item separator flag restarts for the second list, so its first point is printed
			// without a leading separator.
			bool first = true;
			if (DebugListOpen(TextureVertices, ref ds.firstAttrib))
			{
				foreach (IfcId vertex in TextureVertices)
					DebugIfcId(vertex, ref first);
				System.Console.Write(")");
			}
			first = true;
			if (DebugListOpen(TexturePoints, ref ds.firstAttrib))
			{
				foreach (IfcId point in TexturePoints)
					DebugIfcId(point, ref first);
				System.Console.Write(")");
			}
			if (ds.nesting == 0)
				System.Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCVERTEXBASEDTEXTUREMAP"; }

		public ListOf_IfcTextureVertex_3_n TextureVertices { get { return textureVertices; } }

		public ListOf_IfcCartesianPoint_3_n TexturePoints { get { return texturePoints; } }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter del = RStepDelimiter.Komma;
			// The vertex list always uses Komma because the point list follows it.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
			{
				textureVertices = new ListOf_IfcTextureVertex_3_n();
				bool last = false;
				while (!last)
				{
					// Items are added until the helper marks the last one; an item it does not
					// return is skipped.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId textureVertexId, ref last))
						textureVertices.Add(textureVertexId);
				}
				rs.reader.ReadListEnd(del);
			}
			// The point list is the final attribute, so it takes KommaParen only at the outermost
			// level.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
			{
				texturePoints = new ListOf_IfcCartesianPoint_3_n();
				bool last = false;
				while (!last)
				{
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId texturePointId, ref last))
						texturePoints.Add(texturePointId);
				}
				rs.reader.ReadListEnd(del);
			}
		}
		#endregion
	}
}
