/*
 * Holds ImageAttributes items and can renumber their Ids in collection order. Its Copy override
 * returns the given instance itself rather than a new object.
 */
using System.Drawing;

namespace LanbeVio.DataTypes.Pos.Text.Image
{
    public class ImageAttributesCollection : AvaCollection<ImageAttributes>
    {
        public ImageAttributesCollection() : base(true)
        {
        }

        protected override AvaCollection<ImageAttributes> GetCollectionConstructor()
        {
            return new ImageAttributesCollection();
        }

        protected override ImageAttributes Copy(ImageAttributes item)
        {
            return item;
        }

        /// <summary>
        /// renumbers Images in ImgA-collection
        /// </summary>
        public void RenumberImageIds()
        {
            // Liste durchgehen
            int n = 0;
            // Assigns 0, 1, 2 and so on in enumeration order, so three images get Ids 0 to 2 and
            // Index strings 0000 to 0002.
            foreach (ImageAttributes i in this)
            {
                i.Id = n;
                n++;
            }
            // Index is derived from Id, so the index is refreshed only after every Id has changed.
            UpdateIndex();
        }
    }
}
