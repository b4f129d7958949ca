/*
 * Collects IfcActorSelect values in a private list that can only be appended to and enumerated in
 * insertion order. Add does not reject duplicates, so a repeated value is enumerated twice.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcActorSelect_1_n : SetOfIfcBase, IEnumerable<IfcActorSelect>
    {
        private readonly List<IfcActorSelect> liste = new List<IfcActorSelect>();
        public void Add(IfcActorSelect ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcActorSelect> IEnumerable<IfcActorSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
