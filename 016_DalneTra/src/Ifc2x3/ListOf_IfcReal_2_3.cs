/*
 * Keeps an ordered sequence of IfcReal values that can only be appended to and enumerated, in
 * insertion order. Add keeps duplicates and places no limit on the count.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class ListOf_IfcReal_2_3 : ListOfIfcBase, IEnumerable<IfcReal>
    {
        private readonly List<IfcReal> liste = new List<IfcReal>();
        public void Add(IfcReal ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcReal> IEnumerable<IfcReal>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
