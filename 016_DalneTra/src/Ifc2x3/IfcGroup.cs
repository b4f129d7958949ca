namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGroup
  ABSTRACT SUPERTYPE OF (ONEOF (IfcAsset, IfcCondition, IfcGroup , IfcInventory , IfcSurfaceFeature)) SUBTYPE OF (IfcObject);
 END_ENTITY;
*/

public class IfcGroup : IfcObject
{
    // ---------------
    // private members:

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGROUP"; }

    // ----------
    // accessors:

    public override void ReadStep(IfcReadStruct rs)
    {
        // Nesting is not raised, so when this class is the root the base's last attribute ends the
        // entity.
        base.ReadStep(rs);
    }
    public override void TransferData(IfcTransfer ts)
    {
        // Only the outermost class opens and closes the entity record; base classes that are
        // called write only their own attributes.
        if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        {
            return;  // transfer not enabled or not needed for this entity
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        if (ts.nesting == 0)
        {
            this.TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
