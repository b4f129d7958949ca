/*
 * Append-only sequence of IfcInteger values, enumerable in insertion order through explicit
 * IEnumerable implementations. Add keeps duplicates and places no limit on how many are stored.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class ListOf_IfcInteger_3_4 : ListOfIfcBase, IEnumerable<IfcInteger>
    {
        private readonly List<IfcInteger> liste = new List<IfcInteger>();
        public void Add(IfcInteger ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcInteger> IEnumerable<IfcInteger>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
