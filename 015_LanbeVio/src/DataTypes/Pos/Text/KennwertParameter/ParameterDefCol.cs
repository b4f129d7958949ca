/*
 * Collection of ParameterDef items in which copying creates a new ParameterDef for each element.
 * It adds renumbering of Ids in sort order, and SetOriginal records the current Kennung values so
 * that later renames can be found.
 */
using System;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    /// <summary>
    /// Kollektion von <see cref="ParameterDef"/>-Objekten.
    /// </summary>
    [Serializable]
    public class ParameterDefCol : AvaCollection<ParameterDef>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ParameterDefCol"/>-Klasse.
        /// Standardkonstruktor.
        /// </summary>
        public ParameterDefCol() : base(true) { }

        public ParameterDefCol(AvaCollection<ParameterDef> col) : base(col)
        {
        }

        /// <summary>
        /// Lets the base collection create new instances of this subtype instead of a plain
        /// AvaCollection.
        /// </summary>
        protected override AvaCollection<ParameterDef> GetCollectionConstructor()
        {
            return new ParameterDefCol();
        }

        protected override ParameterDef Copy(ParameterDef item)
        {
            return new ParameterDef(item);
        }

        /// <summary>
        /// Assigns 1, 2, 3 and so on in the order returned by GetListBySortId, which closes any
        /// gaps left by removals.
        /// </summary>
        public void RenumberIDs()
        {
            int nextId = 1;
            foreach (var parameterDef in GetListBySortId())
            {
                parameterDef.Id = nextId;
                nextId++;
            }
        }

        /// <summary>
        /// Call before the user edits Kennung values. ParameterList.UpdateFromList reads the
        /// difference from KennungOriginal as a rename.
        /// </summary>
        public void SetOriginal()
        {
            foreach (var p in this)
            {
                p.KennungOriginal = p.Kennung;
            }
        }
    }
}
