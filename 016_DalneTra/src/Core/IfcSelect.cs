using System;

namespace DalneTra.Core
{
    /// <summary>
    /// Holds one IfcBase chosen as a select value; the parameterless form leaves Ifcb null.
    /// </summary>
    public class IfcSelect : IfcType
    {
        private IfcBase ifcb;

        public IfcSelect()
        {
        }

        public IfcSelect(IfcBase ifcb)
        {
            // Because SetSelection is virtual, a derived override runs here before the derived
            // constructor body.
            SetSelection(ifcb);
        }

        public virtual Boolean SetSelection(IfcBase ifcb)
        {
            this.ifcb = ifcb;
            // The base class accepts every value, including null, and always reports true.
            return true;
        }

        public IfcBase Ifcb
        {
            get { return ifcb; }
        }
    }
}
