/*
 * Passes read information on through virtual callbacks for entities, named typed values, property
 * definitions and properties. Each default callback does nothing, each Begin returns false and
 * IgnoreEnumsNotSet returns true, so a subclass overrides only what it needs.
 */
namespace DalneTra.Core {

  // eine sehr minimalistische Klasse um die eingelesenen Informationen
  // weiterzuleiten zu koennen.
  public class IfcTransfer {

    private bool inTransferOpenings = false, inTransferFillings = false;

    /// <summary>
    /// A value of -1 means no property definition or property is active; 0 or above makes
    /// TransferPropertyDefinition or TransferProperty true.
    /// </summary>
    public int nestingPropertyDefinition = -1, nestingProperty = -1;
    public int nesting = 0;
    /// <summary>
    /// Unlike IfcLogicalEnum this has no not_set, so FALSE is 0 and a default-initialized value
    /// reads as FALSE.
    /// </summary>
    public enum LogicalEnum { FALSE, TRUE, UNKNOWN }

    /// <summary>
    /// Sets the flag and returns its old value, so a caller can restore it later; setting true
    /// while it is false returns false.
    /// </summary>
    public bool SetInTransferOpenings(bool intransferopenings) {
      bool b = inTransferOpenings;
      this.inTransferOpenings = intransferopenings;
      return (b);
    }

    /// <summary>
    /// Works like SetInTransferOpenings, but returns the old fillings flag.
    /// </summary>
    public bool SetInTransferFillings(bool intransferfillings) {
      bool b = inTransferFillings;
      this.inTransferFillings = intransferfillings;
      return (b);
    }

    protected bool InTransferOpenings { get { return inTransferOpenings; } }

    protected bool InTransferFillings { get { return inTransferFillings; } }

    public virtual bool EntityBegin(string ifcType) { return (false); }
    public virtual void EntityEnd() { }

    public virtual bool IgnoreEnumsNotSet() { return (true); }
    public virtual void AddEnum(string name, string wert) { }
    public virtual void AddTypeNotSet(string name) { }
    public virtual void AddTypeString(string name, string wert) { }
    public virtual void AddTypeReal(string name, double wert) { }
    public virtual void AddTypeInt(string name, int wert) { }
    public virtual void AddTypeBoolean(string name, bool wert) { }
    public virtual void AddTypeLogical(string name, IfcTransfer.LogicalEnum wert) { }

    public bool TransferPropertyDefinition() { return (nestingPropertyDefinition >= 0); }
    public bool TransferProperty() { return (nestingProperty >= 0); }

    // Ab hier Informationen zu IfcPropertyDefinition
    public virtual bool PropertyDefinitionBegin(string ifcType, string name) { return (false); }
    public virtual void PropertyDefinitionEnd() { }

    // Ab hier Informationen zu IfcProperty
    public virtual bool PropertyBegin(string ifcType, string name) { return (false); }
    public virtual void PropertyEnd() { }
  }
}
