/*
 * Builds the IFC railing property catalogue and two property layouts from it: one for a single
 * railing element and one united layout that also counts elements. Static definitions are grouped
 * into attribute, PSet_Railing and base quantity lists. Both constructors number the list entries
 * consecutively in list order. The united layout puts Count first and records one count value for
 * each IfcContent handed to PopulateProperties.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc.Roof;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Railing
{
    /// <summary>
    /// Each list must stay below the fields it holds, because initializers run top to bottom and an
    /// earlier list would capture nulls. Height and Diameter are the railing entries that set
    /// stackMode to PropertyStackMode.List.
    /// </summary>
    public static class AvaElementPropertyRailingConst
    {
        //Attributes
        public static PropertyDefinition PredefinedType = new(name: "PredefinedType", designation: "Typ", type: typeof(IfcRailingType));
        public static readonly List<PropertyDefinition> RailingAttributes = [PredefinedType];

        //PSet_Railing
        public static PropertyDefinition Reference = new(name: "Reference", designation: "Bauteilbezeichnung", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition Status = new(name: "Status", designation: "Status", type: typeof(IfcElementStatus));
        public static PropertyDefinition Height = new(name: "Height", designation: "Höhe", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Elements.Massencode.Hoehe, stackMode: PropertyStackMode.List);
        public static PropertyDefinition Diameter = new(name: "Diameter", designation: "Handlaufdurchmesser", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Elements.Massencode.Durchmesser, stackMode: PropertyStackMode.List);
        public static PropertyDefinition IsExternal = new(name: "IsExternal", designation: "Außenbauteil", type: AvaElementProperty.PropertyType.Bool);

        public static readonly List<PropertyDefinition> RailingCommon = [Reference, Status, Height, Diameter, IsExternal];

        //BaseQuantities
        public static PropertyDefinition Length = new(name: "Length", designation: "Länge", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Laenge);
        
        /// <summary>
        /// Length is the only base quantity here, so the quantity loop in each constructor adds a
        /// single entry.
        /// </summary>
        public static readonly List<PropertyDefinition> RailingBaseQuantities = [Length];

        /// <summary>
        /// Count is in no list and is added only by RailingUnitedIfcContent.
        /// </summary>
        public static PropertyDefinition Count = new(name: "Count", designation: "Anzahl", type: AvaElementProperty.PropertyType.Number, massencode: Massencode.Anzahl);
    }
    public class RailingIfcContent : IfcContent
    {
        public RailingIfcContent() : base() 
        {
            Category = ElementCategory.Railing;
            IfcEntity = "IFCRAILING";
            DocumentationTypeName = "Geländer";

            // The index starts at 3: PredefinedType gets 3, Reference to IsExternal get 4 to 8,
            // and Length gets 9.
            var idx = 3;
            foreach (var pd in AvaElementPropertyRailingConst.RailingAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRailingConst.RailingCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRailingConst.RailingBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }
    }


    public class RailingUnitedIfcContent : UnitedIfcContent
    {
        public RailingUnitedIfcContent() : base()
        {
            Category = Elements.ElementCategory.Railing;

            // Count takes 1 and shifts the rest down by one against RailingIfcContent:
            // PredefinedType 2, common properties 3 to 7, Length 8.
            var idx = 1;
            Properties.Add(new(idx, AvaElementPropertyRailingConst.Count));
            idx++;

            foreach (var pd in AvaElementPropertyRailingConst.RailingAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRailingConst.RailingCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRailingConst.RailingBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }

        protected override void PopulateProperties(IfcContent ic)
        {
            // If the Count entry is not found by name, it is added again with index 1, matching
            // the constructor, so the indexer below can resolve it.
            if (!Properties.Contains(AvaElementPropertyRailingConst.Count.Name))
            {
                Properties.Add(new(1, AvaElementPropertyRailingConst.Count));
            }
            // Adds the value "1" tagged with the element's Name and ElementId, one entry per call.
            Properties[AvaElementPropertyRailingConst.Count.Name].AddValue("1", ic.Name, ic.ElementId, 1);
        }

    }

}
