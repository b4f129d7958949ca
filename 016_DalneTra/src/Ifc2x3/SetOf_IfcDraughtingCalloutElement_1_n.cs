/*
 * Collects IfcDraughtingCalloutElement values in a private list, exposed only through explicit
 * IEnumerable implementations in insertion order. Add does not reject duplicates, so a repeated
 * value is enumerated twice.
 */
using DalneTra.Core;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcDraughtingCalloutElement_1_n : SetOfIfcBase, IEnumerable<IfcDraughtingCalloutElement>
    {
        private readonly List<IfcDraughtingCalloutElement> liste = new List<IfcDraughtingCalloutElement>();
        public void Add(IfcDraughtingCalloutElement ifctype)
        {
            liste.Add(ifctype);
        }
        IEnumerator<IfcDraughtingCalloutElement> IEnumerable<IfcDraughtingCalloutElement>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
