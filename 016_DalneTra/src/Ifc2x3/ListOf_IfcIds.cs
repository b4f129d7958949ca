/*
 * Stores entity ids in a private list and hands them out only through enumeration, in insertion
 * order. Add keeps duplicates and enforces no count.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class ListOf_IfcIds : ListOfIfcBase, IEnumerable<IfcId>
    {
        private readonly List<IfcId> liste = new List<IfcId>();
        public void Add(IfcId ifcid)
        {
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
    }
}
