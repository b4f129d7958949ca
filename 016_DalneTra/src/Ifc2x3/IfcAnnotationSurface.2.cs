/*
 * An annotation surface that references a required geometric item and optional texture coordinates
 * by entity id, with getters that look each id up in the database.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotationSurface : IfcGeometricRepresentationItem
    {
        private IfcId item;
        private IfcId textureCoordinates;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(item, ref ds.firstAttrib);
            DebugIfcId(textureCoordinates, ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATIONSURFACE";

        public IfcId Item => item;
        public IfcGeometricRepresentationItem GetItem()
        {
            // The as cast returns null when the referenced entity is of another type.
            if (item != null)
                return ifcDB.GetEntity(item.DbId) as IfcGeometricRepresentationItem;
            return null;
        }
        public IfcId TextureCoordinates => textureCoordinates;
        public IfcTextureCoordinate GetTextureCoordinates()
        {
            // Null when the optional attribute was absent from the record.
            if (textureCoordinates != null)
                return ifcDB.GetEntity(textureCoordinates.DbId) as IfcTextureCoordinate;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            // The required reference is read first; the texture coordinates come last, so only
            // they take the closing delimiter at top level.
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref item);
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref textureCoordinates);
        }
    }
}
