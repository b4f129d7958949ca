/*
 * Collects IfcId references in a set that is created on the first non-null Add. Null arguments are
 * ignored, so Liste returns null until a first reference has been added.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPropertySetDefinitionSet : IfcListType
  { 
    SetOf_IfcPropertySetDefinition_1_n liste;

    public override string TypeString()
    {
      return "IFCPROPERTYSETDEFINITIONSET";
    }

    public void Add(IfcId ifctype)
    {
      if(ifctype != null)
      {
        if(liste == null)
        {
          liste = new SetOf_IfcPropertySetDefinition_1_n();
        }
        liste.Add(ifctype);
      }
    }

    public SetOf_IfcPropertySetDefinition_1_n Liste
    {
      get
      {
        return(liste);
      }
    }


  }
} 
