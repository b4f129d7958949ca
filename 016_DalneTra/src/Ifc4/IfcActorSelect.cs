/*
 * Forwards its IfcBase to IfcSelect and adds no other behaviour.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcActorSelect : IfcSelect
  {
    public IfcActorSelect(IfcBase ifcb) : base(ifcb)
    {
    }
  }
} 
