/*
 * List of entity references; its List is created on the first Add. Both the generic and
 * non-generic enumerators return the items in insertion order, duplicates included.
 */
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Core
{
    /// <summary>
    /// Liste (Ifc: LIST [a..b] OF [UNIQUE] IfcId)
    /// </summary>
    public class ListOfIfcIds : ListOfIfcBase, IEnumerable<IfcId>
    {
        public void Add(IfcId ifcid)
        {
            if (liste == null)
            {
                liste = new List<IfcId>();
            }

            liste.Add(ifcid);
        }

        IEnumerator<IfcId> IEnumerable<IfcId>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        List<IfcId> liste;
    }
}
