/*
 * Holds a property given as a table read from a STEP record: a list of defining values, a list of
 * defined values, an optional expression, a unit for each list and an interpolation kind. ReadStep
 * fills the fields in record order after the base classes have read their own attributes. DoDebug
 * prints them to the console, and TransferData sends them to an IfcTransfer sink as a property.
 * Each method raises a nesting counter around its base call, so only the outermost class opens and
 * closes the record, the debug line or the property.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcPropertyTableValue : IfcSimpleProperty
  {
    /// <summary>
    /// Stays null when the record has no list here; TransferData checks for null before iterating.
    /// </summary>
    private ListOf_IfcValue_1_n definingValues;
    private ListOf_IfcValue_1_n definedValues;
    private IfcText expression;
    private IfcUnit definingUnit;
    private IfcUnit definedUnit;
    private IfcCurveInterpolationEnum curveInterpolation;


    /// <summary>
    /// Prints this class's attributes after the base attributes; ds.firstAttrib carries the
    /// separator state from class to class.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Each list has its own separator flag, reset before the second list, so the first item of a
      // list gets no leading separator.
      bool sep = true;
      if (DebugListOpen(DefiningValues, ref ds.firstAttrib)) {
        foreach (IfcValue v in DefiningValues) {
          DebugSelect(v, ref sep);
        }
        Console.Write(")");
      }
      sep = true;
      if (DebugListOpen(DefinedValues, ref ds.firstAttrib)) {
        foreach (IfcValue v in DefinedValues) {
          DebugSelect(v, ref sep);
        }
        Console.Write(")");
      }
      IfcType.DebugType(expression, ref ds.firstAttrib);
      DebugSelect(definingUnit, ref ds.firstAttrib);
      DebugSelect(definedUnit, ref ds.firstAttrib);
      DebugEnum(curveInterpolation.ToString("G"), ref ds.firstAttrib);
      // Only the outermost call ends the line, because base classes run with nesting above zero.
      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCPROPERTYTABLEVALUE";
    }


    public ListOf_IfcValue_1_n DefiningValues { get { return definingValues; } }
    public ListOf_IfcValue_1_n DefinedValues { get { return definedValues; } }
    public IfcText Expression { get { return expression; } }
    public IfcUnit DefiningUnit { get { return definingUnit; } }
    public IfcUnit DefinedUnit { get { return definedUnit; } }
    public IfcCurveInterpolationEnum CurveInterpolation { get { return curveInterpolation; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      // With nesting raised, the base classes see that attributes follow and read their last
      // attribute with Komma rather than KommaParen.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      string hstr;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
        this.definingValues = new ListOf_IfcValue_1_n();
        bool endList = false;
        // Reads items until the reader sets endList. An item whose read returns false is not
        // added, so the list can end up with fewer entries than the record lists.
        while (!endList) {
          if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase bx, ref endList)) {
            this.definingValues.Add(new IfcValue(bx));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
        this.definedValues = new ListOf_IfcValue_1_n();
        bool endList = false;
        while (!endList) {
          if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase bx, ref endList)) {
            this.definedValues.Add(new IfcValue(bx));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        expression = new IfcText(hstr);
      }
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ibx)) {
        this.definingUnit = new IfcUnit(ibx);
      }
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ibx2)) {
        this.definedUnit = new IfcUnit(ibx2);
      }
      // CurveInterpolation is the record's last attribute, so at the outermost level it is read
      // with KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out hstr)) {
        // A name that matches no member leaves the field at zero, which TransferData treats as not
        // set.
        Enum.TryParse(hstr, out curveInterpolation);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      // Nothing is sent unless the sink accepts properties.
      if (!ts.TransferProperty())
        return;
      // At the outermost level the property is opened with the type string and Name.Val; if the
      // sink refuses, no attributes are sent.
      if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
        return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      if (this.DefiningValues != null) {
        foreach (IfcValue val in this.DefiningValues) {
          SelectTransferData(ts, val, "DefiningValues");
        }
      }
      if (this.DefinedValues != null) {
        foreach (IfcValue val in this.DefinedValues) {
          SelectTransferData(ts, val, "DefinedValues");
        }
      }
      TypeTransferData(ts, expression, "Expression");
      SelectTransferData(ts, definingUnit, "DefiningUnit");
      SelectTransferData(ts, definedUnit, "DefinedUnit");
      // A zero value is skipped when the sink ignores unset enums; otherwise it is sent by its
      // member name.
      if (!ts.IgnoreEnumsNotSet() || (this.CurveInterpolation != 0)) {
        ts.AddEnum("CurveInterpolation", this.CurveInterpolation.ToString("G"));
      }
      // Closes the property only in the call that opened it.
      if (ts.nestingProperty == 0) {
        ts.PropertyEnd();
      }
    }
  }
}
