using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The IfcReferencesValueDocument allows any number of
  ///     DocumentReferences or IfcDocumentInformation entities
  ///     to be assigned to any number of IfcAppliedValue entities.
  /// </remarks>
  public class IfcReferencesValueDocument : IfcEntity
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Reference document for the IfcAppliedValue entities. Could be an IfcDocumentInformation
    ///    or a IfcDocumentReferencefor an external document. This indirect association is required
    ///    for reference of external documents as well as IfcDocumentInformations.
    /// </summary>
    private IfcDocumentSelect referencedDocument;


    /// <summary>
    ///    The IfcAppliedValue entities that are relating the document references.
    /// </summary>
    private SetOf_IfcAppliedValue_1_n referencingValues;


    /// <summary>
    ///    Name for the relationship.
    /// </summary>
    private IfcLabel name;


    /// <summary>
    ///    Description of the relationship. In exchange structure.
    /// </summary>
    private IfcText description;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // The document select may hold either an id or a named type, so it goes through DebugSelect
      // and not DebugIfcId.
      DebugSelect(referencedDocument, ref ds.firstAttrib);
      bool first = true;
      // The list prints only when DebugListOpen returns true; the closing parenthesis is written
      // here because DebugListOpen only opens the list.
      if (DebugListOpen(this.ReferencingValues, ref ds.firstAttrib))
      {
        // A separate first flag puts commas between list elements independently of the flag for
        // the whole attribute list.
        foreach (IfcId ID in this.ReferencingValues) { DebugIfcId(ID, ref first); }
        Console.Write(")");
      }
      DebugType(name, ref ds.firstAttrib);
      DebugType(description, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREFERENCESVALUEDOCUMENT";
    }




    /// <summary>
    ///    Reference document for the IfcAppliedValue entities. Could be an IfcDocumentInformation
    ///    or a IfcDocumentReferencefor an external document. This indirect association is required
    ///    for reference of external documents as well as IfcDocumentInformations.
    /// </summary>
    public IfcDocumentSelect ReferencedDocument
    {
      get { return referencedDocument; }
    }

    /// <summary>
    ///    The IfcAppliedValue entities that are relating the document references.
    /// </summary>
    public SetOf_IfcAppliedValue_1_n ReferencingValues
    {
      get { return referencingValues; }
    }

    /// <summary>
    ///    Name for the relationship.
    /// </summary>
    public IfcLabel Name
    {
      get { return name; }
    }

    /// <summary>
    ///    Description of the relationship. In exchange structure.
    /// </summary>
    public IfcText Description
    {
      get { return description; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // This class derives directly from IfcEntity and has no superclass attributes to read, so it
      // does not change the nesting level.
      RStepDelimiter del = RStepDelimiter.Komma;

      // Reference document for the IfcAppliedValue entities. Could be an IfcDocumentInformation
      // or a IfcDocumentReferencefor an external document. This indirect association is required
      // for reference of external documents as well as IfcDocumentInformations.
      // Data type : 1..1.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out Core.IfcBase io))
      {
        // The value is stored as a select because the referenced document may be given in more
        // than one form.
        referencedDocument = new IfcDocumentSelect(io);
      }

      // The IfcAppliedValue entities that are relating the document references.
      // Data type : 1..n.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        // Allocate containers
        this.referencingValues = new SetOf_IfcAppliedValue_1_n();

        // Read elements / attributes of set / list
        bool empty = false;
        // The loop ends when ReadIfcId sets empty; reading elements with KommaParen lets the last
        // element end at the list's closing parenthesis.
        while (!empty)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ID, ref empty))
          {
            this.referencingValues.Add(ID);
          }
        }
        // ReadListEnd uses the outer delimiter to consume what follows the list, which is a comma
        // here because Name and Description come after it.
        rs.reader.ReadListEnd(del);
      }

      // Name for the relationship.
      // Data type : IfcLabel
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string next))
      {
        name = new IfcLabel(next);
      }

      // Description is the last attribute, so only the outermost reader expects the closing
      // parenthesis after it.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // Description of the relationship. In exchange structure.
      // Data type : IfcText
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        description = new IfcText(next);
      }

    }

  }
}
