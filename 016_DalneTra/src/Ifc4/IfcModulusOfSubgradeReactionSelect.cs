/*
 * Forwards the given IfcBase to the IfcSelect constructor and adds no members.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcModulusOfSubgradeReactionSelect : IfcSelect
  {
    public IfcModulusOfSubgradeReactionSelect(IfcBase ifcb) : base(ifcb)
    {
    }
  }
} 
