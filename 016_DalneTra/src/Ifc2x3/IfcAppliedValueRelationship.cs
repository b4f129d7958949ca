/*
 * Holds one applied-value relationship: a reference to a total, a set of component references, an
 * arithmetic operator, and an optional label and text. ReadStep fills the fields from the STEP
 * reader in attribute order. DoDebug prints them to the console after the base class's attributes.
 * GetComponentOfTotal resolves the total's id through ifcDB; the other accessors return the raw
 * fields.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcAppliedValueRelationship : IfcEntity
  {

    #region IfcAppliedValueRelationship attributes
    IfcId componentOfTotal;
    SetOf_IfcAppliedValue_1_n components;
    IfcArithmeticOperatorEnum arithmeticOperator;
    IfcLabel name; // nullable
    IfcText description; // nullable
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // Raising nesting around the base call stops the base DoDebug from printing the closing
    // parenthesis. ds.firstAttrib is passed along, so separators continue across base and derived
    // attributes.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(componentOfTotal, ref ds.firstAttrib);
    // The list gets its own first flag, so its elements are separated independently of the
    // attribute separator.
    bool first = true;
    if (DebugListOpen(Components, ref ds.firstAttrib))
    {
      foreach (IfcId ff in Components)
      {
        DebugIfcId(ff, ref first);
      }
      Console.Write(")");
    }
    DebugEnum(arithmeticOperator.ToString("G"), ref ds.firstAttrib);
    IfcType.DebugType(name, ref ds.firstAttrib);
    IfcType.DebugType(description, ref ds.firstAttrib);
    // Only the outermost call ends the record line.
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAPPLIEDVALUERELATIONSHIP";
    }
    #endregion

    #region Attribute Accessors

    public IfcId ComponentOfTotal
    {
      get { return componentOfTotal; }
    }
    /// <summary>
    /// Looks the id up in ifcDB by DbId. Returns null when no id was read, or when the stored
    /// entity is not an IfcAppliedValue, because of the as cast.
    /// </summary>
    public IfcAppliedValue GetComponentOfTotal()
    {
      if (componentOfTotal != null)
        return (ifcDB.GetEntity(componentOfTotal.DbId) as IfcAppliedValue);
      return null;
    }
    public SetOf_IfcAppliedValue_1_n Components
    {
      get { return components; }
    }
    public IfcArithmeticOperatorEnum ArithmeticOperator
    {
      get { return arithmeticOperator; }
    }
    public IfcLabel Name
    {
      get { return name; }
    }
    public IfcText Description
    {
      get { return description; }
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.componentOfTotal);
      string nextAttrib;
      // If the list does not open, components stays null and the Components accessor returns null.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        components = new SetOf_IfcAppliedValue_1_n();
        bool last = false;
        while (!last)
        {
          IfcId id;
          // Elements are read with KommaParen until ReadIfcId sets last. An element is added only
          // when ReadIfcId returns true.
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref last))
            components.Add(id);
        }
        rs.reader.ReadListEnd(del);
      }
      // When the text names no member, Enum.TryParse sets arithmeticOperator to the enum's default
      // value instead of throwing.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out nextAttrib))
        Enum.TryParse(nextAttrib, out arithmeticOperator);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        name = new IfcLabel(nextAttrib);
      // At nesting zero this is the record's last attribute, so it is read with KommaParen. A
      // caller that raises nesting first keeps the comma delimiter.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        description = new IfcText(nextAttrib);
    }
    #endregion
  }
}
