using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcFeatureElement 	x 	...  ( supertype onward: SUBTYPE OF (IfcFeatureElement); )
// +- IfcSurfaceFeature 	x 	...  ( own attr: PredefinedType (IfcSurfaceFeatureTypeEnum))



namespace DalneTra.Ifc4  {
	/// <summary>
	/// Surface feature element: reads, prints and exports the optional PredefinedType after the
	/// attributes of IfcFeatureElement.
	/// </summary>
	public class IfcSurfaceFeature: IfcFeatureElement {

		private Enums.IfcSurfaceFeatureTypeEnum predefinedType;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			// Raising nesting lets the base class know it is printing inherited attributes, so
			// only the outermost call closes the line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib); // Enum-Values can not have camelHumps. They're up to now all upper case. So .ToString("G") is sufficient for us. No need for camelCaseConversion.

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACEFEATURE";
		}

		public Enums.IfcSurfaceFeatureTypeEnum PredefinedType { get { return predefinedType; } }

		/// <summary>
		/// Attributes are read in file order, so the base class must consume its own attributes
		/// before PredefinedType is read.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// Only the last attribute of the outermost entity is followed by the closing
			// parenthesis, so nesting zero switches the delimiter.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			string val;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out val)) {
				Enums.IfcSurfaceFeatureTypeEnum valParsed;
				// A value that does not parse leaves the enum at its default, which is then stored
				// as if read.
				Enum.TryParse(val, out valParsed);
				predefinedType = valParsed;
			}
		}

	public override void TransferData(IfcTransfer ts )
	{
		// Only the outermost call opens the entity; nested base calls add their attributes to the
		// same entity.
		if (ts.nesting == 0)
		if (!ts.EntityBegin(TypeString())) return;

		ts.nesting++;
		base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != default(Enums.IfcSurfaceFeatureTypeEnum)) // Optional Attributes are written, when they do not contain the default/initial value
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));  // Enum-Values can not have camelHumps. They're up to now all upper case. So .ToString("G") is sufficient for us. No need for camelCaseConversion.

	   // Attached data is transferred and the entity closed once, after all levels have added
	   // their attributes.
	   if (ts.nesting == 0) 
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	} // class IfcSurfaceFeature


} // namespace
