/*
 * Empty-list hierarchy where only ListOfIfcIds stores anything. The base IsEmpty always answers
 * true, and SetOfIfcBase inherits that unchanged. ListOfIfcIds creates its inner list on the first
 * Add, and both of its enumerators return an empty enumerator until that happens.
 */
using System;
using System.Collections.Generic;

namespace DalneTra.Core
{
    public class ListOfIfcBase
    {
        public virtual Boolean IsEmpty()
        {
            return true;
        }
    }

    public class SetOfIfcBase : ListOfIfcBase
    {
    }

    public class ListOfIfcIds : ListOfIfcBase, IEnumerable<IfcId>
    {
        private List<IfcId> liste;

        /// <summary>
        /// The inner list is created on first use; null ids are accepted as entries.
        /// </summary>
        public void Add(IfcId ifcid) {
            if (liste == null)
            {
                liste = new List<IfcId>();
            }
            liste.Add(ifcid);
        }

        public override Boolean IsEmpty()
        {
            // This covers both the never-added case (null list) and an allocated list with no
            // items.
            return liste == null || liste.Count == 0;
        }

        /// <summary>
        /// Enumeration reads the inner list directly, or yields nothing if no Add has
        /// happened.
        /// </summary>
        IEnumerator<IfcId> IEnumerable<IfcId>.GetEnumerator()
        {
            if (liste == null)
            {
                return new List<IfcId>().GetEnumerator();
            }
            return liste.GetEnumerator();
        }

        /// <summary>
        /// Mirrors the generic enumerator so both foreach paths see the same items; since both are
        /// explicit, direct GetEnumerator calls need a cast to the interface.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (liste == null)
            {
                return new List<IfcId>().GetEnumerator();
            }
            return liste.GetEnumerator();
        }
    }
}
