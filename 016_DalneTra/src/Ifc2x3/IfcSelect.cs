/*
 * Select wrapper handing the chosen IfcBase value unchanged to Core.IfcSelect.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcSelect : Core.IfcSelect
    {
        public IfcSelect(Core.IfcBase ifcb) : base(ifcb)
        {
        }
    }
}
