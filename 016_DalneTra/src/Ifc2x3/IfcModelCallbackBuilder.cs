/*
 * Holds IFC 2x3 entity classes for tendons, a terminator symbol, text literals, text styles and
 * texture coordinates. Each class reads its attributes from a STEP reader, prints a debug form to
 * the console and exposes the values through read-only properties. Each class chains to its base
 * class through a nesting counter kept on the reader, the debug struct or the transfer object,
 * which is raised around the base call. Because of this, closing the record is left to the
 * outermost, most-derived call: it reads the last attribute with the closing delimiter, writes the
 * final ")", or begins and ends the transfer entity. Attributes are consumed from the reader in
 * sequence, so each class must read them in the order they appear in the record. References to
 * other entities are stored as IfcId values and resolved through ifcDB only when a Get method asks
 * for them.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	/// <summary>
	/// Reinforcing element that adds eight tendon attributes after the ones its base class reads.
	/// Of these, the diameter and area are read as required, and the five measures after them are
	/// read as optional.
	/// </summary>
	public class IfcTendon : IfcReinforcingElement
	{
		/// <summary>
		/// Keeps the enum's default value when the attribute is missing or its text does not parse.
		/// </summary>
		private Enums.IfcTendonTypeEnum predefinedType;
		private IfcPositiveLengthMeasure nominalDiameter;
		private IfcAreaMeasure crossSectionArea;
		private IfcForceMeasure tensionForce;
		private IfcPressureMeasure preStress;
		private IfcNormalisedRatioMeasure frictionCoefficient;
		private IfcPositiveLengthMeasure anchorageSlip;
		private IfcPositiveLengthMeasure minCurvatureRadius;

		/// <summary>
		/// Raises ds.nesting around the base call so that the base prints its attributes without
		/// closing the line. This class then appends its own attributes and closes the line itself
		/// when it is the outermost call.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The "G" format gives the enum member's name, matching the text that ReadStep parses
			// back.
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(tensionForce, ref ds.firstAttrib);
			IfcType.DebugType(preStress, ref ds.firstAttrib);
			IfcType.DebugType(frictionCoefficient, ref ds.firstAttrib);
			IfcType.DebugType(anchorageSlip, ref ds.firstAttrib);
			IfcType.DebugType(minCurvatureRadius, ref ds.firstAttrib);
			// A count of zero means no subclass is printing on top of this one, so this call ends
			// the debug line.
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTENDON";
		}

		public Enums.IfcTendonTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public IfcPositiveLengthMeasure NominalDiameter
		{
			get { return nominalDiameter; }
		}

		public IfcAreaMeasure CrossSectionArea
		{
			get { return crossSectionArea; }
		}

		public IfcForceMeasure TensionForce
		{
			get { return tensionForce; }
		}

		public IfcPressureMeasure PreStress
		{
			get { return preStress; }
		}

		public IfcNormalisedRatioMeasure FrictionCoefficient
		{
			get { return frictionCoefficient; }
		}

		public IfcPositiveLengthMeasure AnchorageSlip
		{
			get { return anchorageSlip; }
		}

		public IfcPositiveLengthMeasure MinCurvatureRadius
		{
			get { return minCurvatureRadius; }
		}

		/// <summary>
		/// The base attributes come first in the record, so base.ReadStep runs before this class
		/// reads anything. The nesting raise stops the base from treating its own last attribute as
		/// the end of the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string value;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value))
			{
				// Enum.TryParse is case-sensitive in this overload, and on a failed parse it sets
				// predefinedType to default(IfcTendonTypeEnum) instead of throwing.
				Enum.TryParse(value, out predefinedType);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
			{
				nominalDiameter = new IfcPositiveLengthMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
			{
				crossSectionArea = new IfcAreaMeasure(value);
			}
			// From here to the end, the measures are read as optional. A field stays null when the
			// reader reports no value.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				tensionForce = new IfcForceMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				preStress = new IfcPressureMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				frictionCoefficient = new IfcNormalisedRatioMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				anchorageSlip = new IfcPositiveLengthMeasure(value);
			}
			// MinCurvatureRadius is the last attribute. At nesting 0 it must also consume the
			// closing parenthesis, which is why KommaParen is used. When a subclass is reading on
			// top of this class, plain Komma is kept so the subclass can continue the list.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				minCurvatureRadius = new IfcPositiveLengthMeasure(value);
			}
		}

		/// <summary>
		/// At the outermost level, this method opens an entity named by TypeString and skips all
		/// output if EntityBegin refuses. It then writes the base attributes and its own
		/// attributes, and finally attached data and the entity end.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			{
				return;
			}
			// Raising ts.nesting makes the base's TransferData skip its own EntityBegin/EntityEnd,
			// so only one entity is opened.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is always written unless the transfer asks to ignore unset enums. In that
			// case a value equal to the enum default is treated as unset and left out.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != default)
			{
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			}
			IfcBase.TypeTransferData(ts, nominalDiameter, "NominalDiameter");
			IfcBase.TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
			IfcBase.TypeTransferData(ts, tensionForce, "TensionForce");
			IfcBase.TypeTransferData(ts, preStress, "PreStress");
			IfcBase.TypeTransferData(ts, frictionCoefficient, "FrictionCoefficient");
			IfcBase.TypeTransferData(ts, anchorageSlip, "AnchorageSlip");
			IfcBase.TypeTransferData(ts, minCurvatureRadius, "MinCurvatureRadius");
			// Attached data is written once, inside the open entity and just before it is closed.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

		public IfcTendon()
		{
		}
	}

	/// <summary>
	/// Adds no attributes of its own. Every method simply passes through to IfcReinforcingElement,
	/// apart from the closing of the debug line and the transfer entity.
	/// </summary>
	public class IfcTendonAnchor : IfcReinforcingElement
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTENDONANCHOR";
		}

		/// <summary>
		/// The nesting count is left as it is here because this class reads nothing after the base.
		/// As a result, at top level the base's last attribute uses KommaParen and closes the
		/// record itself.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		/// <summary>
		/// Follows the same begin/base/attached/end sequence as IfcTendon, with no attributes of
		/// its own in between.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
			{
				return;
			}
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

		public IfcTendonAnchor()
		{
		}
	}

	/// <summary>
	/// Annotation symbol occurrence with one extra reference, the annotated curve, which is stored
	/// as an id and resolved lazily.
	/// </summary>
	public class IfcTerminatorSymbol : IfcAnnotationSymbolOccurrence
	{
		private IfcId annotatedCurve;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(annotatedCurve, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTERMINATORSYMBOL";
		}

		public IfcId AnnotatedCurve
		{
			get { return annotatedCurve; }
		}

		/// <summary>
		/// Looks up the id's DbId in ifcDB. The as-cast yields null when the stored entity is not
		/// an IfcAnnotationCurveOccurrence, and the method also returns null when no id was read.
		/// </summary>
		public IfcAnnotationCurveOccurrence GetAnnotatedCurve()
		{
			if (annotatedCurve != null)
			{
				return ifcDB.GetEntity(annotatedCurve.DbId) as IfcAnnotationCurveOccurrence;
			}
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// AnnotatedCurve is both the first and the last own attribute, so the closing
			// delimiter is chosen before anything is read.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref annotatedCurve);
		}

		public IfcTerminatorSymbol()
		{
		}
	}

	/// <summary>
	/// The placement attribute is a select, so ReadStep reads it as either an entity id or a named
	/// typed value and wraps the result in IfcAxis2Placement.
	/// </summary>
	public class IfcTextLiteral : IfcGeometricRepresentationItem
	{
		private IfcPresentableText literal;
		private IfcAxis2Placement placement;
		private Enums.IfcTextPath path;

		/// <summary>
		/// Debug output order (literal, placement, path) matches the order of the attributes in the
		/// record.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(literal, ref ds.firstAttrib);
			DebugSelect(placement, ref ds.firstAttrib);
			IfcEntity.DebugEnum(path.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTLITERAL";
		}

		public IfcPresentableText Literal
		{
			get { return literal; }
		}

		public IfcAxis2Placement Placement
		{
			get { return placement; }
		}

		public Enums.IfcTextPath Path
		{
			get { return path; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string value;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
			{
				literal = new IfcPresentableText(value);
			}
			IfcBase select;
			// ReadNextIfcIdOrNamedType returns an IfcBase that may be either an entity reference
			// or an inline typed value. IfcAxis2Placement wraps whichever of the two was read.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out select))
			{
				placement = new IfcAxis2Placement(select);
			}
			// Path is the last attribute of IfcTextLiteral but not of its subclass. For example,
			// when IfcTextLiteralWithExtent reads, nesting is 1 here, so Path is read with Komma.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value))
			{
				// On a failed parse, path falls back to the enum's default value.
				Enum.TryParse(value, out path);
			}
		}

		public IfcTextLiteral()
		{
		}
	}

	/// <summary>
	/// Extends IfcTextLiteral with an extent reference and a box alignment, which are read after
	/// the three inherited attributes.
	/// </summary>
	public class IfcTextLiteralWithExtent : IfcTextLiteral
	{
		private IfcId extent;
		private IfcBoxAlignment boxAlignment;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(extent, ref ds.firstAttrib);
			IfcType.DebugType(boxAlignment, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTLITERALWITHEXTENT";
		}

		public IfcId Extent
		{
			get { return extent; }
		}

		/// <summary>
		/// Resolves the extent id through ifcDB. It returns null when no id was read or when the
		/// entity found is not an IfcPlanarExtent.
		/// </summary>
		public IfcPlanarExtent GetExtent()
		{
			if (extent != null)
			{
				return ifcDB.GetEntity(extent.DbId) as IfcPlanarExtent;
			}
			return null;
		}

		public IfcBoxAlignment BoxAlignment
		{
			get { return boxAlignment; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			// The base reads Literal, Placement and Path with nesting raised to 1. The extent and
			// alignment follow in the same record, and BoxAlignment closes the record at top
			// level.
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref extent);
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			string value;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
			{
				boxAlignment = new IfcBoxAlignment(value);
			}
		}

		public IfcTextLiteralWithExtent()
		{
		}
	}

	/// <summary>
	/// Presentation style whose three attributes are all selects. Each is read as an id or a named
	/// type and wrapped in its own select class.
	/// </summary>
	public class IfcTextStyle : IfcPresentationStyle
	{
		private IfcCharacterStyleSelect textCharacterAppearance;
		private IfcTextStyleSelect textStyle;
		private IfcTextFontSelect textFontStyle;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(textCharacterAppearance, ref ds.firstAttrib);
			DebugSelect(textStyle, ref ds.firstAttrib);
			DebugSelect(textFontStyle, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTSTYLE";
		}

		public IfcCharacterStyleSelect TextCharacterAppearance
		{
			get { return textCharacterAppearance; }
		}

		public IfcTextStyleSelect TextStyle
		{
			get { return textStyle; }
		}

		public IfcTextFontSelect TextFontStyle
		{
			get { return textFontStyle; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			IfcBase select;
			// The first two selects are read as optional, so their fields stay null when they are
			// omitted. The font style is read as required.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				textCharacterAppearance = new IfcCharacterStyleSelect(select);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				textStyle = new IfcTextStyleSelect(select);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out select))
			{
				textFontStyle = new IfcTextFontSelect(select);
			}
		}

		public IfcTextStyle()
		{
		}
	}

	/// <summary>
	/// Predefined text font with a font family list followed by four scalar attributes. The last of
	/// these, the size, is a select.
	/// </summary>
	public class IfcTextStyleFontModel : IfcPreDefinedTextFont
	{
		private ListOf_IfcTextFontName_1_n fontFamily;
		private IfcFontStyle fontStyle;
		private IfcFontVariant fontVariant;
		private IfcFontWeight fontWeight;
		private IfcSizeSelect fontSize;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The list items keep their own separator flag, so the first font name gets no leading
			// separator even though earlier attributes set ds.firstAttrib.
			bool firstItem = true;
			if (IfcEntity.DebugListOpen(FontFamily, ref ds.firstAttrib))
			{
				foreach (IfcTextFontName fontName in FontFamily)
				{
					IfcType.DebugType(fontName, ref firstItem);
				}
				Console.Write(")");
			}
			IfcType.DebugType(fontStyle, ref ds.firstAttrib);
			IfcType.DebugType(fontVariant, ref ds.firstAttrib);
			IfcType.DebugType(fontWeight, ref ds.firstAttrib);
			DebugSelect(fontSize, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTSTYLEFONTMODEL";
		}

		public ListOf_IfcTextFontName_1_n FontFamily
		{
			get { return fontFamily; }
		}

		public IfcFontStyle FontStyle
		{
			get { return fontStyle; }
		}

		public IfcFontVariant FontVariant
		{
			get { return fontVariant; }
		}

		public IfcFontWeight FontWeight
		{
			get { return fontWeight; }
		}

		public IfcSizeSelect FontSize
		{
			get { return fontSize; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string value;
			IfcBase select;
			// The list as a whole is read as optional. fontFamily is only created when
			// ReadListBegin reports an opening list, and otherwise stays null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				fontFamily = new ListOf_IfcTextFontName_1_n();
				bool listEnd = false;
				while (!listEnd)
				{
					// Each item is read with KommaParen so that the parenthesis ending the list
					// sets listEnd and stops the loop. Items are added only when the reader
					// returns a value.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref listEnd))
					{
						fontFamily.Add(new IfcTextFontName(value));
					}
				}
				// The list end is consumed with the outer delimiter, so the comma before the next
				// attribute is handled correctly.
				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				fontStyle = new IfcFontStyle(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				fontVariant = new IfcFontVariant(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				fontWeight = new IfcFontWeight(value);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out select))
			{
				fontSize = new IfcSizeSelect(select);
			}
		}

		public IfcTextStyleFontModel()
		{
		}
	}

	/// <summary>
	/// Two colour selects, with the background colour read as optional.
	/// </summary>
	public class IfcTextStyleForDefinedFont : IfcEntity
	{
		private IfcColour colour;
		private IfcColour backgroundColour;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(colour, ref ds.firstAttrib);
			DebugSelect(backgroundColour, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTSTYLEFORDEFINEDFONT";
		}

		public IfcColour Colour
		{
			get { return colour; }
		}

		public IfcColour BackgroundColour
		{
			get { return backgroundColour; }
		}

		/// <summary>
		/// The base IfcEntity.ReadStep is not called here, so reading starts directly with Colour,
		/// which makes it the first attribute of the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			IfcBase select;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out select))
			{
				colour = new IfcColour(select);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				backgroundColour = new IfcColour(select);
			}
		}

		public IfcTextStyleForDefinedFont()
		{
		}
	}

	/// <summary>
	/// Seven optional text-model attributes. Four of them are size selects and three are plain
	/// typed values, read in record order.
	/// </summary>
	public class IfcTextStyleTextModel : IfcEntity
	{
		private IfcSizeSelect textIndent;
		private IfcTextAlignment textAlign;
		private IfcTextDecoration textDecoration;
		private IfcSizeSelect letterSpacing;
		private IfcSizeSelect wordSpacing;
		private IfcTextTransformation textTransform;
		private IfcSizeSelect lineHeight;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(textIndent, ref ds.firstAttrib);
			IfcType.DebugType(textAlign, ref ds.firstAttrib);
			IfcType.DebugType(textDecoration, ref ds.firstAttrib);
			DebugSelect(letterSpacing, ref ds.firstAttrib);
			DebugSelect(wordSpacing, ref ds.firstAttrib);
			IfcType.DebugType(textTransform, ref ds.firstAttrib);
			DebugSelect(lineHeight, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTSTYLETEXTMODEL";
		}

		public IfcSizeSelect TextIndent
		{
			get { return textIndent; }
		}

		public IfcTextAlignment TextAlign
		{
			get { return textAlign; }
		}

		public IfcTextDecoration TextDecoration
		{
			get { return textDecoration; }
		}

		public IfcSizeSelect LetterSpacing
		{
			get { return letterSpacing; }
		}

		public IfcSizeSelect WordSpacing
		{
			get { return wordSpacing; }
		}

		public IfcTextTransformation TextTransform
		{
			get { return textTransform; }
		}

		public IfcSizeSelect LineHeight
		{
			get { return lineHeight; }
		}

		/// <summary>
		/// No base ReadStep call is made, so TextIndent is the first value taken from the record.
		/// LineHeight is the last, and only it can switch to KommaParen.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			IfcBase select;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				textIndent = new IfcSizeSelect(select);
			}
			string value;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				textAlign = new IfcTextAlignment(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				textDecoration = new IfcTextDecoration(value);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				letterSpacing = new IfcSizeSelect(select);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				wordSpacing = new IfcSizeSelect(select);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				textTransform = new IfcTextTransformation(value);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				lineHeight = new IfcSizeSelect(select);
			}
		}

		public IfcTextStyleTextModel()
		{
		}
	}

	/// <summary>
	/// Box dimensions, two angles and a character spacing select. All five are read as optional.
	/// </summary>
	public class IfcTextStyleWithBoxCharacteristics : IfcEntity
	{
		private IfcPositiveLengthMeasure boxHeight;
		private IfcPositiveLengthMeasure boxWidth;
		private IfcPlaneAngleMeasure boxSlantAngle;
		private IfcPlaneAngleMeasure boxRotateAngle;
		private IfcSizeSelect characterSpacing;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(boxHeight, ref ds.firstAttrib);
			IfcType.DebugType(boxWidth, ref ds.firstAttrib);
			IfcType.DebugType(boxSlantAngle, ref ds.firstAttrib);
			IfcType.DebugType(boxRotateAngle, ref ds.firstAttrib);
			DebugSelect(characterSpacing, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTSTYLEWITHBOXCHARACTERISTICS";
		}

		public IfcPositiveLengthMeasure BoxHeight
		{
			get { return boxHeight; }
		}

		public IfcPositiveLengthMeasure BoxWidth
		{
			get { return boxWidth; }
		}

		public IfcPlaneAngleMeasure BoxSlantAngle
		{
			get { return boxSlantAngle; }
		}

		public IfcPlaneAngleMeasure BoxRotateAngle
		{
			get { return boxRotateAngle; }
		}

		public IfcSizeSelect CharacterSpacing
		{
			get { return characterSpacing; }
		}

		/// <summary>
		/// No base ReadStep call is made here. The four measures are read with Komma, and the final
		/// select closes the record at top level.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string value;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				boxHeight = new IfcPositiveLengthMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				boxWidth = new IfcPositiveLengthMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				boxSlantAngle = new IfcPlaneAngleMeasure(value);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
			{
				boxRotateAngle = new IfcPlaneAngleMeasure(value);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			IfcBase select;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out select))
			{
				characterSpacing = new IfcSizeSelect(select);
			}
		}

		public IfcTextStyleWithBoxCharacteristics()
		{
		}
	}

	/// <summary>
	/// Base class for the texture coordinate variants. It holds no attributes of its own.
	/// </summary>
	public class IfcTextureCoordinate : IfcEntity
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// When this class is the outermost call, nothing further is printed, and the line ends
			// with " ... " instead of a closing parenthesis.
			if (ds.nesting == 0)
			{
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTURECOORDINATE";
		}

		/// <summary>
		/// Reads nothing. A subclass that raises nesting around this call therefore starts reading
		/// at its own first attribute.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
		}

		public IfcTextureCoordinate()
		{
		}
	}

	/// <summary>
	/// Texture coordinate generator with a mode label followed by a required list of simple values.
	/// Each list item is stored as an IfcSimpleValue select wrapper.
	/// </summary>
	public class IfcTextureCoordinateGenerator : IfcTextureCoordinate
	{
		private IfcLabel mode;
		private ListOf_IfcSimpleValue_1_n parameter;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(mode, ref ds.firstAttrib);
			bool firstItem = true;
			if (IfcEntity.DebugListOpen(Parameter, ref ds.firstAttrib))
			{
				foreach (IfcSimpleValue simpleValue in Parameter)
				{
					DebugSelect(simpleValue, ref firstItem);
				}
				Console.Write(")");
			}
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTURECOORDINATEGENERATOR";
		}

		public IfcLabel Mode
		{
			get { return mode; }
		}

		public ListOf_IfcSimpleValue_1_n Parameter
		{
			get { return parameter; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string value;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
			{
				mode = new IfcLabel(value);
			}
			// The parameter list is the last attribute, so at top level the delimiter passed to
			// ReadListEnd must also close the record.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				parameter = new ListOf_IfcSimpleValue_1_n();
				bool listEnd = false;
				while (!listEnd)
				{
					IfcBase select;
					// Each list element may be an id or an inline typed value. The loop runs until
					// the reader signals that the list's closing parenthesis has been reached.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out select, ref listEnd))
					{
						parameter.Add(new IfcSimpleValue(select));
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

		public IfcTextureCoordinateGenerator()
		{
		}
	}

	/// <summary>
	/// Holds a set of ids that refer to vertex-based texture maps. The ids are stored unresolved.
	/// </summary>
	public class IfcTextureMap : IfcTextureCoordinate
	{
		private SetOf_IfcVertexBasedTextureMap_1_n textureMaps;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstItem = true;
			if (IfcEntity.DebugListOpen(TextureMaps, ref ds.firstAttrib))
			{
				foreach (IfcId textureMapId in TextureMaps)
				{
					DebugIfcId(textureMapId, ref firstItem);
				}
				Console.Write(")");
			}
			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCTEXTUREMAP";
		}

		public SetOf_IfcVertexBasedTextureMap_1_n TextureMaps
		{
			get { return textureMaps; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The set is the only own attribute, so its closing delimiter is decided before the
			// list begins.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				textureMaps = new SetOf_IfcVertexBasedTextureMap_1_n();
				bool listEnd = false;
				while (!listEnd)
				{
					IfcId textureMapId;
					// ReadIfcId fills textureMapId only when the reader yields a reference, and
					// listEnd is set at the closing parenthesis, which ends the loop.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out textureMapId, ref listEnd))
					{
						textureMaps.Add(textureMapId);
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

		public IfcTextureMap()
		{
		}
	}
}
