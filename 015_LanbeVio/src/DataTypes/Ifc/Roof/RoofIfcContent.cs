/*
 * Builds the IFC roof property catalogue and two property layouts from it: one for a single roof
 * element and one united layout that also counts elements. Static definitions fall into attribute,
 * PSet_Roof and base quantity lists. Both constructors walk these lists in the same order with a
 * running index. The united layout adds Count at the front, and PopulateProperties appends one
 * count value for each IfcContent it receives. The lists are static, so every instance of either
 * layout builds from the same definitions.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Covering;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Roof
{
    /// <summary>
    /// The list fields must stay after the definitions they contain; initializers run in textual
    /// order, so a list declared earlier would hold nulls.
    /// </summary>
    public static class AvaElementPropertyRoofConst
    {
        //Attributes
        public static PropertyDefinition PredefinedType = new(name: "PredefinedType", designation: "Typ", type: typeof(IfcRoofType));
        public static readonly List<PropertyDefinition> RoofAttributes = [ PredefinedType];
         
        //PSet_Roof
        public static PropertyDefinition Reference = new(name: "Reference", designation: "Bauteiltyp", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition Status = new(name: "Status", designation: "Status", type: typeof(IfcElementStatus));
        public static PropertyDefinition AcousticRating = new(name: "AcousticRating", designation: "Schallschutzklasse", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition IsExternal = new(name: "IsExternal", designation: "Außendach", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition ThermalTransmittance = new(name: "ThermalTransmittance", designation: "U-Wert", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition LoadBearing = new(name: "LoadBearing", designation: "Tragendes Bauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition FireRating = new(name: "FireRating", designation: "Feuerwiderstandsklasse", type: AvaElementProperty.PropertyType.String);

        public static readonly List<PropertyDefinition> RoofCommon = [Reference, Status, AcousticRating, IsExternal, ThermalTransmittance, LoadBearing, FireRating];

        //BaseQuantities
        public static PropertyDefinition GrossArea = new(name: "GrossArea", designation: "Bruttofläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoFlaeche);
        public static PropertyDefinition NetArea = new(name: "NetArea", designation: "Nettofläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Flaeche);
        public static PropertyDefinition ProjectedArea = new(name: "ProjectedArea", designation: "ProjectedArea", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.ProjizierteFlaeche);

        /// <summary>
        /// Roof quantities are areas only: gross, net and projected, each tied to its own
        /// Massencode.
        /// </summary>
        public static readonly List<PropertyDefinition> RoofBaseQuantities = [GrossArea, NetArea, ProjectedArea];

        /// <summary>
        /// Count is kept outside the lists so that only RoofUnitedIfcContent adds it.
        /// </summary>
        public static PropertyDefinition Count = new(name: "Count", designation: "Anzahl", type: AvaElementProperty.PropertyType.Number, massencode: Massencode.Anzahl);
    }
    public class RoofIfcContent : IfcContent
    {
        public RoofIfcContent() : base() 
        {
            Category = ElementCategory.Roof;
            IfcEntity = "IFCROOF";
            DocumentationTypeName = "Dach - Bauteil";

            // Starting at 3, PredefinedType gets 3, Reference to FireRating get 4 to 10, and
            // GrossArea, NetArea and ProjectedArea get 11, 12 and 13. Changing a list's order
            // renumbers every later entry.
            var idx = 3;
            foreach (var pd in AvaElementPropertyRoofConst.RoofAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRoofConst.RoofCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRoofConst.RoofBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }
    }

    public class RoofUnitedIfcContent : UnitedIfcContent
    {
        public RoofUnitedIfcContent() : base()
        {
            Category = ElementCategory.Roof;

            // Count is numbered 1, which moves the rest one lower than in RoofIfcContent:
            // PredefinedType 2, common properties 3 to 9, areas 10 to 12.
            var idx = 1;
            Properties.Add(new(idx, AvaElementPropertyRoofConst.Count));
            idx++;

            foreach (var pd in AvaElementPropertyRoofConst.RoofAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRoofConst.RoofCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyRoofConst.RoofBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }

        protected override void PopulateProperties(IfcContent ic)
        {
            // Relies on the Count entry added in the constructor still being present under its
            // name; nothing in this method re-adds it. Each call records the value "1" for the
            // element's Name and ElementId.
            Properties[AvaElementPropertyRoofConst.Count.Name].AddValue("1", ic.Name, ic.ElementId, 1);
        }
    }
}
