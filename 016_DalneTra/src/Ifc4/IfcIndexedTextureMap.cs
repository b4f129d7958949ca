/*
 * Base for indexed texture maps: it stores two references, the face set the texture is mapped onto
 * and the texture vertex list. It reads them after the inherited attributes and resolves them on
 * demand through ifcDB. Subclasses raise reader nesting before calling this ReadStep, so its last
 * attribute ends with Komma and their own attributes follow.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIndexedTextureMap : IfcTextureCoordinate
  {
		private IfcId mappedTo;
		private IfcId texCoords;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

			DebugIfcId(mappedTo, ref ds.firstAttrib);

			DebugIfcId(texCoords, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return mTypeString;
		}

		#endregion

		#region specific attributes

		public IfcId MappedTo { get { return mappedTo; } }

		/// <summary>
		/// Looks the stored id up in ifcDB by its DbId. Because of the as cast, it returns null
		/// when no id was read or when the entity found is not an IfcTessellatedFaceSet.
		/// </summary>
		public IfcTessellatedFaceSet? GetMappedTo()
		{
			if (mappedTo != null) return ifcDB.GetEntity(mappedTo.DbId) as IfcTessellatedFaceSet;
			return null;
		}

    public IfcId TexCoords { get { return texCoords; } }

    public IfcTextureVertexList? GetTexCoords()
		{
			if (texCoords != null) return ifcDB.GetEntity(texCoords.DbId) as IfcTextureVertexList;
			return null;
		}

    #endregion

    #region specific methods

    #endregion

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      var delim = RStepDelimiter.Komma;
			// mappedTo is never the last attribute, so it always uses Komma; only texCoords may
			// end the entity.
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappedTo);

			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref texCoords);
    }

		public const string mTypeString = "IFCINDEXEDTEXTUREMAP";
		public IfcIndexedTextureMap(){}
	}
}
