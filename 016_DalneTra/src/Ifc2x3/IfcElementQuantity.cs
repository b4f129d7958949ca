using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A list of measurements of selected product components. These measurements
/// provide quantity take-off values that are used to determine the material
/// ordering list. Each quantity measurement is associated with an occurrence
/// measure type.
////Attributes:
///    GlobalId : IfcGloballyUniqueId : Assignment of a globally unique identifier
///      within the entity instance. It is used for answering requests that
///      involves instance identification and also to track individual objects
///      across different implementation methods.
///    OwnerHistory : IfcOwnerHistory : Information about the current and
///      past owners of this object. It records the owner, ownership history
///      and changes made to the instance by the owner. The entity IfcOwnerHistory
///      is mandatory, all change information is intended to be maintained by
///      the implementation.
///    Name : IfcLabel : Name by which the element might be referred.
///    Description : IfcText : Description of the element (as opposed to
///      its Name which might just be a code).
///    MethodOfMeasurement : IfcLabel : Description of the method of measurement,
///      such as from a local measurement standard, for which the quantity
///      were derived.
///    Quantities : SET [1:?] OF IfcPhysicalQuantity : The physical quantities
///      asserted by the quantity set.
///EQUALS:  SELF\IfcRoot.GlobalId : 
///EQUALS:  SELF\IfcRoot.OwnerHistory : 
///EQUALS:  SELF\IfcRoot.Name : 
///EQUALS:  SELF\IfcRoot.Description : 
/// </summary>
public class IfcElementQuantity : IfcPropertySetDefinition
{
	//Attributes
    IfcLabel methodOfMeasurement;
    SetOf_IfcPhysicalQuantity_1_n quantities;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(methodOfMeasurement, ref ds.firstAttrib);

        bool first = true;
        // The quantities list opens only when DebugListOpen allows it; each id is then printed
        // with its own first-item separator.
        if (DebugListOpen(Quantities, ref ds.firstAttrib))
        {
            foreach (IfcId item in Quantities)
            {
                DebugIfcId(item, ref first);
            }
            Console.Write(")");
        }
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELEMENTQUANTITY";
    }


    //===================
    // get Attributes
    //===================
    public IfcLabel MethodOfMeasurement { get { return methodOfMeasurement; } }
    public SetOf_IfcPhysicalQuantity_1_n Quantities { get { return quantities; } }


    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        string str;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            methodOfMeasurement = new(str);

        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        // Quantities is a required set, so an empty or absent list is handled by the reader as a
        // required attribute.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
        {
            quantities = new();
            bool eol = false;
            while (eol == false)
            {
                // Items inside the list use comma-or-paren delimiters; eol becomes true at the
                // list's closing parenthesis.
                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref eol))
                {
                    quantities.Add(id);
                }
            }
            // After the inner list closes, the outer delimiter decides whether the entity
            // continues or ends.
            rs.reader.ReadListEnd(d);
        }
    }

    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        if (!ts.TransferPropertyDefinition())
            return;

        if (ts.nesting == 0)
        {
            if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        TypeTransferData(ts, methodOfMeasurement, "MethodOfMeasurement");

        // Quantities stays null when the list could not be read, and then no quantity is exported.
        if (quantities != null)
        {
            // A nestingProperty of 0 makes each referenced quantity transfer as part of this set;
            // -1 restores the state outside a property.
            ts.nestingProperty = 0;
            foreach (IfcId item in Quantities)
            {
                // Ids that do not resolve in the database are skipped without any error.
                DalneTra.Core.IfcEntity? ifcCP = ifcDB.GetEntity(item.DbId);
                if (ifcCP != null)
                {
                    ifcCP.TransferData(ts);
                }
            }
            ts.nestingProperty = -1;
        }

        // Only the outermost call closes the property definition it opened.
        if (ts.nesting == 0)
            ts.PropertyDefinitionEnd();
    }

    public IfcElementQuantity() { }
}
