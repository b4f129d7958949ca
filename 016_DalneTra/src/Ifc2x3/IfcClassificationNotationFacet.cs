using System;

using DalneTra.Core;
using DalneTra.Mid;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClassificationNotationFacet (IsA IfcEntity)
  public class IfcClassificationNotationFacet : IfcEntity
  {
    // ENTITY attributes:
    private IfcLabel                notationValue;    // IfcLabel

    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(notationValue, ref ds.firstAttrib);

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the entity name in the way required by the STEP file
    public override  string  TypeString()  { return "IFCCLASSIFICATIONNOTATIONFACET"; }


    // === Explicit attribute access methods. (Getters)

    // === IfcLabel :  IfcLabel
    public IfcLabel NotationValue
    {
      get { return this.notationValue; }
    }

    // === Explicit attribute access methods. (Getters)

    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // NotationValue is the only attribute, so at top level it closes the record.
      RStepDelimiter  del = RStepDelimiter.Komma;
      if(rs.reader.nesting == 0)   // The last attribute of a complex entity.
        del = RStepDelimiter.KommaParen;
      string  tmp;
      // NotationValue stays null if the attribute cannot be read.
      if(rs.reader.ReadNextAttrib(RStepOccurrence.Required,  del, out tmp))
        this.notationValue = new IfcLabel(tmp);
    }

  } // class IfcClassificationNotationFacet
}
