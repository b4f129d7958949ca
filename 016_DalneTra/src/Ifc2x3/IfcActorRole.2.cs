/*
 * Holds a role enum, an optional user-defined label and an optional description. They are printed
 * after the base debug output and read in that order from the attribute list, without calling the
 * base reader.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc2x3
{
  public class IfcActorRole : IfcEntity
  { 
    Enums.IfcRoleEnum role;
    IfcLabel userDefinedRole;
    IfcText description;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(this.role.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(userDefinedRole, ref ds.firstAttrib);
      IfcType.DebugType(description, ref ds.firstAttrib);
      if(ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCACTORROLE";
    }

    public Enums.IfcRoleEnum Role
    {
      get
      {
        return(role);
      }
    }

    public IfcLabel UserDefinedRole
    {
      get
      {
        return(userDefinedRole);
      }
    }

    public IfcText Description
    {
      get
      {
        return(description);
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;

      string s;
      if(rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
      {
        // The TryParse result is not checked; on unrecognised text it sets role to the enum's
        // default value.
        System.Enum.TryParse<Enums.IfcRoleEnum>(s, out role);
      }
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
      {
        userDefinedRole = new IfcLabel(s);
      }
      // Only the third attribute can end the list, so the closing-paren delimiter is chosen just
      // before it and only at nesting zero.
      if(rs.reader.nesting == 0)
      {
        del = RStepDelimiter.KommaParen;
      }
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
      {
        description = new IfcText(s);
      }
    }
  }
} 
