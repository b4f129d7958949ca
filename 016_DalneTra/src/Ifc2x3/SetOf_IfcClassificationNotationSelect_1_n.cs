/*
 * Collects IfcClassificationNotationSelect values in a private list, exposed only through explicit
 * IEnumerable implementations in insertion order. Add does not reject duplicates, so a repeated
 * value is enumerated twice.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcClassificationNotationSelect_1_n : SetOfIfcBase, IEnumerable<IfcClassificationNotationSelect>
    {
        private readonly List<IfcClassificationNotationSelect> liste = new List<IfcClassificationNotationSelect>();
        public void Add(IfcClassificationNotationSelect ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcClassificationNotationSelect> IEnumerable<IfcClassificationNotationSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
