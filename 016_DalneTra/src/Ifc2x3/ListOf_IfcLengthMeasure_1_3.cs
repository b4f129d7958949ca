/*
 * Append-only sequence of IfcLengthMeasure values, enumerable in insertion order through explicit
 * IEnumerable implementations only. Add keeps duplicates and places no limit on how many are
 * stored.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class ListOf_IfcLengthMeasure_1_3 : ListOfIfcBase, IEnumerable<IfcLengthMeasure>
    {
        private readonly List<IfcLengthMeasure> liste = new List<IfcLengthMeasure>();
        public void Add(IfcLengthMeasure ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcLengthMeasure> IEnumerable<IfcLengthMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
