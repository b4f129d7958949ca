/*
 * Defines six entity classes that add no attributes of their own: three flow elements and their
 * three matching type classes. Each class overrides the same hooks around its base class. ReadStep
 * passes straight through to the base. DoDebug and TransferData raise a shared nesting counter
 * before calling the base and lower it afterwards, so only the outermost call sees zero and closes
 * the output. The element classes open and close a transfer entity at the top level. The type
 * classes never start one themselves and only forward to their base once a subclass has already
 * raised the nesting.
 */
namespace DalneTra.Ifc2x3
{
  using DalneTra.Core;
  using DalneTra.Step;

  // ENTITIES

  /// <summary>
  /// IfcFlowStorageDevice
  /// </summary>
  public class IfcFlowStorageDevice : IfcDistributionFlowElement
  {
    /// <summary>
    /// Raising ds.nesting around the base call tells every base class that it is not the outermost
    /// caller. As a result, only this level prints the closing text once the counter is back at
    /// zero.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    /// <summary>
    /// Returns the upper-case STEP keyword that EntityBegin receives when this entity starts a
    /// transfer.
    /// </summary>
    public override string TypeString()
    {
      return "IFCFLOWSTORAGEDEVICE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is not raised here because no attributes follow. The base class reads the record's
      // last attribute, so it must see the real nesting level to pick the closing delimiter.
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWSTORAGEDEVICE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // Only the outermost call opens an entity. If EntityBegin returns false, the whole entity is
      // skipped, including its base attributes and its attachments.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        // Attachments are transferred before EntityEnd, so they end up inside the entity that was
        // just opened.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFlowStorageDeviceType
  /// </summary>
  public class IfcFlowStorageDeviceType : IfcDistributionFlowElementType
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        // At the top level the type classes print " ... " rather than the ")" that the element
        // classes print.
        System.Console.WriteLine(" ... ");
      }
    }
    public override string TypeString()
    {
      return "IFCFLOWSTORAGEDEVICETYPE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWSTORAGEDEVICETYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // Example: a transfer of IfcGasTerminalType calls EntityBegin at nesting 0, raises nesting
      // to 1 and then reaches IfcFlowTerminalType here, which forwards to its base. Called
      // directly at nesting 0, this method writes nothing.
      if (ts.nesting == 0) { return; } // never at top-level
      base.TransferData(ts);
      // no new attributes
    }
  }

  /// <summary>
  /// IfcFlowTerminal
  /// </summary>
  public class IfcFlowTerminal : IfcDistributionFlowElement
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFLOWTERMINAL";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWTERMINAL"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // This follows the same begin, nest, forward and end order as IfcFlowStorageDevice.
      // EntityBegin has to come before the nesting is raised, because the test is for zero.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFlowTerminalType
  /// </summary>
  public class IfcFlowTerminalType : IfcDistributionFlowElementType
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(" ... ");
      }
    }
    public override string TypeString()
    {
      return "IFCFLOWTERMINALTYPE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWTERMINALTYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // Forwarding happens only when a subclass has already opened the entity and raised
      // ts.nesting above zero.
      if (ts.nesting == 0) { return; } // never at top-level
      base.TransferData(ts);
      // no new attributes
    }
  }

  /// <summary>
  /// IfcFlowTreatmentDevice
  /// </summary>
  public class IfcFlowTreatmentDevice : IfcDistributionFlowElement
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFLOWTREATMENTDEVICE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWTREATMENTDEVICE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFlowTreatmentDeviceType
  /// </summary>
  public class IfcFlowTreatmentDeviceType : IfcDistributionFlowElementType
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(" ... ");
      }
    }
    public override string TypeString()
    {
      return "IFCFLOWTREATMENTDEVICETYPE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFLOWTREATMENTDEVICETYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) { return; } // never at top-level
      base.TransferData(ts);
      // no new attributes
    }
  }
}
