/*
 * Holds the one value chosen for a select attribute. SetSelection stores it and here always
 * returns true, and Ifcb reads it back.
 */
namespace DalneTra.Core
{
    public class IfcSelect : IfcType
    {
        public IfcSelect()
        {
        }

        public IfcSelect(IfcBase ifcb)
        {
            SetSelection(ifcb);
        }

        public virtual bool SetSelection(IfcBase ifcb)
        {
            this.ifcb = ifcb;
            return true;
        }

        public IfcBase Ifcb
        {
            get { return ifcb; }
        }

        private IfcBase ifcb;
    }
}
