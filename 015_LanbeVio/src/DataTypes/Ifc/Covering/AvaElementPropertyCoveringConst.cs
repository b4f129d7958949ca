/*
 * Defines the covering property catalogue as static PropertyDefinition fields that pair a nameof
 * code name with a German label and either a PropertyType or an enum type. They are grouped into
 * attribute, common and base-quantity lists. CoveringIfcContent and CoveringUnitedIfcContent both
 * walk these lists in the same order. Count sits outside the lists and is added on its own by the
 * united content.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Covering
{
	public static class AvaElementPropertyCoveringConst
	{
		//Attribute
		public static PropertyDefinition PredefinedType = new PropertyDefinition(nameof(PredefinedType), "Typ", typeof(IfcCoveringType));
		/// <summary>
		/// Each list must stay below the fields it holds, because static initializers run top to
		/// bottom and an earlier list would hold null.
		/// </summary>
		public static List<PropertyDefinition> CoveringAttributes = new()
		{
			PredefinedType
		};
		//Allgemein
		public static PropertyDefinition Reference = new PropertyDefinition(nameof(Reference), "Bauteiltyp", AvaElementProperty.PropertyType.String);
		/// <summary>
		/// Covering status uses the IfcStatusType enum, whereas the column catalogue uses
		/// IfcElementStatus.
		/// </summary>
		public static PropertyDefinition Status = new PropertyDefinition(nameof(Status), "Status", typeof(IfcStatusType));
		public static PropertyDefinition AcousticRating = new PropertyDefinition(nameof(AcousticRating), "Schallschutzklasse", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition FlammabilityRating = new PropertyDefinition(nameof(FlammabilityRating), "Entflammbarkeitsklasse", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition FragilityRating = new PropertyDefinition(nameof(FragilityRating), "Fragilitätsklasse", AvaElementProperty.PropertyType.String);
		/// <summary>
		/// Combustible is the one Bool among the rating fields; the acoustic, flammability,
		/// fragility, flame-spread, finish and fire ratings are all free-text strings.
		/// </summary>
		public static PropertyDefinition Combustible = new PropertyDefinition(nameof(Combustible), "Brennbares Material", AvaElementProperty.PropertyType.Bool);
		public static PropertyDefinition SurfaceSpreadOfFlame = new PropertyDefinition(nameof(SurfaceSpreadOfFlame), "Brandverhalten", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition Finish = new PropertyDefinition(nameof(Finish), "Oberflächengüte", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition IsExternal = new PropertyDefinition(nameof(IsExternal), "Außenbauteil", AvaElementProperty.PropertyType.Bool);
		public static PropertyDefinition ThermalTransmittance = new PropertyDefinition(nameof(ThermalTransmittance), "U-Wert", AvaElementProperty.PropertyType.String);
		public static PropertyDefinition FireRating = new PropertyDefinition(nameof(FireRating), "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String);
		
		//Common
		public static List<PropertyDefinition> CoveringCommon = new()
		{
			Reference,
			Status,
			AcousticRating,
			FlammabilityRating,
			FragilityRating,
			Combustible,
			SurfaceSpreadOfFlame,
			Finish,
			IsExternal,
			ThermalTransmittance,
			FireRating,
		};

		//Qualtities
		public static PropertyDefinition Width = new PropertyDefinition(nameof(Width), "Dicke", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Staerke, PropertyStackMode.List);
		/// <summary>
		/// Gross and net area map to BruttoFlaeche and Flaeche; the thickness above, named Width
		/// but labelled Dicke, is the only quantity here with PropertyStackMode.List.
		/// </summary>
		public static PropertyDefinition GrossArea = new PropertyDefinition(nameof(GrossArea), "Bruttofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoFlaeche);
		public static PropertyDefinition NetArea = new PropertyDefinition(nameof(NetArea), "Nettofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche);

		//BaseQuantities
		public static List<PropertyDefinition> CoveringBaseQuantities = new()
		{
			Width,
			GrossArea,
			NetArea
		};

		//Combined:BaseQuantities
		public static PropertyDefinition Count = new PropertyDefinition(nameof(Count), "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
	}
}
