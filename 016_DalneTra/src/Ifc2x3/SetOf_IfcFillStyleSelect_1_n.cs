/*
 * Collects IfcFillStyleSelect values in a private list that can only be appended to and enumerated
 * in insertion order. Add does not reject duplicates, so a repeated value is enumerated twice.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcFillStyleSelect_1_n : SetOfIfcBase, IEnumerable<IfcFillStyleSelect>
    {
        private readonly List<IfcFillStyleSelect> liste = new List<IfcFillStyleSelect>();
        public void Add(IfcFillStyleSelect ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcFillStyleSelect> IEnumerable<IfcFillStyleSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
