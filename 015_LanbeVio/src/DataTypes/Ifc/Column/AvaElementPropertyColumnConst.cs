/*
 * Defines the column property catalogue as static PropertyDefinition fields. Each pairs a nameof
 * code name with a German display label and either a PropertyType or an enum type, and quantity
 * fields also carry a Massencode. The fields are gathered into three lists: attributes, common
 * properties and base quantities. The column content classes walk these lists in order, so list
 * position becomes display position. Count is declared here but kept outside all three lists.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Column
{
	public static class AvaElementPropertyColumnConst
	{
		//Attribute
		public static PropertyDefinition PredefinedType = new PropertyDefinition(nameof(PredefinedType), "Typ", typeof(IfcColumnType));
		/// <summary>
		/// Static field initializers run in textual order, so each list must stay below the fields
		/// it holds; moved above them, it would capture null entries.
		/// </summary>
		public static List<PropertyDefinition> ColumnAttributes = new()
		{
			PredefinedType
		};
		//Allgemein
		public static PropertyDefinition Reference = new PropertyDefinition(nameof(Reference), "Bauteiltyp", AvaElementProperty.PropertyType.String);
		/// <summary>
		/// Enum-valued definitions pass the enum type instead of a PropertyType, here
		/// IfcElementStatus for the status and IfcColumnType for the predefined type above.
		/// </summary>
		public static PropertyDefinition Status = new PropertyDefinition(nameof(Status), "Status", typeof(IfcElementStatus));
		/// <summary>
		/// Slope and Roll are angles that also carry a Massencode and PropertyStackMode.List, the
		/// same stack mode given to CrossSectionArea below.
		/// </summary>
		public static PropertyDefinition Slope = new PropertyDefinition(nameof(Slope), "Neigungswinkel", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Neigungswinkel, PropertyStackMode.List);
		public static PropertyDefinition Roll = new PropertyDefinition(nameof(Roll), "Drehwinkel", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Kippwinkel, PropertyStackMode.List);

		public static PropertyDefinition IsExternal = new PropertyDefinition(nameof(IsExternal), "Außenbauteil", AvaElementProperty.PropertyType.Bool);
		/// <summary>
		/// The U-value is kept as a String with no Massencode, so it sits with the common
		/// properties rather than the quantities.
		/// </summary>
		public static PropertyDefinition ThermalTransmittance = new PropertyDefinition(nameof(ThermalTransmittance), "U-Wert", AvaElementProperty.PropertyType.String);

		public static PropertyDefinition LoadBearing = new PropertyDefinition(nameof(LoadBearing), "Tragendes Bauteil", AvaElementProperty.PropertyType.Bool);
		public static PropertyDefinition FireRating = new PropertyDefinition(nameof(FireRating), "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String);
		
		
		//Common
		public static List<PropertyDefinition> ColumnCommon = new()
		{
			Reference,
			Status,
			Slope,
			Roll,
			IsExternal,
			ThermalTransmittance,
			LoadBearing,
			FireRating
		};

		//Qualtities
		public static PropertyDefinition Length = new PropertyDefinition(nameof(Length), "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge);
		/// <summary>
		/// CrossSectionArea is the only base quantity built with PropertyStackMode.List; the other
		/// eight use the constructor without a stack mode.
		/// </summary>
		public static PropertyDefinition CrossSectionArea = new PropertyDefinition(nameof(CrossSectionArea), "Querschnittsfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Querschnittsflaeche, PropertyStackMode.List);
		public static PropertyDefinition OuterSurfaceArea = new PropertyDefinition(nameof(OuterSurfaceArea), "Mantelfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Mantelflaeche);
		public static PropertyDefinition GrossSurfaceArea = new PropertyDefinition(nameof(GrossSurfaceArea), "Gesamtoberfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoOberflaeche);
		public static PropertyDefinition NetSurfaceArea = new PropertyDefinition(nameof(NetSurfaceArea), "Nettooberfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Oberflaeche);
		public static PropertyDefinition GrossVolume = new PropertyDefinition(nameof(GrossVolume), "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen);
		public static PropertyDefinition NetVolume = new PropertyDefinition(nameof(NetVolume), "Nettovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen);
		public static PropertyDefinition GrossWeight = new PropertyDefinition(nameof(GrossWeight), "Bruttogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGewicht);
		public static PropertyDefinition NetWeight = new PropertyDefinition(nameof(NetWeight), "Nettogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Gewicht);

		//NormalColumnQuantities
		public static List<PropertyDefinition> ColumnBaseQuantities = new()
		{
			Length,
			CrossSectionArea,
			OuterSurfaceArea,
			GrossSurfaceArea,
			NetSurfaceArea,
			GrossVolume,
			NetVolume,
			GrossWeight,
			NetWeight,
		};

		//Combined:BaseQuantities
		public static PropertyDefinition Count = new PropertyDefinition(nameof(Count), "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
	}
}
