/*
 * Defines the curtain wall property catalogue as static PropertyDefinition fields, each pairing a
 * nameof code name with a German label and either a PropertyType or an enum type. They form
 * attribute, common and quantity lists that the single and united curtain wall content classes
 * walk in the same order. Count is left out of the lists and added first by the united content.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.CurtainWall
{
	public static class AvaElementPropertyCurtainWallConst
	{
		//Attribute
		public static PropertyDefinition PredefinedType = new PropertyDefinition(nameof(PredefinedType), "Typ", typeof(IfcCurtainWallType));
		/// <summary>
		/// Lists must follow the fields they contain, since static initializers run in textual
		/// order and an earlier list would capture null.
		/// </summary>
		public static List<PropertyDefinition> CurtainWallAttributes = new()
		{
			PredefinedType
		};
		//Allgemein
		public static PropertyDefinition Reference = new PropertyDefinition(nameof(Reference), "Bauteiltyp", AvaElementProperty.PropertyType.String);
		/// <summary>
		/// Status shares the IfcStatusType enum with the covering catalogue.
		/// </summary>
		public static PropertyDefinition Status = new PropertyDefinition(nameof(Status), "Status", typeof(IfcStatusType));
		public static PropertyDefinition AcousticRating = new PropertyDefinition(nameof(AcousticRating), "Schallschutzklasse", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition FireRating = new PropertyDefinition(nameof(FireRating), "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition Combustible = new PropertyDefinition(nameof(Combustible), "Brennbares Material", AvaElementProperty.PropertyType.Bool);
		public static PropertyDefinition SurfaceSpreadOfFlame = new PropertyDefinition(nameof(SurfaceSpreadOfFlame), "Brandverhalten", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition ThermalTransmittance = new PropertyDefinition(nameof(ThermalTransmittance), "U-Wert", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition IsExternal = new PropertyDefinition(nameof(IsExternal), "Außenbauteil", AvaElementProperty.PropertyType.Bool);

		//NormalCurtainWallCommon
		public static List<PropertyDefinition> CurtainWallCommon = new()
		{
			Reference,
			Status,
			AcousticRating,
			FireRating,
			Combustible,
			SurfaceSpreadOfFlame,
			ThermalTransmittance,
			IsExternal,
		};

		//Qualtities
		public static PropertyDefinition Length = new PropertyDefinition(nameof(Length), "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge);
		/// <summary>
		/// Height and Width carry PropertyStackMode.List, while Length and the two side areas use
		/// the constructor without a stack mode.
		/// </summary>
		public static PropertyDefinition Height = new PropertyDefinition(nameof(Height), "Hoehe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe, PropertyStackMode.List);
		public static PropertyDefinition Width = new PropertyDefinition(nameof(Width), "Dicke", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Staerke, PropertyStackMode.List);
		/// <summary>
		/// Side areas map to the wall-area Massencodes BruttoWandflaeche and Wandflaeche rather
		/// than the plain area codes used for coverings.
		/// </summary>
		public static PropertyDefinition GrossSideArea = new PropertyDefinition(nameof(GrossSideArea), "Bruttofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoWandflaeche);
		public static PropertyDefinition NetSideArea = new PropertyDefinition(nameof(NetSideArea), "Nettofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wandflaeche);

		//NormalCurtainWallQuantities
		public static List<PropertyDefinition> CurtainWallQuantities = new()
		{
			Length,
			Height,
			Width,
			GrossSideArea,
			NetSideArea
		};

		//Combined:BaseQuantities
		public static PropertyDefinition Count = new PropertyDefinition(nameof(Count), "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
	}
}
