/*
 * Builds the IFC plate property catalogue and two property layouts from it: one for a single plate
 * element and one united layout that also counts elements. Static PropertyDefinition fields are
 * grouped into three lists: attributes, the PSet_Plate common properties and base quantities. Both
 * constructors walk those lists in the same order and give each entry the next index, so list
 * order fixes numbering. The united layout puts Count first. Its PopulateProperties records one
 * count value for each IfcContent passed to it.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Plate
{
    /// <summary>
    /// Field initializers run in textual order, so each list must stay below the fields it holds;
    /// moved above them, it would capture null entries. A list keeps the instances it had at
    /// initialization, so reassigning a non-readonly field later does not change the list.
    /// </summary>
    public static class AvaElementPropertyPlateConst
    {
        //Attributes
        public static PropertyDefinition PredefinedType = new(name: "PredefinedType", designation: "Typ", type: typeof(IfcPlateType));
        public static readonly List<PropertyDefinition> PlateAttributes = [PredefinedType];

        //PSet_Plate
        public static PropertyDefinition Reference = new(name: "Reference", designation: "Bauteiltyp", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition Status = new(name: "Status", designation: "Status", type: typeof(IfcStatusType));
        public static PropertyDefinition AcousticRating = new(name: "AcousticRating", designation: "Schallschutzklasse", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition IsExternal = new(name: "IsExternal", designation: "Außenbauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition ThermalTransmittance = new(name: "ThermalTransmittance", designation: "U-Wert", type: AvaElementProperty.PropertyType.String);
        public static PropertyDefinition LoadBearing = new(name: "LoadBearing", designation: "Tragendes Bauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition FireRating = new(name: "FireRating", designation: "Feuerwiderstandsklasse", type: AvaElementProperty.PropertyType.String);

        public static readonly List<PropertyDefinition> PlateCommon = [Reference, Status, AcousticRating, IsExternal, ThermalTransmittance, LoadBearing, FireRating];

        //BaseQuantities
        public static PropertyDefinition Width = new(name: "Width", designation: "Dicke", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Staerke, stackMode: PropertyStackMode.List);
        public static PropertyDefinition Perimeter = new(name: "Perimeter", designation: "Umfang", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Umfang);
        public static PropertyDefinition GrossArea = new(name: "GrossArea", designation: "Bruttofläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoFlaeche);
        public static PropertyDefinition NetArea = new(name: "NetArea", designation: "Nettofläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Flaeche);
        public static PropertyDefinition GrossVolume = new(name: "GrossVolume", designation: "Bruttovolumen", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoVolumen);
        public static PropertyDefinition NetVolume = new(name: "NetVolume", designation: "Nettovolumen", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Volumen);
        public static PropertyDefinition GrossWeight = new(name: "GrossWeight", designation: "Bruttogewicht", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoGewicht);
        public static PropertyDefinition NetWeight = new(name: "NetWeight", designation: "Nettogewicht", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Gewicht);
        
        public static readonly List<PropertyDefinition> PlateBaseQuantities = [Width, Perimeter, GrossArea, NetArea, GrossVolume, NetVolume, GrossWeight, NetWeight];

        /// <summary>
        /// Count is in none of the lists, so only PlateUnitedIfcContent adds it, at index 1.
        /// </summary>
        public static PropertyDefinition Count = new(name: "Count", designation: "Anzahl", type: AvaElementProperty.PropertyType.Number, massencode: Massencode.Anzahl);
    }
    public class PlateIfcContent : IfcContent
    {
        public PlateIfcContent() : base() 
        {
            Category = ElementCategory.Plate;
            IfcEntity = "IFCPLATE";
            DocumentationTypeName = "Platte";

            // Numbering starts at 3 and runs on across all three lists: PredefinedType gets 3,
            // Reference to FireRating get 4 to 10, and Width to NetWeight get 11 to 18. Inserting
            // or reordering an entry shifts every later index.
            var idx = 3;
            foreach (var pd in AvaElementPropertyPlateConst.PlateAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyPlateConst.PlateCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyPlateConst.PlateBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }
    }

    public class PlateUnitedIfcContent : UnitedIfcContent
    {
        public PlateUnitedIfcContent() : base()
        {
            Category = ElementCategory.Plate;

            // Count takes 1, so everything after it is one lower than in PlateIfcContent:
            // PredefinedType 2, common properties 3 to 9, quantities 10 to 17.
            var idx = 1;
            Properties.Add(new(idx, AvaElementPropertyPlateConst.Count));
            idx++;

            foreach (var pd in AvaElementPropertyPlateConst.PlateAttributes)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyPlateConst.PlateCommon)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
            foreach (var pd in AvaElementPropertyPlateConst.PlateBaseQuantities)
            {
                Properties.Add(new(idx, pd));
                idx++;
            }
        }

        protected override void PopulateProperties(IfcContent ic)
        {
            // Properties is looked up by name. If Count is missing, it is added again with index
            // 1, matching the constructor, so the name indexer on the next line finds it.
            if (!Properties.Contains(AvaElementPropertyPlateConst.Count.Name))
            {
                Properties.Add(new(1, AvaElementPropertyPlateConst.Count));
            }
            // Each call records the value "1" under the given element's Name and ElementId, giving
            // one count entry per element passed in.
            Properties[AvaElementPropertyPlateConst.Count.Name].AddValue("1", ic.Name, ic.ElementId, 1);
        }

    }
} 
