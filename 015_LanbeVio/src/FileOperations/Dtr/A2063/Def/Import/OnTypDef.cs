/*
 * Reads the data types, groups and structures of an A2063 document from an XML stream into the
 * LanbeVio data objects, with one protected reader method per schema type or group. Every method
 * works through the inherited Xsd reader in document order: a complex type is bracketed by
 * ComplexType_Begin and ComplexType_End, and child elements are consumed by Element,
 * Element_Begin/Element_End, Choice and TestElement. Attributes are read before the element's
 * content is entered. Larger readers pass smaller ones as delegates to Xsd.Element, Attrib or
 * Group, so the call tree mirrors the nesting of the document. The Schemaversion set in
 * TestSchemaVersion switches many rules, DictGrafik holds the graphics table of the latest
 * grafiktabelle_group call, and invalid values are reported through Xsd.SendError with a severity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using Mb = LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.AvaXml;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
	public class OnTypDef : OnText
	{
		/// <summary>
		/// Graphics table of the most recent grafiktabelle_group call, keyed by the graphic id's
		/// string form. Each call of that method replaces the field with a new dictionary, so a
		/// caller that needs an earlier table must keep the reference it was returned.
		/// </summary>
		protected SortedDictionary<string, GrafikElementA2063> DictGrafik;

		/// <summary>
		/// Derives the schema version from the last path segment of the reader's namespace and
		/// stores it in the inherited Schemaversion, which many readers below branch on; run it
		/// before parsing version-dependent content. defVersion is both the fallback handed to
		/// InitFromShortDisplay and the version named in the warning when the segment is not
		/// recognised. An unknown namespace is therefore still read, with a Warning rather than a
		/// Fatal report.
		/// </summary>
		protected void TestSchemaVersion(Schema.Version defVersion)
		{
			// Path.GetFileName treats '/' as a separator, so a namespace URI ending in a version
			// name yields just that last segment for the lookup.
			var schemaStringFromFile = Path.GetFileName(Xsd.Namespace());
			bool ok;
			Schemaversion = (Schema.Version)AvaEnumType.InitFromShortDisplay(defVersion, schemaStringFromFile, out ok);
			if (!ok)
			{
				Xsd.SendError(
					"Unbekannte Schemaversion",
					Error.MsgTypeId.Warning,
					"Datenträger wird mit Schema {0} interpretiert! (Angegeben {1})",
					defVersion.ShortDisplay, schemaStringFromFile);
			}
		}

		// Standard Typen mit Xsd normalize, Reader hat kein normalize und Trim automatisch
		#region Standard Types

		protected string text_type()
		{
			return Xsd.NormalizedString(Whitespace.WsReplace);
		}

		/// <summary>
		/// Normalised text that must be 1 to 60 characters long, so an empty element or a
		/// 61-character name is reported by StringMinMax. Most name-like fields use it, such as
		/// names, file names, program names and labels.
		/// </summary>
		protected string text60_type()
		{
			string result = text_type();
			Xsd.StringMinMax(result, 1, 60);
			return result;
		}

		// memo ist ein spezieller StringDatentyp
		// Dieser verwendet die Methode normalize und MaxLines
		protected LargeStringA2063 memo_type()
		{
			return ontext_memo_type();
		}

		// formatmemo ist ein spezieller XML-Datentyp
		// Dieser verwendet die Methode Ersetzung unmasked für die Preserved Whitespaces wie CR-LF etc..
		protected LargeStringA2063 formatmemo_type()
		{
			return ontext_text_type(false);
		}

		/// <summary>
		/// Same as formatmemo_type except for the true flag passed to ontext_text_type.
		/// langtext_albl_type, GetLangtext and ek_komponente_text_group read their long texts
		/// through this variant.
		/// </summary>
		protected LargeStringA2063 formatmemo_albl_type()
		{
			return ontext_text_type(true);
		}

		protected DatumA2063 datum_type()
		{
			return new DatumA2063(
				Xsd.Date()
			);
		}

		protected DatumZeitA2063 datumzeit_type()
		{
			return new DatumZeitA2063(
				Xsd.DateTime()
			);
		}

		/// <summary>
		/// Decodes base64 image data and checks its size after decoding: a 70000-byte picture is
		/// reported as Fatal, while exactly 65536 bytes or a null result pass the check. The
		/// decoded array is what gets returned.
		/// </summary>
		protected byte[] bild_type()
		{
			byte[] data = Xsd.Base64Binary(); // Max 65536 Bytes
			if (data != null && data.Length > 65536)
			{
				Xsd.SendError("Bild_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Bilddaten!");
			}
			return data;
		}

		/// <summary>
		/// Reads a picture together with its format: the format element comes first and the data
		/// element second, both required. The result is a GrafikElementA2063 without id or label,
		/// used for the optional grafik of catalogue and parameter-list key data.
		/// </summary>
		protected GrafikElementA2063 bildmitformat_type()
		{
			GrafikElementA2063 bms = new GrafikElementA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<GrafikElementA2063.GrafikFormat>(A2063.format, grafikformat_type, out bms.Format, true);
			Xsd.Element<byte[]>(A2063.daten, bild_type, out bms.Daten, true);
			Xsd.ComplexType_End();
			return bms;
		}

		/// <summary>
		/// Reads a token and parses it with Guid.TryParse, which accepts the usual hyphenated,
		/// braced or plain hex forms. A token that does not parse is reported as Fatal with its
		/// text, and the TryParse output is returned.
		/// </summary>
		protected Guid uuid_type()
		{
			string value = Xsd.Token();
			Guid uid;
			if (!Guid.TryParse(value, out uid))
			{
				Xsd.SendError("UUID_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger UUID {0}!", value);
			}
			return uid;
		}

		/// <summary>
		/// Accepts only uppercase ASCII letters and digits. The pattern uses '*', so an empty token
		/// passes here, and callers such as hgnr_type or wkz_type add the length rule. Example:
		/// "AB12" passes, while "ab12" and "A-1" are reported.
		/// </summary>
		protected string keystring_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9]*$")))
			{
				Xsd.SendError("Keystring_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger keystring.Type {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Delegates to keystringpunktbindestrich_type, so besides letters, digits and dots a
		/// hyphen is accepted as well, and errors carry that reader's tag.
		/// </summary>
		protected string keystringpunkt_type()
		{
			return keystringpunktbindestrich_type();
		}

		/// <summary>
		/// Uppercase letters, digits, '.' and '-' in any number, including none: "01.A-2" passes,
		/// "01_A" is reported. posnrfrei, akz and amblnr go through it, and so do the catalogue and
		/// category keys of files older than E20210301.
		/// </summary>
		protected string keystringpunktbindestrich_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9\\.\\-]*$")))
			{
				Xsd.SendError("KeystringPunkt_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger keystringpunkt.Type {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Uppercase letters, digits and '_' only. An empty token passes, and the length is left to
		/// callers such as ek_hierarchischeebenenummer_type.
		/// </summary>
		protected string keystringunderscore_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9_]*$")))
			{
				Xsd.SendError("KeystringPunkt_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger keystringunderscore.Type {0}!", value);
			}
			return value;

		}

		/// <summary>
		/// Widest keystring set: uppercase letters, digits, '_', '.' and '-'. It serves element ids
		/// and element instance numbers, whose callers add limits of 1 to 20 and 1 to 65
		/// characters.
		/// </summary>
		protected string keystringunderscorepunktbindestrich_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9_\\.\\-]*$")))
			{
				Xsd.SendError("KeystringPunkt_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger keystringunderscorepunktbindestrich.Type {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Uppercase letters, digits, '_' and '.', without '-'. From schema E20210301 on, catalogue
		/// and category keys use this set instead of the hyphen-allowing one. Parameter-list and
		/// structure-system keys use it in every version.
		/// </summary>
		protected string keystringunderscorepunkt_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9_\\.]*$")))
			{
				Xsd.SendError("KeystringPunkt_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger keystringunderscorepunkt.Type {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Uppercase A to Z only, no digits; ftnr_type narrows it to exactly one letter.
		/// </summary>
		protected string grossbuchstaben_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z]*$")))
			{
				Xsd.SendError("Grossbuchstaben_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger grossbuchstaben.Type {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Money amounts are read with the arguments 12 and 2. lvmenge_type uses the same pair, and
		/// berechnetemenge_type widens it to 13 and 3.
		/// </summary>
		protected GeldBetragA2063 betrag_type()
		{
			return new GeldBetragA2063(
				Xsd.Decimal(12, 2)
			);
		}

		protected ProzentA2063 prozent_type()
		{
			return new ProzentA2063(
				Xsd.Decimal(5, 2)
			);
		}

		/// <summary>
		/// The VAT rate is read with 4 and 2, where prozent_type uses 5 and 2, so the two
		/// percentage readers are not interchangeable.
		/// </summary>
		protected ProzentA2063 ustsatz_type()
		{
			return new ProzentA2063(
				Xsd.Decimal(4, 2)
			);
		}

		/// <summary>
		/// VAT code from 0 to 9 inclusive, stored as a short. A value such as 10 or -1 takes the
		/// else branch, which keeps the default code and reports Fatal.
		/// </summary>
		protected UstKennzeichenA2063 ustkennzeichen_type()
		{
			UstKennzeichenA2063 ust;
			int value = Xsd.Integer();

			if ((value >= 0) && (value <= 9))
			{
				ust = new UstKennzeichenA2063((short)value);
			}
			else
			{
				ust = default(UstKennzeichenA2063);
				Xsd.SendError("Ustkennzeichen_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiges  UstKennzeichen {0}!", ((short)ust).ToString());
			}

			return ust;
		}

		/// <summary>
		/// Currency code: a keystring capped at three characters. The lower bound passed here is
		/// -1, rather than the 0 or 1 used elsewhere.
		/// </summary>
		protected string wkz_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, -1, 3);
			return value;
		}

		/// <summary>
		/// Reads an address in fixed order: an optional strasse, then the required ort, plz and
		/// land. Street, place and postcode must be 1 to 60 characters and land exactly 3, so a
		/// two-letter code such as "AT" is reported.
		/// </summary>
		protected AdresseA2063 kontakt_adresse_type()
		{
			AdresseA2063 adrStruct = new AdresseA2063();
			Xsd.ComplexType_Begin(false);
			// Element_Begin tells whether the optional street was present; only then is its text
			// read and the element closed.
			if (Xsd.Element_Begin(A2063.strasse, false))
			{
				adrStruct.Strasse = text_type();
				Xsd.StringMinMax(adrStruct.Strasse, 1, 60);
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.Element_Begin(A2063.ort, true);
			adrStruct.Ort = text_type();
			Xsd.StringMinMax(adrStruct.Ort, 1, 60);
			Xsd.Element_End(A2063.unknown);
			Xsd.Element_Begin(A2063.plz, true);
			adrStruct.Plz = text_type();
			Xsd.StringMinMax(adrStruct.Plz, 1, 60);
			Xsd.Element_End(A2063.unknown);
			Xsd.Element_Begin(A2063.land, true);
			adrStruct.Land = text_type();
			Xsd.StringMinMax(adrStruct.Land, 3, 3);
			Xsd.Element_End(A2063.unknown);
			Xsd.ComplexType_End();
			return adrStruct;
		}

		/// <summary>
		/// Reads the optional contact channels in schema order: adresse, telefon, fax, email, www
		/// and zusatzinfo, each at most once. Phone and fax allow 1 to 30 characters, email and
		/// extra info 1 to 80. The web address is read as anyURI without a length check. An absent
		/// telefon, fax, email, www or zusatzinfo leaves its field untouched.
		/// </summary>
		protected KommunikationA2063 kontakt_kommunikation_type()
		{
			KommunikationA2063 kommStruct = new KommunikationA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<AdresseA2063>(A2063.adresse, kontakt_adresse_type, out kommStruct.Adresse, false);
			if (Xsd.Element_Begin(A2063.telefon, false))
			{
				kommStruct.Telefon = text_type();
				Xsd.StringMinMax(kommStruct.Telefon, 1, 30);
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.fax, false))
			{
				kommStruct.Fax = text_type();
				Xsd.StringMinMax(kommStruct.Fax, 1, 30);
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.email, false))
			{
				kommStruct.Email = text_type();
				Xsd.StringMinMax(kommStruct.Email, 1, 80);
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.www, false))
			{
				kommStruct.Www = Xsd.AnyUri();
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.zusatzinfo, false))
			{
				kommStruct.Zusatzinfo = text_type();
				Xsd.StringMinMax(kommStruct.Zusatzinfo, 1, 80);
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.ComplexType_End();
			return kommStruct;
		}

		/// <summary>
		/// Company contact: a required name of 1 to 60 characters, followed by optional
		/// communication data and an optional contact person, which reuses kontakt_person_type.
		/// </summary>
		protected KontaktA2063 kontakt_firma_type()
		{
			KontaktA2063 ktk = new KontaktA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.name, text60_type, out ktk.Name, true);
			Xsd.Element<KommunikationA2063>(A2063.kommunikation, kontakt_kommunikation_type, out ktk.Kommunikation, false);
			Xsd.Element<PersonA2063>(A2063.kontaktperson, kontakt_person_type, out ktk.Kontaktperson, false);
			Xsd.ComplexType_End();
			return ktk;
		}

		/// <summary>
		/// Person contact: a required surname and an optional first name, both 1 to 60 characters,
		/// then optional communication data.
		/// </summary>
		protected PersonA2063 kontakt_person_type()
		{
			PersonA2063 pers = new PersonA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.nachname, text60_type, out pers.Nachname, true);
			Xsd.Element<string>(A2063.vorname, text60_type, out pers.Vorname, false);
			Xsd.Element<KommunikationA2063>(A2063.kommunikation, kontakt_kommunikation_type, out pers.Kommunikation, false);
			Xsd.ComplexType_End();
			return pers;
		}

		/// <summary>
		/// Reads either the firma or the person alternative. For a company the whole KontaktA2063
		/// comes from kontakt_firma_type. For a person a fresh KontaktA2063 is created and only its
		/// Kontaktperson is filled, so Name stays unset. If Choice yields neither 1 nor 2, null is
		/// returned.
		/// </summary>
		protected KontaktA2063 kontakt_type()
		{
			Xsd.ComplexType_Begin(false);
			KontaktA2063 ktk = null;

			switch (Xsd.Choice(true, A2063.firma, A2063.person))
			{
				case 1:
					Xsd.Element<KontaktA2063>(A2063.firma, kontakt_firma_type, out ktk, true);
					break;
				case 2:
					ktk = new KontaktA2063();
					Xsd.Element<PersonA2063>(A2063.person, kontakt_person_type, out ktk.Kontaktperson, true);
					break;
			}

			Xsd.ComplexType_End();
			return ktk;
		}

		/// <summary>
		/// Unlike most readers here, this group opens and closes its own metadaten element and
		/// fills the passed MetadatenA2063 in place. Creation time, file name, program system and
		/// program version are all required and are read in that order.
		/// </summary>
		protected void metadaten_group(MetadatenA2063 md)
		{
			Xsd.Element_Begin(A2063.metadaten, true);
			Xsd.ComplexType_Begin(false);
			Xsd.Element<DatumZeitA2063>(A2063.erstelltam, datumzeit_type, out md.ErstelltAm, true);
			Xsd.Element<string>(A2063.dateiname, text60_type, out md.DateiName, true);
			Xsd.Element<string>(A2063.programmsystem, text60_type, out md.Programmsystem, true);
			Xsd.Element<string>(A2063.programmversion, text60_type, out md.Programmversion, true);
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);

		}

		/// <summary>
		/// Hauptgruppe number of exactly two uppercase letters or digits, such as "01" or "A3"; "1"
		/// or "012" fails the length check. ognr, lgnr, ulgnr, gtnr and zuordnungskennzeichen apply
		/// the same rule.
		/// </summary>
		protected string hgnr_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return value;
		}

		protected string ognr_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return value;
		}

		protected string lgnr_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return value;
		}

		protected string ulgnr_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return value;
		}

		protected string gtnr_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return value;
		}

		/// <summary>
		/// Folgetext number of one uppercase letter, such as "A". grossbuchstaben_type rejects
		/// digits and the length check rejects two letters.
		/// </summary>
		protected string ftnr_type()
		{
			string value = grossbuchstaben_type();
			Xsd.StringMinMax(value, 1, 1);
			return value;
		}

		/// <summary>
		/// Reads a one-character Mehrfachverwendung. Before schema E20210301 only the digits 1 to 9
		/// pass; from then on uppercase letters pass too. So "B" is valid in a 2021 file but
		/// reported in an older one, and "0" is reported in both. Blank tokens are reported without
		/// running the regex, which also keeps null away from Regex.IsMatch. The MfvA2063 is built
		/// from the token even after a report.
		/// </summary>
		protected MfvA2063 mfv_type()
		{
			string value = Xsd.Token();
			bool isWhiteSpaceValue = string.IsNullOrWhiteSpace(value);
			string pattern = "^[1-9]$";
			if (Schemaversion >= Schema.Version.E20210301)
			{
				pattern = "^[1-9A-Z]$";
			}
			if (isWhiteSpaceValue || (!Regex.IsMatch(value, pattern)))
			{
				Xsd.SendError("Mfv_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Mehrfachverwendung {0}!", value);
			}
			return new MfvA2063(value);
		}

		/// <summary>
		/// Optional form of mfv_type. A blank token returns an MfvA2063 over the empty string
		/// without any report, and a non-blank token goes through the same version-dependent check.
		/// </summary>
		protected MfvA2063 mfv_optional_type()
		{
			string value = Xsd.Token();
			if (string.IsNullOrWhiteSpace(value))
			{
				return new MfvA2063("");
			}
			string pattern = "^[1-9]$";
			if (Schemaversion >= Schema.Version.E20210301)
			{
				pattern = "^[1-9A-Z]$";
			}
			if (!Regex.IsMatch(value, pattern))
			{
				Xsd.SendError("Mfv_Optional_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Mehrfachverwendung {0}!", value);
			}
			return new MfvA2063(value);
		}

		/// <summary>
		/// Free position number of 1 to 12 characters from letters, digits, dots and hyphens (via
		/// keystringpunkt_type), for example "12.3-A".
		/// </summary>
		protected string posnrfrei_type()
		{
			string value = keystringpunkt_type();
			Xsd.StringMinMax(value, 1, 12);
			return value;
		}

		protected string ueberschrift_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Reads a keyword group that has two forms. A plain stichwort allows 1 to 60 characters.
		/// The short form is a stichwort_kurz of 1 to 50 characters, which must be followed by a
		/// stichwort_luecke of 0 to 10 characters. HasLuecke records which form was read. No
		/// ComplexType_Begin is used because the group sits inside the caller's complex type, and
		/// if Choice returns neither alternative the default struct is returned.
		/// </summary>
		protected StichwortA2063 stichwort_group()
		{
			StichwortA2063 stw;
			stw = default(StichwortA2063);
			switch (Xsd.Choice(true, A2063.stichwort, A2063.stichwort_kurz))
			{
				case 1:
					Xsd.Element<string>(A2063.stichwort, text_type, out stw.Text, true);
					Xsd.StringMinMax(stw.Text, 1, 60);
					stw.HasLuecke = false;
					break;
				case 2:
					Xsd.Element<string>(A2063.stichwort_kurz, text_type, out stw.Text, true);
					Xsd.StringMinMax(stw.Text, 1, 50);
					Xsd.Element<string>(A2063.stichwort_luecke, text_type, out stw.Luecke, true);
					Xsd.StringMinMax(stw.Luecke, 0, 10);
					stw.HasLuecke = true;
					break;
			}

			return stw;
		}

		protected LargeStringA2063 langtext_type()
		{
			return formatmemo_type();
		}

		protected LargeStringA2063 langtext_albl_type()
		{
			return formatmemo_albl_type();
		}

		/// <summary>
		/// Unit of measure from a fixed list, compared with ordinal, case-sensitive equality: "Stk"
		/// and "m²" pass, while "stk" or "m2" are reported as Fatal. The EinheitA2063 is built from
		/// the text in either case. kw_einheit_type and pl_einheit_type take free text instead of
		/// this list.
		/// </summary>
		protected EinheitA2063 einheit_type()
		{
			string[] enm = {
				"cm", "m", "km", "cm²", "m²", "cm³", "m³", "l", "g", "kg", "t", "Stk", "PA", "h", "d", "Wo", "Mo", "VE"
			};
			string value = Xsd.String();
			if (Array.IndexOf(enm, value) == -1)
			{
				Xsd.SendError("Einheit_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Einheit {0}!", value);
			}
			return new EinheitA2063(value);
		}

		/// <summary>
		/// Maps the origin mark: "+" gives Elb and "Z" gives Frei. Every other value, including an
		/// empty string, is reported as Fatal and returns the initial Lb, so no input string yields
		/// Lb without a report.
		/// </summary>
		protected PositionA2063.PositionsHerkunft herkunftskennzeichen_type()
		{
			PositionA2063.PositionsHerkunft herkunft = PositionA2063.PositionsHerkunft.Lb;
			string value = Xsd.String();
			switch (value)
			{
				case "+":
					herkunft = PositionA2063.PositionsHerkunft.Elb;
					break;
				case "Z":
					herkunft = PositionA2063.PositionsHerkunft.Frei;
					break;
				default:
					Xsd.SendError("Herkunftskennzeichen_Type (intern)",
						Error.MsgTypeId.Fatal,
						"Ungültiges Herkunftskennzeichen {0}!", value);
					break;
			}
			return herkunft;
		}

		/// <summary>
		/// Only the exact string "V" marks a preliminary remark and yields true; anything else is
		/// reported as Fatal and returns false.
		/// </summary>
		protected bool vorbemerkungskennzeichen_type()
		{
			bool istVorbemerkung = false;
			string value = Xsd.String();
			if (value == "V")
			{
				istVorbemerkung = true;
			}
			else
			{
				Xsd.SendError("Vorbemerkungskennzeichen_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiges Vorbemerkungskennzeichen {0}!", value);
			}
			return istVorbemerkung;
		}

		/// <summary>
		/// Reads the price-part model. With preisanteile the count becomes 2, and optional labels
		/// for both parts may follow. Each label is 1 to 10 characters and is written to
		/// Bezeichnung[0] and [1], so the array must already hold two slots. With keinepreisanteile
		/// the reader moves on and the count stays 0.
		/// </summary>
		protected PreisanteilModellA2063 preisanteilmodell_type()
		{
			PreisanteilModellA2063 model = new PreisanteilModellA2063() { AnzahlPreisanteil = 0 };
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.preisanteile, A2063.keinepreisanteile))
			{
				case 1:
					model.AnzahlPreisanteil = 2;
					Xsd.ComplexType_Begin(false);
					if (Xsd.Element_Begin(A2063.preisanteilbez, false))
					{
						Xsd.ComplexType_Begin(false);
						Xsd.Element<string>(A2063.preisanteil1bez, text_type, out model.Bezeichnung[0], true);
						Xsd.StringMinMax(model.Bezeichnung[0], 1, 10);
						Xsd.Element<string>(A2063.preisanteil2bez, text_type, out model.Bezeichnung[1], true);
						Xsd.StringMinMax(model.Bezeichnung[1], 1, 10);
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.unknown);
					}
					Xsd.ComplexType_End();
					break;
				case 2:
					Xsd.NextElement();
					break;
			}
			Xsd.ComplexType_End();
			return model;
		}

		/// <summary>
		/// Reads a price with optional parts and a total. Part 2 is read only if part 1 was
		/// present, and is then required, so a price has either no parts or both. The required
		/// gesamt follows in every case.
		/// </summary>
		protected EhPreisA2063 betragmitpreisanteilen_type()
		{
			EhPreisA2063 ep = new EhPreisA2063();
			Xsd.ComplexType_Begin(false);
			if (Xsd.Element<GeldBetragA2063>(A2063.preisanteil1, betrag_type, out ep.Preis[0], false))
			{
				Xsd.Element<GeldBetragA2063>(A2063.preisanteil2, betrag_type, out ep.Preis[1], true);
			}
			Xsd.Element<GeldBetragA2063>(A2063.gesamt, betrag_type, out ep.Gesamt, true);
			Xsd.ComplexType_End();
			return ep;
		}

		protected GrafikIdA2063 grafikid_type()
		{
			return new GrafikIdA2063(uuid_type());
		}

		/// <summary>
		/// Maps image_jpeg, image_gif and image_png to the format enum; None is the default passed
		/// to Xsd.Enum.
		/// </summary>
		protected GrafikElementA2063.GrafikFormat grafikformat_type()
		{
			return (GrafikElementA2063.GrafikFormat)Xsd.Enum(false, GrafikElementA2063.GrafikFormat.None,
				A2063.image_jpeg, GrafikElementA2063.GrafikFormat.Jpeg,
				A2063.image_gif, GrafikElementA2063.GrafikFormat.Gif,
				A2063.image_png, GrafikElementA2063.GrafikFormat.Png);
		}

		/// <summary>
		/// Reads one graphic. The id attribute comes first, before the content is entered, and is
		/// parsed as a UUID through grafikid_type. Then label, format and data follow, all required
		/// and in that order.
		/// </summary>
		protected GrafikElementA2063 grafikelement_type()
		{
			GrafikElementA2063 gfgElem = new GrafikElementA2063();
			Xsd.Attrib<GrafikIdA2063>(A2063.id, grafikid_type, out gfgElem.Id, true);
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, text60_type, out gfgElem.Bezeichnung, true);
			Xsd.Element<GrafikElementA2063.GrafikFormat>(A2063.format, grafikformat_type, out gfgElem.Format, true);
			Xsd.Element<byte[]>(A2063.daten, bild_type, out gfgElem.Daten, true);
			Xsd.ComplexType_End();
			return gfgElem;
		}

		/// <summary>
		/// Builds a fresh dictionary of all grafikelement entries, stores it in DictGrafik and
		/// returns it. The table element is required before schema E20210301 and optional from then
		/// on; when it is absent the result is an empty dictionary, not null. Entries are keyed by
		/// the id's string form, so a second element with the same id replaces the first.
		/// </summary>
		protected SortedDictionary<string, GrafikElementA2063> grafiktabelle_group()
		{
			DictGrafik = new SortedDictionary<string, GrafikElementA2063>();
			bool tableRequired = (Schemaversion < Schema.Version.E20210301);
			if (Xsd.Element_Begin(A2063.grafiktabelle, tableRequired))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.grafikelement, false))
				{
					GrafikElementA2063 gfgElem = grafikelement_type();
					DictGrafik[gfgElem.Id.ToString()] = gfgElem;
					Xsd.Element_End(A2063.unknown);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return DictGrafik;
		}

		/// <summary>
		/// Collects the link ids of an optional grafiklinks element, each taken from a required
		/// linkid attribute. The result is null when the element is absent and an empty list when
		/// it is present without grafiklink children.
		/// </summary>
		protected List<GrafikIdA2063> grafiklinks_group()
		{
			List<GrafikIdA2063> idList = null;

			if (Xsd.Element_Begin(A2063.grafiklinks, false))
			{
				idList = new List<GrafikIdA2063>();
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.grafiklink, false))
				{
					GrafikIdA2063 elementId;
					Xsd.Attrib<GrafikIdA2063>(A2063.linkid, grafikid_type, out elementId, true);
					idList.Add(elementId);
					Xsd.Element_End(A2063.unknown);
				}

				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return idList;
		}

		/// <summary>
		/// LB identifier of 1 to 10 characters. Before E20210301 uppercase letters, spaces, dots
		/// and hyphens are allowed; from then on spaces are not. So "LB HB" passes only in older
		/// files, while "LB-HB" passes in both. The '+' in the pattern also rejects an empty token.
		/// </summary>
		protected string lb_kennung_type()
		{
			string value = Xsd.Token();
			Xsd.StringMinMax(value, 1, 10);
			string pattern = "^[A-Z \\.\\-]+$";
			if (Schemaversion >= Schema.Version.E20210301)
			{
				pattern = "^[A-Z\\.\\-]+$";
			}
			if ((value == null) || (!Regex.IsMatch(value, pattern)))
			{
				Xsd.SendError("Lb_Kennung_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige LB-Kennung{0}!", value);
			}
			return value;
		}
		
		/// <summary>
		/// Version number from 1 to 999 inclusive. 0 or 1000 is reported as Fatal and the number
		/// read is returned. The catalogue readers share it through aek_versionsnummer_type.
		/// </summary>
		protected int lb_versionsnummer_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 999))
			{
				Xsd.SendError("Lb_Versionsnummer_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige LB-Version {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Maps the Entwurf and freigegeben values to LbStatus; Entwurf is also the default passed
		/// to Xsd.Enum.
		/// </summary>
		protected LbKenndaten.LbStatus lb_freigabestatus_type()
		{
			return (LbKenndaten.LbStatus)Xsd.Enum(false, LbKenndaten.LbStatus.Entwurf,
					A2063.Entwurf, LbKenndaten.LbStatus.Entwurf,
					A2063.freigegeben, LbKenndaten.LbStatus.Freigegeben);
		}

		protected LargeStringA2063 lb_kommentar_type()
		{
			return formatmemo_type();
		}

		protected Aenderung.Geaendert lb_aenderungsumfang_type()
		{
			return (Aenderung.Geaendert)Xsd.Enum(false, Aenderung.Geaendert.Gering,
				A2063.geringfuegig_geaendert, Aenderung.Geaendert.Gering,
				A2063.geaendert, Aenderung.Geaendert.Ja);
		}

		/// <summary>
		/// Change marks of a position. The LB version is required. A change description is read,
		/// optionally, only when a change extent was present. The reference to the previous
		/// position number is optional and independent of both.
		/// </summary>
		protected Aenderung lb_aenderungskennzeichnungen_type()
		{
			Aenderung aender = new Aenderung();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<int>(A2063.lbversion, lb_versionsnummer_type, out aender.Lbversion, true);
			if (Xsd.Element<Aenderung.Geaendert>(A2063.aenderungsumfang, lb_aenderungsumfang_type, out aender.Art, false))
			{
				Xsd.Element<LargeStringA2063>(A2063.aenderungsbeschreibung, formatmemo_type, out aender.Beschreibung, false);
			}
			Xsd.Element<PosNummerA2063>(A2063.vorherigeposition, lb_posnr_ref_type, out aender.Vorher, false);
			Xsd.ComplexType_End();
			return aender;
		}

		/// <summary>
		/// Reads an LB position number reference. lg is required, and each deeper level is tried
		/// only if the one above it was found. With lg "01" and ulg "02" but no gtnr, the ftnr
		/// element is never looked for. Levels never attempted keep the default from the struct
		/// initialisation.
		/// </summary>
		protected PosNummerA2063 lb_posnr_ref_type()
		{
			PosNummerA2063 posnr;
			posnr = default(PosNummerA2063);
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.lg, lgnr_type, out posnr.Lg, true);
			if (Xsd.Element<string>(A2063.ulg, ulgnr_type, out posnr.Ulg, false))
				if (Xsd.Element<string>(A2063.gtnr, gtnr_type, out posnr.Gtnr, false))
					Xsd.Element<string>(A2063.ftnr, ftnr_type, out posnr.Ftnr, false);
			Xsd.ComplexType_End();
			return posnr;
		}

		/// <summary>
		/// Key data of a Leistungsbeschreibung in schema order. Label, publisher, identifier,
		/// version number, version date and status are required; the download URL and
		/// partial-edition label are optional.
		/// </summary>
		protected LbKenndaten lb_kenndaten_type()
		{
			LbKenndaten kndt = new LbKenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, ueberschrift_type, out kndt.Bezeichnung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out kndt.Herausgeber, true);
			Xsd.Element<string>(A2063.lbkennung, lb_kennung_type, out kndt.Lbkennung, true);
			Xsd.Element<int>(A2063.versionsnummer, lb_versionsnummer_type, out kndt.Versionsnummer, true);
			Xsd.Element<DatumA2063>(A2063.versionsdatum, datum_type, out kndt.Versionsdatum, true);
			Xsd.Element<LbKenndaten.LbStatus>(A2063.status, lb_freigabestatus_type, out kndt.Status, true);
			if (Xsd.Element_Begin(A2063.downloadurl, false))
			{
				kndt.Downloadurl = Xsd.AnyUri();
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.Element<string>(A2063.bezeichnungteilausgabe, ueberschrift_type, out kndt.Bezeichnungteilausgabe, false);
			Xsd.ComplexType_End();
			return kndt;
		}

		/// <summary>
		/// Key data of a price data stock. Label, publisher, date, price-part model and currency
		/// code are required, and the comment is optional.
		/// </summary>
		protected PreisKenndaten lb_kenndaten_preisdatenbestand_type()
		{
			PreisKenndaten kndt = new PreisKenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, ueberschrift_type, out kndt.Bezeichnung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out kndt.Herausgeber, true);
			Xsd.Element<DatumA2063>(A2063.datum, datum_type, out kndt.Datum, true);
			Xsd.Element<PreisanteilModellA2063>(A2063.preisanteilmodell, preisanteilmodell_type, out kndt.Preisanteilmodell, true);
			Xsd.Element<string>(A2063.wkz, wkz_type, out kndt.Wkz, true);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, formatmemo_type, out kndt.Kommentar, false);
			Xsd.ComplexType_End();
			return kndt;
		}

		/// <summary>
		/// Common tail of LB elements. LatestContext is set to the position number before anything
		/// is read, so whatever uses LatestContext sees this position for all reads that follow.
		/// After that come graphic links, an optional comment, the required change marks, an
		/// optional origin mark and the nichtinteilausgabe flag taken from TestElement.
		/// </summary>
		protected void lb_element_basisdaten_group(LbPositionA2063 pos)
		{
			LatestContext = pos.Nummer.ToString();
			pos.GrafikLinks = grafiklinks_group();
			Xsd.Element<LargeStringA2063>(A2063.kommentar, lb_kommentar_type, out pos.Kommentar, false);
			Xsd.Element<Aenderung>(A2063.aenderungskennzeichnungen, lb_aenderungskennzeichnungen_type, out pos.Aenderung, true);
			Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out pos.Herkunft, false);
			pos.FlagNichtinteilausgabe = Xsd.TestElement(A2063.nichtinteilausgabe);
		}

		/// <summary>
		/// Heading group of LG and ULG elements: the required heading goes into Stw.Text and the
		/// optional preliminary remark into Langtext.
		/// </summary>
		protected void lb_lg_ulg_basisdaten_group(LbPositionA2063 pos)
		{
			Xsd.Element<string>(A2063.ueberschrift, ueberschrift_type, out pos.Stw.Text, true);
			Xsd.Element<LargeStringA2063>(A2063.vorbemerkung, langtext_type, out pos.Langtext, false);
		}

		/// <summary>
		/// Keyword and long text of a Vorbemerkung or position; GetLangtext also hands the current
		/// Lücken list to the position.
		/// </summary>
		protected void lb_wvb_pos_basisdaten_group(LbPositionA2063 pos)
		{
			pos.Stw = stichwort_group();
			GetLangtext(pos);
		}

		protected void lb_pos_basisdaten_group(LbPositionA2063 pos)
		{
			Xsd.Element<EinheitA2063>(A2063.einheit, einheit_type, out pos.Eh, true);
		}

		/// <summary>
		/// Frame of a preliminary remark element: optional remark text, then the common element
		/// data. lb_lg_type and lb_ulg_type use the same frame with a heading group in front.
		/// </summary>
		protected void lb_svb_type(LbPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<LargeStringA2063>(A2063.vorbemerkung, langtext_type, out pos.Langtext, false);
			lb_element_basisdaten_group(pos);
			Xsd.ComplexType_End();
		}

		protected void lb_lg_type(LbPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			lb_lg_ulg_basisdaten_group(pos);
			lb_element_basisdaten_group(pos);
			Xsd.ComplexType_End();
		}

		protected void lb_ulg_type(LbPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			lb_lg_ulg_basisdaten_group(pos);
			lb_element_basisdaten_group(pos);
			Xsd.ComplexType_End();
		}

		protected void lb_grundtext_type(LbPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_type, out pos.Langtext, false);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, lb_kommentar_type, out pos.Kommentar, false);
			Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out pos.Herkunft, false);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// A Vorbemerkung and a position share this frame. Only when an einheit element follows the
		/// common data is the position data read, so the presence of a unit is what separates a
		/// position from a remark here.
		/// </summary>
		protected void lb_wvb_pos_type(LbPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			lb_wvb_pos_basisdaten_group(pos);
			lb_element_basisdaten_group(pos);
			if (Xsd.TestElement(A2063.einheit))
			{
				lb_pos_basisdaten_group(pos);
			}
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Minimal element with a keyword and an optional unit, filling a PreisPositionA2063.
		/// </summary>
		protected void lb_element_simple_type(PreisPositionA2063 pos)
		{
			Xsd.ComplexType_Begin(false);
			pos.Stw = stichwort_group();
			Xsd.Element<EinheitA2063>(A2063.einheit, einheit_type, out pos.Eh, false);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Bidder number from 1 to 999, narrowed to short after the range check.
		/// </summary>
		protected short bieternummer_type()
		{
			int bieternummer = Xsd.Integer();
			if ((bieternummer < 1) || (bieternummer > 999))
			{
				Xsd.SendError("bieternummer_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Bieternummer {0}!", bieternummer);
			}
			return (short)bieternummer;
		}

		/// <summary>
		/// Alternative offer number from 1 to 99, returned as short; values outside that range are
		/// reported as Fatal.
		/// </summary>
		protected short altangnummer_type()
		{
			int altangnummer = Xsd.Integer();
			if ((altangnummer < 1) || (altangnummer > 99))
			{
				Xsd.SendError("altangnummer_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Alternativsangebotnummer {0}!", altangnummer);
			}
			return (short)altangnummer;
		}

		/// <summary>
		/// Fields shared by every LV kind. They are read without a complex-type frame of their own,
		/// so each caller can wrap them and append its own fields. Code, project, LV label, client,
		/// price-part model and currency are required; awarding office, author and processing date
		/// are optional.
		/// </summary>
		protected void lv_kenndaten_basis_group(LvKenndatenA2063 kd)
		{
			Xsd.Element<string>(A2063.lvcode, text60_type, out kd.LvCode, true);
			Xsd.Element<string>(A2063.vorhaben, text60_type, out kd.Vorhaben, true);
			Xsd.Element<string>(A2063.lvbezeichnung, text60_type, out kd.Lvbezeichnung, true);
			Xsd.Element<KontaktA2063>(A2063.auftraggeber, kontakt_type, out kd.Auftraggeber, true);
			Xsd.Element<KontaktA2063>(A2063.vergebendestelle, kontakt_type, out kd.Vergebendestelle, false);
			Xsd.Element<KontaktA2063>(A2063.lversteller, kontakt_type, out kd.LvErsteller, false);
			Xsd.Element<DatumA2063>(A2063.bearbeitungsstand, datum_type, out kd.Bearbeitungsstand, false);
			Xsd.Element<PreisanteilModellA2063>(A2063.preisanteilmodell, preisanteilmodell_type, out kd.Preisanteilmodell, true);
			Xsd.Element<string>(A2063.wkz, wkz_type, out kd.Wkz, true);
		}

		/// <summary>
		/// Each lv_kenndaten_*_type sets kd.Type first and then reads the basis group plus its own
		/// extra fields. The draft kind has no extras.
		/// </summary>
		protected void lv_kenndaten_entwurfslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Entwurf;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Cost-estimate LV: the basis fields plus a required preisbasis date. Unlike the tender
		/// kinds, angebotsfrist is not offered as an alternative here.
		/// </summary>
		protected void lv_kenndaten_kostenschaetzungslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Kostenschaetzung;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			Xsd.Element<DatumA2063>(A2063.preisbasis, datum_type, out kd.Preisbasis, true);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Reads exactly one of a price-base date or an offer deadline with time. The chosen value
		/// is written to Preisbasis or Angebotsfrist, and the other field is left as it was.
		/// </summary>
		private void PreisBasisOderAngebotsfrist(LvKenndatenA2063 kd)
		{
			switch (Xsd.Choice(true, A2063.preisbasis, A2063.angebotsfrist))
			{
				case 1:
					Xsd.Element<DatumA2063>(A2063.preisbasis, datum_type, out kd.Preisbasis, true);
					break;
				case 2:
					Xsd.Element<DatumZeitA2063>(A2063.angebotsfrist, datumzeit_type, out kd.Angebotsfrist, true);
					break;
			}
		}

		protected void lv_kenndaten_ausschreibungslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Ausschreibung;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Frame shared by the offer, alternative-offer and modification-offer kinds. After the
		/// basis fields and the date choice, the bidder contact is required. A bidder number is
		/// read, optionally, only for schema E20150715 and later.
		/// </summary>
		private void angebotslv_helper(LvKenndatenA2063 kd)
		{
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.Element<KontaktA2063>(A2063.bieter_auftragnehmer, kontakt_type, out kd.BieterAuftragnehmer, true);
			if (Schemaversion >= Schema.Version.E20150715)
			{
				Xsd.Element<short>(A2063.bieternummer, bieternummer_type, out kd.Bieternummer, false);
			}
			Xsd.ComplexType_End();
		}

		protected void lv_kenndaten_alternativangebotslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Alternativangebot;
			angebotslv_helper(kd);
		}

		protected void lv_kenndaten_abaenderungsangebotslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Abaenderungsangebot;
			angebotslv_helper(kd);
		}

		protected void lv_kenndaten_angebotslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Angebot;
			angebotslv_helper(kd);
		}

		/// <summary>
		/// Contract LV: like an offer, but the optional bidder number is read in every schema
		/// version and a required order code follows.
		/// </summary>
		protected void lv_kenndaten_vertragslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Vertrag;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.Element<KontaktA2063>(A2063.bieter_auftragnehmer, kontakt_type, out kd.BieterAuftragnehmer, true);
			Xsd.Element<short>(A2063.bieternummer, bieternummer_type, out kd.Bieternummer, false);
			Xsd.Element<string>(A2063.auftragcode, text60_type, out kd.Auftragcode, true);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Billing LV. The optional bidder number is read only when the schema is exactly
		/// E20090601; for every other version the reader goes from the bidder contact straight to
		/// the order code.
		/// </summary>
		protected void lv_kenndaten_abrechnungslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Abrechnung;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.Element<KontaktA2063>(A2063.bieter_auftragnehmer, kontakt_type, out kd.BieterAuftragnehmer, true);
			if (Schemaversion == Schema.Version.E20090601)
			{
				Xsd.Element<short>(A2063.bieternummer, bieternummer_type, out kd.Bieternummer, false);
			}
			Xsd.Element<string>(A2063.auftragcode, text60_type, out kd.Auftragcode, true);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Additional-offer LV: bidder contact and order code, with no bidder number.
		/// </summary>
		protected void lv_kenndaten_zusatzangebotslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Zusatzangebot;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.Element<KontaktA2063>(A2063.bieter_auftragnehmer, kontakt_type, out kd.BieterAuftragnehmer, true);
			Xsd.Element<string>(A2063.auftragcode, text60_type, out kd.Auftragcode, true);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Contract-adjustment LV. It ends with the additional-offer number, which the last
		/// argument makes required before E20210301 and optional from then on.
		/// </summary>
		protected void lv_kenndaten_vertragsanpassungslv_type(LvKenndatenA2063 kd)
		{
			kd.Type = LvTypeA2063.Vertragsanpassung;
			Xsd.ComplexType_Begin(false);
			lv_kenndaten_basis_group(kd);
			PreisBasisOderAngebotsfrist(kd);
			Xsd.Element<KontaktA2063>(A2063.bieter_auftragnehmer, kontakt_type, out kd.BieterAuftragnehmer, true);
			Xsd.Element<string>(A2063.auftragcode, text60_type, out kd.Auftragcode, true);
			Xsd.Element<short>(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out kd.Zusatzangebotsnummer, (Schemaversion < Schema.Version.E20210301));
			Xsd.ComplexType_End();
		}

		protected MengeA2063 lvmenge_type()
		{
			return new MengeA2063(
				Xsd.Decimal(12, 2)
			);
		}

		/// <summary>
		/// Calculated quantity read with 13 and 3, one more than lvmenge_type's 12 and 2, and
		/// wrapped in a BMengeA2063.
		/// </summary>
		protected Mb.BMengeA2063 berechnetemenge_type()
		{
			decimal value = Xsd.Decimal(13, 3);
			return new Mb.BMengeA2063
			{
				Value = value
			};
		}

		/// <summary>
		/// Reads the optional berechnetemengen block and returns null when it is absent. The block
		/// holds either one gesamt quantity or, for jeakz, one or more akz entries, each with a
		/// required calculated quantity and an optional quantity determination. Each pair goes
		/// through SyncroniseMengenermittlungBerechneteMenge and is stored only if a determination
		/// exists afterwards.
		/// </summary>
		private Mb.BerechneteMengeCollection berechnetemengen_group()
		{
			Mb.BerechneteMengeCollection bm = null;
			if (Xsd.Element_Begin(A2063.berechnetemengen, false))
			{
				bm = new Mb.BerechneteMengeCollection();
				Xsd.ComplexType_Begin(false);

				switch (Xsd.Choice(true, A2063.gesamt, A2063.jeakz))
				{
					case 1:
						Xsd.ComplexType_Begin(false);
						Mb.BMengeA2063 bma;
						Xsd.Element<Mb.BMengeA2063>(A2063.berechnetemenge, berechnetemenge_type, out bma, true);

						Mb.MbA2063 mb;
						Xsd.Element<Mb.MbA2063>(A2063.mengenermittlung, mebe_mengenberechnung_type, out mb, false);
						// Afterwards mb is null only when the file gave neither a determination
						// nor a non-zero quantity. A quantity of 0 without mengenermittlung stores
						// nothing, while 12.5 without one stores a new determination holding 12.5.
						SyncroniseMengenermittlungBerechneteMenge(ref mb, bma);

						if (mb != null)
						{
							bm.SetGesamt(bma, mb);
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.unknown);
						break;
					case 2:
						Xsd.ComplexType_Begin(false);
						// The do-while needs at least one akz entry and keeps reading while the
						// next element is another akz.
						do
						{
							Xsd.Element_Begin(A2063.akz, true);
							AkzNummer akz;
							// The akz attribute is read before the entry's content is entered, as
							// with every attribute in this class.
							Xsd.Attrib<AkzNummer>(A2063.akz, akz_type, out akz, true);

							Xsd.ComplexType_Begin(false);
							Mb.BMengeA2063 bmb;
							Xsd.Element<Mb.BMengeA2063>(A2063.berechnetemenge, berechnetemenge_type, out bmb, true);
							Mb.MbA2063 mbb;
							Xsd.Element<Mb.MbA2063>(A2063.mengenermittlung, mebe_mengenberechnung_type, out mbb, false);
							SyncroniseMengenermittlungBerechneteMenge(ref mbb, bmb);

							if (mbb != null)
							{
								bm.SetAkz((string)akz, bmb, mbb);
							}
							Xsd.ComplexType_End();

							Xsd.Element_End(A2063.unknown);
						} while (Xsd.TestElement(A2063.akz));
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.unknown);
						break;
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return bm;
		}

		/// <summary>
		/// Makes the determination agree with the stated quantity. With no determination and a zero
		/// quantity nothing happens. With no determination and a non-zero quantity a new MbA2063 is
		/// created from the value. With an existing determination its Result.Value is overwritten,
		/// so the calculated quantity from the file replaces the determination's own result.
		/// </summary>
		private static void SyncroniseMengenermittlungBerechneteMenge(ref Mb.MbA2063 mb, Mb.BMengeA2063 menge)
		{
			if ((mb == null) && (menge.Value == 0))
			{
				return; // physikalisch akzeptierte Situation
			}

			if (mb == null)
			{
				mb = new Mb.MbA2063(menge.Value);
			}
			else
			{
				mb.Result.Value = menge.Value;
			}
		}

		protected LargeStringA2063 notiz_type()
		{
			return formatmemo_type();
		}

		/// <summary>
		/// Only "W" sets the flag. Any other text returns false without a report, unlike
		/// vorbemerkungskennzeichen_type.
		/// </summary>
		protected bool wesentlicheposition_type()
		{
			string value = Xsd.String();
			return (value == "W");
		}

		/// <summary>
		/// Only "G" sets the flag, and other text returns false without a report. From E20210301
		/// lv_pos_basisdaten_group reads garantierteangebotssummegruppe instead.
		/// </summary>
		protected bool garantierteangebotssumme_type()
		{
			string value = Xsd.String();
			return (value == "G");
		}

		/// <summary>
		/// Group of the guaranteed offer sum: one character from 0 to 9 or A to Z, returned as its
		/// character code, so "A" gives 65 and "7" gives 55. A blank token is reported and returns
		/// 0. A longer invalid token is reported and the code of its first character is returned.
		/// </summary>
		protected byte garantierteangebotssummegruppe_type()
		{
			string value = Xsd.Token();
			bool isWhiteSpaceValue = string.IsNullOrWhiteSpace(value);
			string pattern = "^[0-9A-Z]$";
			if (isWhiteSpaceValue || (!Regex.IsMatch(value, pattern)))
			{
				Xsd.SendError("Mfv_Type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Mehrfachverwendung {0}!", value);
			}
			if (!isWhiteSpaceValue) return (byte)value[0];
			return 0;// keine Garantierte Angebotssumme
		}

		/// <summary>
		/// Variant number from 0 to 9; the value is cast to byte after the check.
		/// </summary>
		protected VariantenNummerA2063 variantennummer_type()
		{
			int value = Xsd.Integer();
			if ((value < 0) || (value > 9))
			{
				Xsd.SendError("variantennummer_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Variantennummer {0}!", value);
			}
			return new VariantenNummerA2063((byte)value);

		}

		protected string variantenbezeichnung_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Assignment mark of exactly two uppercase letters or digits, the same rule as the
		/// hierarchy numbers.
		/// </summary>
		protected ZuordnungKzA2063 zuordnungskennzeichen_type()
		{
			string value = keystring_type();
			Xsd.StringMinMax(value, 2, 2);
			return new ZuordnungKzA2063(value);
		}

		protected string zuordnungskennzeichenbezeichnung_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Reads the position kind. Normal and eventual positions take an optional zz mark. A
		/// normal position of a variant and a choice position need both zz and a variant number.
		/// Each branch reads its content in its own complex type and closes the chosen element
		/// itself with Element_End. Art stays at the struct default if Choice returns no listed
		/// index.
		/// </summary>
		protected PzzvA2063 pzzv_type()
		{
			PzzvA2063 pzzv;
			pzzv = default(PzzvA2063);
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.normalposition, A2063.normalposition_einer_variante, A2063.wahlposition, A2063.eventualposition))
			{
				case 1:
					pzzv.Art = PositionsArtA2063.NormalPos;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<ZuordnungKzA2063>(A2063.zz, zuordnungskennzeichen_type, out pzzv.Zz, false);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					pzzv.Art = PositionsArtA2063.NormalPosVar;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<ZuordnungKzA2063>(A2063.zz, zuordnungskennzeichen_type, out pzzv.Zz, true);
					Xsd.Element<VariantenNummerA2063>(A2063.variantennummer, variantennummer_type, out pzzv.Variante, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
				case 3:
					pzzv.Art = PositionsArtA2063.WahlPos;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<ZuordnungKzA2063>(A2063.zz, zuordnungskennzeichen_type, out pzzv.Zz, true);
					Xsd.Element<VariantenNummerA2063>(A2063.variantennummer, variantennummer_type, out pzzv.Variante, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
				case 4:
					pzzv.Art = PositionsArtA2063.EventualPos;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<ZuordnungKzA2063>(A2063.zz, zuordnungskennzeichen_type, out pzzv.Zz, false);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
			}

			Xsd.ComplexType_End();
			return pzzv;
		}

		/// <summary>
		/// One uppercase letter from A to Z. The first character is compared against 'A' and 'Z',
		/// so "B" passes and "b" is reported.
		/// </summary>
		protected VariantenZusammenstellungsNummerA2063 variantenzusammenstellungsnummer_type()
		{
			string value = Xsd.String();
			Xsd.StringMinMax(value, 1, 1);
			if ((('A' > value[0]) || (value[0] > 'Z')))
			{
				Xsd.SendError("variantenzusammenstellungsnummer_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Variantenzusammenstellungsnummer {0}!", value);
			}
			return new VariantenZusammenstellungsNummerA2063(value[0]);
		}

		/// <summary>
		/// Subtotal mark from 1 to 9999, stored as short.
		/// </summary>
		protected TeilsummenKennzeichenA2063 teilsummenkennzeichen_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 9999))
			{
				Xsd.SendError("teilsummenkennzeichen_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiges Teilsummenkennzeichen {0}!", value);
			}
			return new TeilsummenKennzeichenA2063((short)value);
		}

		/// <summary>
		/// Reads an LV position reference; the first level present decides the branch: hg, og, lg
		/// or a free nr. From that level down, each further level is read only if the previous one
		/// was found, so og "03" and lg "12" without ulg stop there. The three hierarchical
		/// branches end with an optional mfv. A free number is handed to SetFrei and has no mfv.
		/// </summary>
		protected LvPosNummerA2063 lv_posnr_ref_type()
		{
			Xsd.ComplexType_Begin(false);
			LvPosNummerA2063 posnr;
			posnr = default(LvPosNummerA2063);
			switch (Xsd.Choice(true, A2063.hg, A2063.og, A2063.lg, A2063.nr))
			{
				case 1:
					Xsd.Element<string>(A2063.hg, hgnr_type, out posnr.Hg, true);
					if (Xsd.Element<string>(A2063.og, ognr_type, out posnr.Og, false))
						if (Xsd.Element<string>(A2063.lg, lgnr_type, out posnr.Lg, false))
							if (Xsd.Element<string>(A2063.ulg, ulgnr_type, out posnr.Ulg, false))
								if (Xsd.Element<string>(A2063.gtnr, gtnr_type, out posnr.Gtnr, false))
									Xsd.Element<string>(A2063.ftnr, ftnr_type, out posnr.Ftnr, false);

					Xsd.Element<MfvA2063>(A2063.mfv, mfv_type, out posnr.Mfv, false);
					break;
				case 2:
					Xsd.Element<string>(A2063.og, ognr_type, out posnr.Og, true);
					if (Xsd.Element<string>(A2063.lg, lgnr_type, out posnr.Lg, false))
						if (Xsd.Element<string>(A2063.ulg, ulgnr_type, out posnr.Ulg, false))
							if (Xsd.Element<string>(A2063.gtnr, gtnr_type, out posnr.Gtnr, false))
								Xsd.Element<string>(A2063.ftnr, ftnr_type, out posnr.Ftnr, false);

					Xsd.Element<MfvA2063>(A2063.mfv, mfv_type, out posnr.Mfv, false);
					break;
				case 3:
					Xsd.Element<string>(A2063.lg, lgnr_type, out posnr.Lg, true);
					if (Xsd.Element<string>(A2063.ulg, ulgnr_type, out posnr.Ulg, false))
						if (Xsd.Element<string>(A2063.gtnr, gtnr_type, out posnr.Gtnr, false))
							Xsd.Element<string>(A2063.ftnr, ftnr_type, out posnr.Ftnr, false);

					Xsd.Element<MfvA2063>(A2063.mfv, mfv_type, out posnr.Mfv, false);
					break;
				case 4:
					string x;
					Xsd.Element<string>(A2063.nr, posnrfrei_type, out x, true);
					posnr.SetFrei(x);
					break;
			}
			Xsd.ComplexType_End();
			return posnr;
		}

		/// <summary>
		/// Maps the two price-creation procedures; Preisangebotsverfahren is the default passed to
		/// Xsd.Enum.
		/// </summary>
		protected PreisErstellungsVerfahrenA2063 preiserstellungsverfahren_type()
		{
			return (PreisErstellungsVerfahrenA2063)Xsd.Enum(false, PreisErstellungsVerfahrenA2063.Preisangebotsverfahren,
				A2063.Preisangebotsverfahren, PreisErstellungsVerfahrenA2063.Preisangebotsverfahren,
				A2063.Preisaufschlags_und_nachlassverfahren, PreisErstellungsVerfahrenA2063.Preisaufschlagsverfahren);
		}

		/// <summary>
		/// AKZ number of 0 to 30 characters from the dot-and-hyphen keystring set, so an empty
		/// number passes. akz_pflicht_type raises the minimum to 1.
		/// </summary>
		protected AkzNummer akz_type()
		{
			string value = keystringpunkt_type();
			Xsd.StringMinMax(value, 0, 30);
			return new AkzNummer(value);
		}

		protected AkzNummer akz_pflicht_type()
		{
			string value = keystringpunkt_type();
			Xsd.StringMinMax(value, 1, 30);
			return new AkzNummer(value);
		}

		protected string akzbezeichnung_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Reads the optional AKZ table. The list is created only when the first akzelement is met,
		/// so both an absent table and an empty one give null. From E20210301 an element's nr
		/// attribute must be non-empty through akz_pflicht_type; older files accept an empty nr.
		/// </summary>
		protected List<AkzElementA2063> akztabelle_group()
		{
			List<AkzElementA2063> akt = null;

			if (Xsd.Element_Begin(A2063.akztabelle, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.akzelement, false))
				{
					if (akt == null)
					{
						akt = new List<AkzElementA2063>();
					}
					AkzElementA2063 elem;
					elem = default(AkzElementA2063);
					if (Schemaversion >= Schema.Version.E20210301)
					{
						Xsd.Attrib<AkzNummer>(A2063.nr, akz_pflicht_type, out elem.Nummer, true);
					}
					else
					{
						Xsd.Attrib<AkzNummer>(A2063.nr, akz_type, out elem.Nummer, true);
					}
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.bezeichnung, akzbezeichnung_type, out elem.Bezeichnung, true);
					akt.Add(elem);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return akt;
		}

		/// <summary>
		/// Service part number from 1 to 99, shared by the part table, LV positions and simple
		/// elements.
		/// </summary>
		protected LeistungsteilNummerA2063 leistungsteil_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 99))
			{
				Xsd.SendError("leistungsteil_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültige Leistungsteilnummer {0}!", value);
			}
			return new LeistungsteilNummerA2063((short)value);
		}

		protected string leistungsteilbezeichnung_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Reads which index, basket or fixed prices a service part follows. An index has a
		/// required label, an optional category and, from E20150715, optional catalogue key data; a
		/// category key is required only when that key data was present. A basket has only a label.
		/// Fixed prices carry no content, so that branch just closes the element.
		/// </summary>
		protected IndexWarenkorbZuordnungA2063 indexwarenkorbzuordnung_type()
		{
			Xsd.ComplexType_Begin(false);
			IndexWarenkorbZuordnungA2063 iwz;
			iwz = default(IndexWarenkorbZuordnungA2063);
			switch (Xsd.Choice(true, A2063.index, A2063.warenkorb, A2063.festpreise))
			{
				case 1:
					iwz.Typ = IndexWarenkorbZuordnungA2063.Type.Index;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.bezeichnung, ix_bezeichnung_type, out iwz.Bezeichnung, true);
					Xsd.Element<string>(A2063.kategorie, ix_bezeichnung_type, out iwz.Kategorie, false);
					if (Schemaversion >= Schema.Version.E20150715)
					{
						if (Xsd.Element<IndexWarenkorbZuordnungA2063.KatalogKenndaten>(A2063.katalogkenndaten, ix_katalogkenndaten_type, out iwz.Katalogkenndaten, false))
						{
							Xsd.Element<string>(A2063.kategoriekennung, ix_kategoriekennung_type, out iwz.Kategoriekennung, true);
						}
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					iwz.Typ = IndexWarenkorbZuordnungA2063.Type.Warenkorb;
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.bezeichnung, ix_bezeichnung_type, out iwz.Bezeichnung, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;
				case 3:
					iwz.Typ = IndexWarenkorbZuordnungA2063.Type.Festpreise;
					Xsd.Element_End(A2063.unknown);
					break;
			}
			Xsd.ComplexType_End();
			return iwz;
		}

		/// <summary>
		/// Reads the required service-part table. It has at least one part, because the do-while
		/// runs once before testing for another leistungsteil. From E20150715 each part needs a
		/// label. A part has either one definition, stored in Iwz[0], or separate definitions for
		/// price parts 1 and 2 in Iwz[0] and Iwz[1].
		/// </summary>
		protected List<LeistungsteilA2063> leistungsteiltabelle_group()
		{
			List<LeistungsteilA2063> idList = new List<LeistungsteilA2063>();
			Xsd.Element_Begin(A2063.leistungsteiltabelle, true);
			Xsd.ComplexType_Begin(false);
			do
			{
				LeistungsteilA2063 elem = new LeistungsteilA2063();
				Xsd.Element_Begin(A2063.leistungsteil, true);
				Xsd.Attrib<LeistungsteilNummerA2063>(A2063.nr, leistungsteil_type, out elem.Nummer, true);
				Xsd.ComplexType_Begin(false);
				if (Schemaversion >= Schema.Version.E20150715)
				{
					Xsd.Element<string>(A2063.bezeichnung, leistungsteilbezeichnung_type, out elem.Bezeichnung, true);
				}
				switch (Xsd.Choice(true, A2063.definition, A2063.definition_preisanteil1))
				{
					case 1:
						Xsd.Element<IndexWarenkorbZuordnungA2063>(A2063.definition, indexwarenkorbzuordnung_type, out elem.Iwz[0], true);
						break;
					case 2:
						Xsd.Element<IndexWarenkorbZuordnungA2063>(A2063.definition_preisanteil1, indexwarenkorbzuordnung_type, out elem.Iwz[0], true);
						Xsd.Element<IndexWarenkorbZuordnungA2063>(A2063.definition_preisanteil2, indexwarenkorbzuordnung_type, out elem.Iwz[1], true);
						break;
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
				idList.Add(elem);
			} while (Xsd.TestElement(A2063.leistungsteil));
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
			return idList;
		}

		/// <summary>
		/// Partial-offer mark from 1 to 99, returned in its wrapper type.
		/// </summary>
		protected TeilangebotsKennzeichenA2063 teilangebotskennzeichen_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 99))
			{
				Xsd.SendError("teilangebotskennzeichen_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiges Teilangebotskennzeichen {0}!", value);
			}
			return new TeilangebotsKennzeichenA2063((short)value);
		}

		protected string teilangebotsbezeichnung_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Reads the required zugelassenenachlaesse block. It first states whether discounts apply
		/// to sums or to price parts. Then comes the required hierarchiestufen element with five
		/// optional empty markers in the fixed order LV, HG, OG, LG, ULG. Each marker present sets
		/// its flag to true, and an absent one leaves the flag as the constructor set it.
		/// </summary>
		protected ZugelasseneNachlaesseA2063 zugelassenenachlaesse_group()
		{
			ZugelasseneNachlaesseA2063 zn = new ZugelasseneNachlaesseA2063();
			Xsd.Element_Begin(A2063.zugelassenenachlaesse, true);
			Xsd.ComplexType_Begin(false);

			switch (Xsd.Choice(true, A2063.aufsummen, A2063.aufpreisanteile))
			{
				case 1:
					zn.Art = ZugelasseneNachlaesseA2063.ZnArt.AufSummen;
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					zn.Art = ZugelasseneNachlaesseA2063.ZnArt.AufPreisAnteile;
					Xsd.Element_End(A2063.unknown);
					break;
			}

			Xsd.Element_Begin(A2063.hierarchiestufen, true);
			Xsd.ComplexType_Begin(false);
			if (Xsd.Element_Begin(A2063.auflvsumme, false))
			{
				zn.AufLv = true;
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.aufhgsummen, false))
			{
				zn.AufHg = true;
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.aufogsummen, false))
			{
				zn.AufOg = true;
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.auflgsummen, false))
			{
				zn.AufLg = true;
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.aufulgsummen, false))
			{
				zn.AufUlg = true;
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);

			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
			return zn;
		}

		/// <summary>
		/// Discount given either as two percentages, one per price part in Anteil[0] and [1], or as
		/// one percentage of the sum. The required result price follows in both cases.
		/// </summary>
		protected NachlassTypeA2063 nachlass_type()
		{
			NachlassTypeA2063 nt = new NachlassTypeA2063();
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.pa1_prozent, A2063.summe_prozent))
			{
				case 1:
					Xsd.Element<ProzentA2063>(A2063.pa1_prozent, prozent_type, out nt.Anteil[0], true);
					Xsd.Element<ProzentA2063>(A2063.pa2_prozent, prozent_type, out nt.Anteil[1], true);
					break;
				case 2:
					Xsd.Element<ProzentA2063>(A2063.summe_prozent, prozent_type, out nt.Summe, true);
					break;
			}
			Xsd.Element<EhPreisA2063>(A2063.ergebnis, betragmitpreisanteilen_type, out nt.Ergebnis, true);
			Xsd.ComplexType_End();
			return nt;
		}

		/// <summary>
		/// Group sum: a required sum, an optional discount and a required sum including the
		/// discount. HasNachlass records whether the discount element was present.
		/// </summary>
		protected GruppenSummeTypeA2063 gruppensumme_type()
		{
			GruppenSummeTypeA2063 gst = new GruppenSummeTypeA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<EhPreisA2063>(A2063.summe, betragmitpreisanteilen_type, out gst.Summe, true);
			gst.HasNachlass = Xsd.Element<NachlassTypeA2063>(A2063.nachlass, nachlass_type, out gst.Nachlass, false);
			Xsd.Element<EhPreisA2063>(A2063.summe_inkl_na, betragmitpreisanteilen_type, out gst.SummeInklNa, true);
			Xsd.ComplexType_End();
			return gst;
		}

		/// <summary>
		/// Reads the overall sum: LV sum, discounts and total price come first. VAT is either one
		/// rate with an amount, passed to SetUst, or one or more ustanteil entries. Each entry is
		/// keyed by its ustkennzeichen attribute and passes net, rate, tax and gross to
		/// SetUstAnteil. The offer price comes last.
		/// </summary>
		protected GesamtSummeA2063 gesamtsumme_type()
		{
			GesamtSummeA2063 gt = new GesamtSummeA2063();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<GeldBetragA2063>(A2063.summe_des_lv, betrag_type, out gt.SummeLv, true);
			Xsd.Element<GeldBetragA2063>(A2063.summe_nachlaesse, betrag_type, out gt.SummeNl, true);
			Xsd.Element<GeldBetragA2063>(A2063.gesamtpreis, betrag_type, out gt.SummeGesamt, true);

			int ustType = Xsd.Choice(true, A2063.ust, A2063.ustanteile);
			switch (ustType)
			{
				case 1:
					Xsd.ComplexType_Begin(false);
					ProzentA2063 p;
					Xsd.Element<ProzentA2063>(A2063.ustsatz, ustsatz_type, out p, true);
					GeldBetragA2063 b;
					Xsd.Element<GeldBetragA2063>(A2063.ustbetrag, betrag_type, out b, true);
					gt.SetUst(p, b);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;

				case 2:
					Xsd.ComplexType_Begin(false);
					// At least one ustanteil is read, and the loop continues while another one
					// follows.
					do
					{
						Xsd.Element_Begin(A2063.ustanteil, true);
						UstKennzeichenA2063 ust;
						Xsd.Attrib<UstKennzeichenA2063>(A2063.ustkennzeichen, ustkennzeichen_type, out ust, true);
						Xsd.ComplexType_Begin(false);
						GeldBetragA2063 gbn;
						Xsd.Element<GeldBetragA2063>(A2063.netto, betrag_type, out gbn, true);
						ProzentA2063 gbp;
						Xsd.Element<ProzentA2063>(A2063.ustsatz, ustsatz_type, out gbp, true);
						GeldBetragA2063 gbs;
						Xsd.Element<GeldBetragA2063>(A2063.ustbetrag, betrag_type, out gbs, true);
						GeldBetragA2063 gbb;
						Xsd.Element<GeldBetragA2063>(A2063.brutto, betrag_type, out gbb, true);
						gt.SetUstAnteil(ust, gbn, gbp, gbs, gbb);
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.unknown);
					} while (Xsd.TestElement(A2063.ustanteil));
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
					break;//2
			}

			Xsd.Element<GeldBetragA2063>(A2063.angebotspreis, betrag_type, out gt.Angebotspreis, true);
			Xsd.ComplexType_End();
			return gt;
		}

		/// <summary>
		/// Additional-offer number from 1 to 999. Unlike most range checks here, a violation is
		/// reported only as a Warning; vertragsanpassungslvnummer_type follows the same rule.
		/// </summary>
		protected short zusatzangebotslvnummer_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 999))
			{
				Xsd.SendError("zusatzangebotslvnummer_type (intern)",
					Error.MsgTypeId.Warning,
					"Ungültige Zusatzangebotsnummer {0}!", value);
			}
			return (short)value;
		}

		protected short vertragsanpassungslvnummer_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 999))
			{
				Xsd.SendError("vertragsanpassungslvnummer_type (intern)",
					Error.MsgTypeId.Warning,
					"Ungültige Vertragsanpassungsnummer {0}!", value);
			}
			return (short)value;
		}

		protected ZusatzangebotsInfoA2063.ZaiStatus zusatzangebotslvpos_status_type()
		{
			return (ZusatzangebotsInfoA2063.ZaiStatus)
				Xsd.Enum(false, ZusatzangebotsInfoA2063.ZaiStatus.Beantragt,
				A2063.Beantragt, ZusatzangebotsInfoA2063.ZaiStatus.Beantragt,
				A2063.Genehmigt, ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt,
				A2063.Abgelehnt, ZusatzangebotsInfoA2063.ZaiStatus.Abgelehnt);
		}

		/// <summary>
		/// Reads the additional-offer info that files before E20210301 carry. From E20150715 both
		/// numbers are optional and the status is required. An optional aktuellerstandabrechnungslv
		/// with quantity and price sets Geaendert to true. Older files need only the
		/// additional-offer number and the status.
		/// </summary>
		protected ZusatzangebotsInfoA2063 zusatzangebotslvpos_info_type()
		{
			ZusatzangebotsInfoA2063 info = new ZusatzangebotsInfoA2063();

			Xsd.ComplexType_Begin(false);
			if (Schemaversion >= Schema.Version.E20150715)
			{
				Xsd.Element<short>(A2063.vertragsanpassungslvnummer, vertragsanpassungslvnummer_type, out info.Vertragsanpassungsnr, false);
				Xsd.Element<short>(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out info.Zusatzangebotsnr, false);
				Xsd.Element<ZusatzangebotsInfoA2063.ZaiStatus>(A2063.status, zusatzangebotslvpos_status_type, out info.Status, true);
				info.Geaendert = false;
				if (Xsd.TestElement(A2063.aktuellerstandabrechnungslv))
				{
					info.Geaendert = true;
					Xsd.Element_Begin(A2063.aktuellerstandabrechnungslv, true);
					Xsd.ComplexType_Begin(false);
					Xsd.Element<MengeA2063>(A2063.lvmenge, lvmenge_type, out info.LvMenge, true);
					Xsd.Element<EhPreisA2063>(A2063.preis, betragmitpreisanteilen_type, out info.Preis, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
				}
			}
			else
			{
				Xsd.Element<short>(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out info.Zusatzangebotsnr, true);
				Xsd.Element<ZusatzangebotsInfoA2063.ZaiStatus>(A2063.status, zusatzangebotslvpos_status_type, out info.Status, true);
			}
			Xsd.ComplexType_End();
			return info;
		}

		/// <summary>
		/// Common data of LV elements: an optional origin mark, an optional preliminary-remark
		/// flag, graphic links and an optional note.
		/// </summary>
		protected void lv_element_basisdaten_group(LvPositionA2063 lvpos)
		{
			Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out lvpos.Herkunft, false);
			lvpos.FlagVorbemerkung = false;
			Xsd.Element<bool>(A2063.vorbemerkungskennzeichen, vorbemerkungskennzeichen_type, out lvpos.FlagVorbemerkung, false);
			lvpos.GrafikLinks = grafiklinks_group();

			Xsd.Element<LargeStringA2063>(A2063.notiz, notiz_type, out lvpos.Notiz, false);
		}

		protected void lv_lg_ulg_basisdaten_group(LvPositionA2063 lpos)
		{
			Xsd.Element<string>(A2063.ueberschrift, ueberschrift_type, out lpos.Stw.Text, true);
			Xsd.Element<LargeStringA2063>(A2063.vorbemerkung, langtext_type, out lpos.Langtext, false);
		}

		/// <summary>
		/// Reads the optional long text through the albl variant, then hands the inherited
		/// ListLuecken to the position. The copy comes after the read, so the position receives the
		/// list as it stands once the text has been processed.
		/// </summary>
		protected void GetLangtext(PositionA2063 pos)
		{
			Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_albl_type, out pos.Langtext, false);
			pos.ListLuecken = ListLuecken;
		}

		/// <summary>
		/// Schema 2021 form of a position's extra data. A ZusatzangebotsInfoA2063 is created here
		/// in every case, even when no status follows. The optional historie may hold contract
		/// data, changes from additional offers and changes from contract adjustments.
		/// </summary>
		private void lv_wvb_pos_basisdaten_group_Schema2021(LvPositionA2063 lpos)
		{
			lpos.Zai = new ZusatzangebotsInfoA2063();
			Xsd.Element<ZusatzangebotsInfoA2063.ZaiStatus>(A2063.status, zusatzangebotslvpos_status_type, out lpos.Zai.Status, false);
			if (Xsd.Element_Begin(A2063.historie, false))
			{
				lpos.Hist = new HistorieA2063();
				Xsd.ComplexType_Begin(false);
				if (Xsd.Element_Begin(A2063.vertragslv, false))
				{
					lpos.Hist.vertragslv = new HistorieA2063.VertragsLv();
					Xsd.ComplexType_Begin(false);
					Xsd.Element<MengeA2063>(A2063.lvmenge, lvmenge_type, out lpos.Hist.vertragslv.lvmenge, true);
					Xsd.Element<PzzvA2063>(A2063.pzzv, pzzv_type, out lpos.Hist.vertragslv.pzzv, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);
				}
				// The additional-offer part is entered when either preisbeantragt or zaaenderungen
				// comes next. The requested price is optional, but zaaenderungen is then required,
				// and its list is created even if it stays empty.
				if (Xsd.TestElement(A2063.preisbeantragt) || Xsd.TestElement(A2063.zaaenderungen))
				{
					Xsd.Element<EhPreisA2063>(A2063.preisbeantragt, betragmitpreisanteilen_type, out lpos.Hist.preisbeantragt, false);
					Xsd.Element_Begin(A2063.zaaenderungen, true);
					Xsd.ComplexType_Begin(false);
					lpos.Hist.zaaenderungen = new List<HistorieA2063.Aenderung>();
					while (Xsd.Element_Begin(A2063.zaaenderung, false))
					{
						HistorieA2063.Aenderung zaaenderung = new HistorieA2063.Aenderung();
						// Each change names its additional-offer number in an attribute, which is
						// read before the change's content.
						Xsd.Attrib<short>(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out zaaenderung.lvnummer, true);
						Xsd.ComplexType_Begin(false);
						// The content group is optional. Once any of lvmenge, normalposition or
						// status starts it, status becomes required, while lvmenge and
						// normalposition stay optional within it.
						if (Xsd.TestElement(A2063.lvmenge) || Xsd.TestElement(A2063.normalposition) || Xsd.TestElement(A2063.status))
						{
							MengeA2063 menge;
							if (Xsd.Element<MengeA2063>(A2063.lvmenge, lvmenge_type, out menge, false))
							{
								zaaenderung.lvmenge = menge;
							}
							if (Xsd.Element_Begin(A2063.normalposition, false))
							{
								zaaenderung.normalposition = true;
								Xsd.Element_End(A2063.unknown);
							}
							Xsd.Element<ZusatzangebotsInfoA2063.ZaiStatus>(A2063.status, zusatzangebotslvpos_status_type, out zaaenderung.status, true);
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.zaaenderung);
						lpos.Hist.zaaenderungen.Add(zaaenderung);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.zaaenderungen);
				}
				if (Xsd.Element_Begin(A2063.vaaenderungen, false))
				{
					Xsd.ComplexType_Begin(false);
					lpos.Hist.vaaenderungen = new List<HistorieA2063.Aenderung>();
					while (Xsd.Element_Begin(A2063.vaaenderung, false))
					{
						HistorieA2063.Aenderung vaaenderung = new HistorieA2063.Aenderung();
						// Same structure as the additional-offer changes, keyed by the
						// contract-adjustment number instead.
						Xsd.Attrib<short>(A2063.vertragsanpassungslvnummer, vertragsanpassungslvnummer_type, out vaaenderung.lvnummer, true);
						Xsd.ComplexType_Begin(false);
						if (Xsd.TestElement(A2063.lvmenge) || Xsd.TestElement(A2063.normalposition) || Xsd.TestElement(A2063.status))
						{
							MengeA2063 menge;
							if (Xsd.Element<MengeA2063>(A2063.lvmenge, lvmenge_type, out menge, false))
							{
								vaaenderung.lvmenge = menge;
							}
							if (Xsd.Element_Begin(A2063.normalposition, false))
							{
								vaaenderung.normalposition = true;
								Xsd.Element_End(A2063.unknown);
							}
							Xsd.Element<ZusatzangebotsInfoA2063.ZaiStatus>(A2063.status, zusatzangebotslvpos_status_type, out vaaenderung.status, true);
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.vaaenderung);
						lpos.Hist.vaaenderungen.Add(vaaenderung);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.vaaenderungen);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.historie);
			}
		}

		/// <summary>
		/// Reads the keyword, long text, version-dependent additional-offer data and characteristic
		/// values of a Vorbemerkung or position. Files from E20210301 on use the history form;
		/// older files read the optional zusatzangebotslvinfo element.
		/// </summary>
		protected void lv_wvb_pos_basisdaten_group(LvPositionA2063 lpos)
		{
			lpos.Stw = stichwort_group();
			GetLangtext(lpos);
			if (Schemaversion >= Schema.Version.E20210301)
			{
				lv_wvb_pos_basisdaten_group_Schema2021(lpos);
			}
			else
			{
				Xsd.Element<ZusatzangebotsInfoA2063>(A2063.zusatzangebotslvinfo, zusatzangebotslvpos_info_type, out lpos.Zai, false);
			}
			lpos.ListKw = kw_kennwerte_group();
		}

		/// <summary>
		/// Reads position data in schema order: unit, position kind, optional flags and marks, then
		/// the required service part and LV quantity. Optional calculated quantities follow, then
		/// either nichtangeboten or a price. Pa is null for a position that was not offered;
		/// otherwise it holds unit price, position price and an optional VAT code. From E20210301
		/// the guaranteed-sum group replaces the older G flag.
		/// </summary>
		protected void lv_pos_basisdaten_group(LvPositionA2063 lpos)
		{
			Xsd.Element<EinheitA2063>(A2063.einheit, einheit_type, out lpos.Eh, true);
			Xsd.Element<PzzvA2063>(A2063.pzzv, pzzv_type, out lpos.Pzzv, true);
			lpos.FlagWesentlich = false;
			Xsd.Element<bool>(A2063.wesentlicheposition, wesentlicheposition_type, out lpos.FlagWesentlich, false);
			lpos.FlagGarantierteAngebotsumme = false;
			if (Schemaversion >= Schema.Version.E20210301)
			{
				Xsd.Element<byte>(A2063.garantierteangebotssummegruppe, garantierteangebotssummegruppe_type, out lpos.GarantierteAngebotsummeGruppe, false);
			}
			else
			{
				Xsd.Element<bool>(A2063.garantierteangebotssumme, garantierteangebotssumme_type, out lpos.FlagGarantierteAngebotsumme, false);
			}
			Xsd.Element<TeilangebotsKennzeichenA2063>(A2063.teilangebotskennzeichen, teilangebotskennzeichen_type, out lpos.Teilangebotskennzeichen, false);
			Xsd.Element<LeistungsteilNummerA2063>(A2063.leistungsteil, leistungsteil_type, out lpos.Leistungsteil, true);
			Xsd.Element<TeilsummenKennzeichenA2063>(A2063.teilsummenkennzeichen, teilsummenkennzeichen_type, out lpos.Teilsummenkennzeichen, false);
			Xsd.Element<MengeA2063>(A2063.lvmenge, lvmenge_type, out lpos.LvMenge, true);
			lpos.Bm = berechnetemengen_group();
			switch (Xsd.Choice(true, A2063.nichtangeboten, A2063.preis))
			{
				case 1:
					lpos.Pa = null;
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					lpos.Pa = new PreisAngebotenA2063();
					Xsd.Element<EhPreisA2063>(A2063.preis, betragmitpreisanteilen_type, out lpos.Pa.Preis, true);
					Xsd.Element<GeldBetragA2063>(A2063.pospreis, betrag_type, out lpos.Pa.Pospreis, true);
					Xsd.Element<UstKennzeichenA2063>(A2063.ustkennzeichen, ustkennzeichen_type, out lpos.Pa.UstKennzeichen, false);
					break;
			}
		}

		/// <summary>
		/// Preliminary remark of an LV: optional text plus the common element data.
		/// </summary>
		protected void lv_svb_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<LargeStringA2063>(A2063.vorbemerkung, langtext_type, out lpos.Langtext, false);
			lv_element_basisdaten_group(lpos);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Main group heading: only the required ueberschrift, stored in Stw.Text.
		/// </summary>
		protected void lv_hg_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.ueberschrift, ueberschrift_type, out lpos.Stw.Text, true);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Returns the heading on its own, so ek_verwendetelbs_group can read an OG heading without
		/// a position object. The overload below stores it in a position.
		/// </summary>
		protected string lv_og_type()
		{
			Xsd.ComplexType_Begin(false);
			string og;
			Xsd.Element<string>(A2063.ueberschrift, ueberschrift_type, out og, true);
			Xsd.ComplexType_End();
			return og;
		}

		protected void lv_og_type(LvPositionA2063 lpos)
		{
			lpos.Stw.Text = lv_og_type();
		}

		protected void lv_lg_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			lv_lg_ulg_basisdaten_group(lpos);
			lv_element_basisdaten_group(lpos);
			Xsd.ComplexType_End();
		}

		protected void lv_ulg_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			lv_lg_ulg_basisdaten_group(lpos);
			lv_element_basisdaten_group(lpos);
			Xsd.ComplexType_End();
		}

		protected void lv_grundtext_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_type, out lpos.Langtext, false);
			Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out lpos.Herkunft, false);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Frame of an LV Vorbemerkung or position. The position part is read only when einheit
		/// follows, so the presence of a unit is what separates the two.
		/// </summary>
		protected void lv_wvb_pos_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			lv_wvb_pos_basisdaten_group(lpos);
			lv_element_basisdaten_group(lpos);
			if (Xsd.TestElement(A2063.einheit))
			{
				lv_pos_basisdaten_group(lpos);
			}
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Simple LV element. After keyword and long text, each Lücke of the position gets a number
		/// derived from its type through a new LueckenInitializer. An optional unit introduces the
		/// price part: a PreisAngebotenA2063 is created and filled with price, optional VAT code,
		/// required service part and optional subtotal mark. Without a unit, Pa is not touched.
		/// </summary>
		protected void lv_element_simple_type(LvPositionA2063 lpos)
		{
			Xsd.ComplexType_Begin(false);
			lpos.Stw = stichwort_group();
			GetLangtext(lpos);
			if (lpos.ListLuecken != null)
			{
				DataTypes.Pos.Text.Luecke.LueckenType.LueckenInitializer li = new DataTypes.Pos.Text.Luecke.LueckenType.LueckenInitializer();
				foreach (var luecke in lpos.ListLuecken)
				{
					luecke.Number = li.TypeToNum(luecke.Typ);
				}
			}
			if (Xsd.Element_Begin(A2063.einheit, false))
			{
				lpos.Eh = einheit_type();
				Xsd.Element_End(A2063.unknown);
				lpos.Pa = new PreisAngebotenA2063();

				Xsd.Element<EhPreisA2063>(A2063.preis, betragmitpreisanteilen_type, out lpos.Pa.Preis, true);
				Xsd.Element<UstKennzeichenA2063>(A2063.ustkennzeichen, ustkennzeichen_type, out lpos.Pa.UstKennzeichen, false);
				Xsd.Element<LeistungsteilNummerA2063>(A2063.leistungsteil, leistungsteil_type, out lpos.Leistungsteil, true);
				Xsd.Element<TeilsummenKennzeichenA2063>(A2063.teilsummenkennzeichen, teilsummenkennzeichen_type, out lpos.Teilsummenkennzeichen, false);
			}
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Header of an OG. The price procedure and LB key data are required and supplementary LB
		/// key data is optional. The svb remark is read through Group, which receives the object
		/// rather than an out parameter, so a position of TypLb is created for it first.
		/// </summary>
		protected void lv_ogheader_group(out LbKenndaten lb, out LbKenndaten elb, out LvPositionA2063 svb, out PreisErstellungsVerfahrenA2063 pv)
		{
			svb = new LvPositionA2063(PositionsTypA2063.TypLb);
			Xsd.Element<PreisErstellungsVerfahrenA2063>(A2063.preiserstellungsverfahren, preiserstellungsverfahren_type, out pv, true);
			Xsd.Element<LbKenndaten>(A2063.lb, lb_kenndaten_type, out lb, true);
			Xsd.Element<LbKenndaten>(A2063.erglb, lb_kenndaten_type, out elb, false);
			Xsd.Group<LvPositionA2063>(A2063.svb, lv_svb_type, svb, true);
		}
		#endregion

		#region KostenWert

		protected string kw_sachgebietkennung_type()
		{
			return lb_kennung_type(); // ist immer die LbKennung desselben SG-Datenbestandes
		}

		/// <summary>
		/// Parameter identifiers follow the rules of ontext_Lueckenkennung_type;
		/// pl_parameterkennung_type uses the same reader.
		/// </summary>
		protected string kw_parameterkennung_type()
		{
			return ontext_Lueckenkennung_type();
		}

		protected string kw_bezeichnung_type() { return text60_type(); }

		protected LargeStringA2063 kw_kommentar_type() { return formatmemo_type(); }

		protected string kw_textwert_einzeilig_type() { return text60_type(); }

		protected LargeStringA2063 kw_textwert_mehrzeilig_type() { return memo_type(); }

		protected decimal kw_zahlenwert_type()
		{
			return Xsd.Decimal(15, 5);
		}

		/// <summary>
		/// Accepts exactly "Ja" or "Nein". Other text, such as "ja", is reported as Fatal and
		/// returns false.
		/// </summary>
		protected bool kw_janeinwert_type()
		{
			bool value = false;
			string s = Xsd.String();

			if (s == "Nein")
				value = false;
			else if (s == "Ja")
				value = true;
			else
			{
				Xsd.SendError("kw_janeinwert_type (intern)",
					Error.MsgTypeId.Fatal,
					"Unerwarteter Text {0}! Ja/Nein erwartet!", s);
			}

			return value;
		}

		protected DatumA2063 kw_datum_type() { return datum_type(); }

		// einheit_type enthält eine Aufzählungsliste der erlaubten
		// Wert im Gegensatz zu EinheitA2063 sind hier auch einheiten ohne Maßeinheit
		// also auch z.B. "%" und "°" zugelässig
		protected string kw_einheit_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 20);
			return value;
		}

		protected string kw_anmerkung_type()
		{
			return text60_type();
		}

		protected Pl_Ueberschrift kw_ueberschrift_type()
		{
			Pl_Ueberschrift uh = new Pl_Ueberschrift();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, kw_bezeichnung_type, out uh.bezeichnung, true);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, kw_kommentar_type, out uh.kommentar, false);
			Xsd.ComplexType_End();
			return uh;
		}

		/// <summary>
		/// Reads one parameter of an older parameter list. Identifier, label and comment are held
		/// in locals because the concrete parameter class is known only after the type choice; they
		/// are copied onto it at the end. The choice yields a single-line, multi-line, selection,
		/// yes/no or number parameter; a selection becomes a single-line parameter with its
		/// entries. If no listed alternative is chosen, null is returned and the locals are
		/// dropped.
		/// </summary>
		protected Pl_Parameter kw_parameter_type()
		{
			Xsd.ComplexType_Begin(false);
			string parameter_kennung;
			Xsd.Element<string>(A2063.parameterkennung, kw_parameterkennung_type, out parameter_kennung, true);
			string bezeichnung;
			Xsd.Element<string>(A2063.bezeichnung, kw_bezeichnung_type, out bezeichnung, false);
			LargeStringA2063 kommentar;
			Xsd.Element<LargeStringA2063>(A2063.kommentar, kw_kommentar_type, out kommentar, false);

			Pl_Parameter parameter = null;
			switch (Xsd.Choice(true, A2063.text_einzeilig, A2063.text_mehrzeilig, A2063.auswahl, A2063.janein, A2063.zahl))
			{
				case 1:
					parameter = new Pl_Parameter_Einzeilig();
					Xsd.Element_Begin(A2063.text_einzeilig, true);
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					parameter = new Pl_Parameter_Mehrzeilig();
					Xsd.Element_Begin(A2063.text_mehrzeilig, true);
					Xsd.Element_End(A2063.unknown);
					break;
				case 3:
					Pl_Parameter_Einzeilig parameterA = new Pl_Parameter_Einzeilig();
					parameter = parameterA;
					Xsd.ComplexType_Begin(false);
					Xsd.Element_Begin(A2063.auswahlliste, true);
					Xsd.ComplexType_Begin(false);
					string eintrag;
					// Entries are collected while another eintrag follows. The list is created on
					// the first one, so a selection without entries leaves auswahl null.
					while (Xsd.Element<string>(A2063.eintrag, kw_textwert_einzeilig_type, out eintrag, false))
					{
						Pl_Parameter_Einzeilig.Auswahl auswahl = new Pl_Parameter_Einzeilig.Auswahl { eintrag = eintrag };
						parameterA.auswahl = parameterA.auswahl ?? new List<Pl_Parameter_Einzeilig.Auswahl>();
						parameterA.auswahl.Add(auswahl);
					}
					Xsd.ComplexType_End();
					Xsd.ComplexType_End();
					break;
				case 4:
					parameter = new Pl_Parameter_JaNein();
					Xsd.Element_Begin(A2063.janein, true);
					Xsd.Element_End(A2063.unknown);
					break;
				case 5:
					Pl_Parameter_Zahl parameterB = new Pl_Parameter_Zahl();
					parameter = parameterB;
					Xsd.ComplexType_Begin(false);
					// For number parameters the decimal places must lie between 0 and 5;
					// violations are reported with Error severity.
					Xsd.Element<string>(A2063.einheit, kw_einheit_type, out parameterB.einheit, false);
					Xsd.Element<int>(A2063.nachkomma, Xsd.Integer, out parameterB.nachkomma, true);
					if ((parameterB.nachkomma < 0) || (parameterB.nachkomma > 5))
					{
						Xsd.SendError("kw_parameter_type (intern)",
							Error.MsgTypeId.Error,
							"Ungültige Nachkomma-Angabe {0}!", parameterB.nachkomma);
					}
					// Both bounds use the full 96-bit decimal magnitude, so a missing bound is
					// stored as decimal.MaxValue or decimal.MinValue instead of zero.
					if (!Xsd.Element<decimal>(A2063.minwert, kw_zahlenwert_type, out parameterB.Minwert, false))
					{
						parameterB.Minwert = new decimal(-1, -1, -1, false, 0);
					}
					if (!Xsd.Element<decimal>(A2063.maxwert, kw_zahlenwert_type, out parameterB.Maxwert, false))
					{
						parameterB.Maxwert = new decimal(-1, -1, -1, true, 0);
					}
					Xsd.Element<LargeStringA2063>(A2063.rechenansatz, mebe_rechenansatz_type, out parameterB.Rechenansatz, false);
					parameterB.summebilden = false;
					if (Xsd.Element_Begin(A2063.summebilden, false))
					{
						parameterB.summebilden = true;
						Xsd.Element_End(A2063.unknown);
					}

					Xsd.ComplexType_End();
					break;
			}

			Xsd.ComplexType_End();

			if (parameter != null)
			{
				parameter.parameterkennung = parameter_kennung;
				parameter.bezeichnung = bezeichnung;
				parameter.kommentar = kommentar;
			}

			return parameter;
		}

		/// <summary>
		/// Reads the headings and parameters of one subject area, in document order, into a single
		/// Parameterset whose entries list mixes Pl_Ueberschrift and Pl_Parameter objects.
		/// Choice(false) returns 0 at the first other element, which ends the loop. The result is a
		/// one-set list, or null when no entry was read.
		/// </summary>
		protected List<Pl_Parameterliste.Parameterset> kw_parameterliste_sachgebiet_type()
		{
			Xsd.ComplexType_Begin(false);
			int index;
			Pl_Parameterliste.Parameterset set = new Pl_Parameterliste.Parameterset();
			while ((index = Xsd.Choice(false, A2063.ueberschrift, A2063.parameter)) > 0)
			{
				switch (index)
				{
					case 1:
						Pl_Ueberschrift ueberschrift;
						Xsd.Element<Pl_Ueberschrift>(A2063.ueberschrift, kw_ueberschrift_type, out ueberschrift, true);
						(set.eintraege = set.eintraege ?? new ArrayList()).Add(ueberschrift);
						break;
					case 2:
						Pl_Parameter param;
						Xsd.Element<Pl_Parameter>(A2063.parameter, kw_parameter_type, out param, true);
						(set.eintraege = set.eintraege ?? new ArrayList()).Add(param);
						break;
				}
			}
			Xsd.ComplexType_End();

			List<Pl_Parameterliste.Parameterset> kwSet = null;
			if (set.eintraege != null) kwSet = new List<Pl_Parameterliste.Parameterset> { set };
			return kwSet;
		}

		/// <summary>
		/// Reads the optional parameterliste block of older files. The result is null when the
		/// block is absent and an empty list when it has no sachgebiet. Each subject area carries
		/// its identifier as an attribute and holds a label, an optional comment and its nested
		/// parameter list.
		/// </summary>
		protected List<Pl_Parameterliste> kw_parameterliste_group()
		{
			List<Pl_Parameterliste> parameterlisten = null;

			if (Xsd.Element_Begin(A2063.parameterliste, false))
			{
				parameterlisten = new List<Pl_Parameterliste>();
				Xsd.ComplexType_Begin(false);

				while (Xsd.Element_Begin(A2063.sachgebiet, false))
				{
					Pl_Parameterliste parameterliste = new Pl_Parameterliste { kenndaten = new Pl_Parameterliste.Kenndaten() };

					Xsd.Attrib<string>(A2063.sachgebietkennung, kw_sachgebietkennung_type, out parameterliste.kenndaten.kennung, true);

					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.bezeichnung, kw_bezeichnung_type, out parameterliste.kenndaten.bezeichnung, true);
					Xsd.Element<LargeStringA2063>(A2063.kommentar, kw_kommentar_type, out parameterliste.kenndaten.beschreibung, false);
					Xsd.Element<List<Pl_Parameterliste.Parameterset>>(A2063.parameterliste, kw_parameterliste_sachgebiet_type, out parameterliste.parametersets, true);
					Xsd.Element_End(A2063.unknown);
					Xsd.ComplexType_End();

					Xsd.Element_End(A2063.unknown);
					parameterlisten.Add(parameterliste);
				}

				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return parameterlisten;
		}

		/// <summary>
		/// Each paramwert reader wraps one value reader in the matching Pl_Parameterwert subclass,
		/// so kw_kennwerte_group can pass it to Xsd.Element as a delegate.
		/// </summary>
		private Pl_Parameterwert paramwert_einzeilig()
		{
			return new Pl_Parameterwert_Einzeilig {
				wert = kw_textwert_einzeilig_type()
			};
		}

		private Pl_Parameterwert paramwert_mehrzeilig()
		{
			return new Pl_Parameterwert_Mehrzeilig {
				wert = kw_textwert_mehrzeilig_type()
			};
		}

		private Pl_Parameterwert paramwert_zahl()
		{
			return new Pl_Parameterwert_Zahl {
				wert = kw_zahlenwert_type()
			};
		}

		private Pl_Parameterwert paramwert_janein()
		{
			return new Pl_Parameterwert_JaNein {
				wert = kw_janeinwert_type()
			};
		}

		private Pl_Parameterwert paramwert_datum()
		{
			return new Pl_Parameterwert_Datum {
				wert = kw_datum_type()
			};
		}

		/// <summary>
		/// Reads the optional characteristic values. Exactly E20150715 names the list by a
		/// sachgebietkennung attribute and every other version by parameterlistenkennung; both end
		/// up in parameterlistenkennung. Selection values throw InvalidDataException from E20210301
		/// on, and date values throw before it. Values are collected lazily, so the result is null
		/// when the block is absent or holds no values.
		/// </summary>
		protected List<Pl_Parameterwert> kw_kennwerte_group()
		{
			List<Pl_Parameterwert> pwList = null;

			if (Xsd.Element_Begin(A2063.kennwerte, false))
			{
				Xsd.ComplexType_Begin(false);

				while (Xsd.Element_Begin(A2063.kennwert, false))
				{
					string pl_kennung;
					if (Schemaversion == Schema.Version.E20150715)
					{
						Xsd.Attrib<string>(A2063.sachgebietkennung, kw_sachgebietkennung_type, out pl_kennung, true);
					}
					else
					{
						Xsd.Attrib<string>(A2063.parameterlistenkennung, pl_parameterlistenkennung_type, out pl_kennung, true);
					}
					string parameter_kennung;
					Xsd.Attrib<string>(A2063.parameterkennung, kw_parameterkennung_type, out parameter_kennung, true);

					Xsd.ComplexType_Begin(false);
					Pl_Parameterwert param = null;
					switch (Xsd.Choice(true, A2063.textwert_einzeilig, A2063.textwert_mehrzeilig, A2063.auswahlwert, A2063.janeinwert, A2063.zahlenwert, A2063.datumwert))
					{
						case 1:
							Xsd.Element<Pl_Parameterwert>(A2063.textwert_einzeilig, paramwert_einzeilig, out param, true);
							break;
						case 2:
							Xsd.Element<Pl_Parameterwert>(A2063.textwert_mehrzeilig, paramwert_mehrzeilig, out param, true);
							break;
						case 3:
							if (Schemaversion >= Schema.Version.E20210301)
							{
								throw new InvalidDataException("Parametertyp Auswahl existiert nicht in Schema " + Schemaversion.FullDisplay);
							}
							// Before E20210301, selection values are read as single-line text.
							Xsd.Element<Pl_Parameterwert>(A2063.auswahlwert, paramwert_einzeilig, out param, true);
							break;
						case 4:
							Xsd.Element<Pl_Parameterwert>(A2063.janeinwert, paramwert_janein, out param, true);
							break;
						case 5:
							Xsd.Element<Pl_Parameterwert>(A2063.zahlenwert, paramwert_zahl, out param, true);
							break;
						case 6:
							if (Schemaversion >= Schema.Version.E20210301)
							{
								Xsd.Element<Pl_Parameterwert>(A2063.datumwert, paramwert_datum, out param, true);
							}
							else
							{
								throw new InvalidDataException("Parametertyp Datum existiert nicht in Schema " + Schemaversion.FullDisplay);
							}
							break;
					}
					string anmerkung;
					Xsd.Element<string>(A2063.anmerkung, kw_anmerkung_type, out anmerkung, false);
					Xsd.ComplexType_End();

					Xsd.Element_End(A2063.unknown);

					if (param != null)
					{
						param.parameterlistenkennung = pl_kennung;
						param.parameterkennung = parameter_kennung;
						param.anmerkung = anmerkung;
						pwList = pwList ?? new List<Pl_Parameterwert>();
						pwList.Add(param);
					}
				}

				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return pwList;
		}

		/// <summary>
		/// Bezeichnung Index, Warenkorb oder Leistungsunterbereich
		/// </summary>
		protected string ix_bezeichnung_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 80);
			return value;
		}

		/// <summary>
		/// Eindeutige Bezeichnung, Index
		/// </summary>
		/// <returns></returns>
		protected string ix_katalogkennung_type()
		{
			string value;
			int xsdmax;
			// From E20210301 the key may be up to 20 characters and allows '_' but not '-'. Older
			// files allow '-' but only 10 characters. ix_kategoriekennung_type applies the same
			// rule.
			if (Schemaversion >= Schema.Version.E20210301)
			{
				xsdmax = 20;
				value = keystringunderscorepunkt_type();
			}
			else
			{
				xsdmax = 10;
				value = keystringpunktbindestrich_type();
			}
			Xsd.StringMinMax(value, 1, xsdmax);
			return value;
		}

		/// <summary>
		/// Eindeutige Bezeichnung im Index, Leistungsteil
		/// </summary>
		protected string ix_kategoriekennung_type()
		{
			string value;
			int xsdmax;
			if (Schemaversion >= Schema.Version.E20210301)
			{
				xsdmax = 20;
				value = keystringunderscorepunkt_type();
			}
			else
			{
				xsdmax = 10;
				value = keystringpunktbindestrich_type();
			}
			Xsd.StringMinMax(value, 1, xsdmax);
			return value;
		}

		protected LargeString ix_beschreibung_type() //no error with text_type()
		{
			return formatmemo_type();
		}

		/// <summary>
		/// Maps the four period names by exact text. Any other text is reported as Fatal and
		/// returns Frei.
		/// </summary>
		protected IndexWarenkorbZuordnungA2063.PeriodenIntervall ix_periodenintervall_type()
		{
			string value = Xsd.String();
			switch (value)
			{
				case "Monat":
					return IndexWarenkorbZuordnungA2063.PeriodenIntervall.Monat;
				case "Quartal":
					return IndexWarenkorbZuordnungA2063.PeriodenIntervall.Quartal;
				case "Jahr":
					return IndexWarenkorbZuordnungA2063.PeriodenIntervall.Jahr;
				case "Frei":
					return IndexWarenkorbZuordnungA2063.PeriodenIntervall.Frei;
				default:
					Xsd.SendError("ix_periodenintervall_type (intern)",
						Error.MsgTypeId.Fatal,
						"Ungültiges Periodenintervall {0}!", value);
					break;
			}
			return IndexWarenkorbZuordnungA2063.PeriodenIntervall.Frei;
		}

		/// <summary>
		/// Catalogue key data: a required label, publisher and catalogue key, plus an optional
		/// download URL read as anyURI.
		/// </summary>
		protected IndexWarenkorbZuordnungA2063.KatalogKenndaten ix_katalogkenndaten_type()
		{
			IndexWarenkorbZuordnungA2063.KatalogKenndaten kenndaten = new IndexWarenkorbZuordnungA2063.KatalogKenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, ix_bezeichnung_type, out kenndaten.Bezeichnung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out kenndaten.Herausgeber, true);
			Xsd.Element<string>(A2063.katalogkennung, ix_katalogkennung_type, out kenndaten.Katalogkennung, true);
			if (Xsd.Element_Begin(A2063.downloadurl, false))
			{
				kenndaten.DownloadUrl = Xsd.AnyUri();
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.ComplexType_End();
			return kenndaten;
		}

		#endregion KostenWert

		#region MNGBER
		/// <summary>
		/// Comment line of a quantity calculation, 0 to 60 characters long, so an empty comment
		/// passes.
		/// </summary>
		protected string mebe_kommentar_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 0, 60);
			return value;
		}

		private LargeStringA2063 mebe_rechenansatz_type() //no error whith text-type
		{
			return memo_type();
		}

		private LargeStringA2063 mebe_bedingung_type() //no error whith text-type
		{
			return memo_type();
		}

		/// <summary>
		/// Reads one result line of a quantity calculation: either a free calculation text wrapped
		/// in FormelFrei or a structured formula. Then come the required result and an optional
		/// variable name. Referenzid and AvaElementInstanz are reset first, so only the link of the
		/// current schema is filled. Exactly E20150715 reads a referenzid, E20210301 and later read
		/// an element instance link, and every other version keeps both reset.
		/// </summary>
		protected Mb.MbA2063FormelErgebnis mebe_formelergebnis_type()
		{
			Mb.MbA2063FormelErgebnis mbFormel = new Mb.MbA2063FormelErgebnis();
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.rechenansatz, A2063.formel))
			{
				case 1:
					mbFormel.Formula = new Mb.FormelFrei(mebe_rechenansatz_type());
					Xsd.Element_End(A2063.unknown);
					break;
				case 2:
					mbFormel.Formula = formel_type();
					Xsd.Element_End(A2063.unknown);
					break;
			}

			Xsd.Element<Mb.BMengeA2063>(A2063.ergebnis, berechnetemenge_type, out mbFormel.Result, true);
			Xsd.Element<string>(A2063.variable, variablenbezeichner_type, out mbFormel.Variable, false);
			mbFormel.Referenzid = Guid.Empty;
			mbFormel.AvaElementInstanz = null;
			if (Schemaversion == Schema.Version.E20150715)
			{
				Xsd.Element<Guid>(A2063.referenzid, uuid_type, out mbFormel.Referenzid, false);
			}
			else if (Schemaversion >= Schema.Version.E20210301)
			{
				mbFormel.AvaElementInstanz = ek_elementinstanzlink_group();
			}
			Xsd.ComplexType_End();
			return mbFormel;
		}

		protected Mb.MbA2063TeilErgebnis mebe_teilergebnis_type()
		{
			Mb.MbA2063TeilErgebnis mbTeil = new Mb.MbA2063TeilErgebnis();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.kommentar, mebe_kommentar_type, out mbTeil.Comment, true);
			Xsd.Element<Mb.BMengeA2063>(A2063.ergebnis, berechnetemenge_type, out mbTeil.Result, true);
			Xsd.Element<string>(A2063.variable, variablenbezeichner_type, out mbTeil.Variable, false);
			Xsd.ComplexType_End();
			return mbTeil;
		}

		/// <summary>
		/// Maps "Gefordert" and "Korrigiert"; any other text returns Leer without a report.
		/// </summary>
		private Mb.MbA2063.KorrekturKennzeichen mebe_korrekturkennzeichen_type()
		{
			Mb.MbA2063.KorrekturKennzeichen zf = Mb.MbA2063.KorrekturKennzeichen.Leer;
			string z = Xsd.String();
			zf = z switch
			{
				"Gefordert" => Mb.MbA2063.KorrekturKennzeichen.Gefordert,
				"Korrigiert" => Mb.MbA2063.KorrekturKennzeichen.Korrigiert,
				_ => zf
			};
			return zf;
		}

		/// <summary>
		/// Reads a quantity determination as a list of comment, result, partial-result and
		/// auxiliary-result lines, in document order, until IsNullElement reports the end. The
		/// do-while reads at least one line. Results and auxiliary results share
		/// mebe_formelergebnis_type and differ only in the Type set afterwards.
		/// </summary>
		protected Mb.MbA2063 mebe_mengenberechnung_type()
		{
			Mb.MbA2063 mb = new Mb.MbA2063();
			Xsd.ComplexType_Begin(false);
			do
			{
				Mb.MbA2063Item m = null;

				switch (Xsd.Choice(true, A2063.k, A2063.a, A2063.t, A2063.h))
				{
					case 1:
						Mb.MbA2063Kommentar mbK = new Mb.MbA2063Kommentar();
						Xsd.Element<string>(A2063.k, mebe_kommentar_type, out mbK.Comment, true);
						mb.Berechnung.Add(mbK);
						m = mbK;
						break;
					case 2:
						Mb.MbA2063FormelErgebnis mbA;
						Xsd.Element<Mb.MbA2063FormelErgebnis>(A2063.a, mebe_formelergebnis_type, out mbA, true);
						mbA.Type = Mb.MbItemType.Ergebnis;
						mb.Berechnung.Add(mbA);
						m = mbA;
						break;
					case 3:
						Mb.MbA2063TeilErgebnis mbT;
						Xsd.Element<Mb.MbA2063TeilErgebnis>(A2063.t, mebe_teilergebnis_type, out mbT, true);
						mb.Berechnung.Add(mbT);
						m = mbT;
						break;
					case 4:
						Mb.MbA2063FormelErgebnis mbH;
						Xsd.Element<Mb.MbA2063FormelErgebnis>(A2063.h, mebe_formelergebnis_type, out mbH, true);
						mbH.Type = Mb.MbItemType.Hilfsergebnis;
						mb.Berechnung.Add(mbH);
						m = mbH;
						break;
				}

				// Only schema E20150715 has the korrektur mark. Gefordert removes the line just
				// added, so a result line followed by korrektur Gefordert leaves Berechnung as it
				// was before that line. Korrigiert keeps the line and sets Corrected2015.
				if ((Schemaversion == Schema.Version.E20150715) && (m != null))
				{
					// Version 2015 unterstützt "gefordert" und "korrigiert"
					Mb.MbA2063.KorrekturKennzeichen kk;
					Xsd.Element<Mb.MbA2063.KorrekturKennzeichen>(A2063.korrektur, mebe_korrekturkennzeichen_type, out kk, false);
					if (kk == Mb.MbA2063.KorrekturKennzeichen.Gefordert)
					{
						mb.Berechnung.Remove(m);
					}
					else if (kk == Mb.MbA2063.KorrekturKennzeichen.Korrigiert)
					{
						m.Corrected2015 = true;
					}
				}
			} while (!Xsd.IsNullElement());
			Xsd.ComplexType_End();
			return mb;
		}

		/// <summary>
		/// Auxiliary calculation: works like mebe_mengenberechnung_type but allows only comment and
		/// auxiliary-result lines, and its while loop can run zero times.
		/// </summary>
		protected Mb.MbA2063Hilfsberechnung mebe_hilfsberechnungen_type()
		{
			Mb.MbA2063Hilfsberechnung mb = new Mb.MbA2063Hilfsberechnung();
			Xsd.ComplexType_Begin(false);
			while (!Xsd.IsNullElement())// no do-while because == 0 should never appear
			{
				Mb.MbA2063Item m = null;

				switch (Xsd.Choice(true, A2063.k, A2063.h))
				{
					case 1:
						Mb.MbA2063Kommentar mbK = new Mb.MbA2063Kommentar();
						Xsd.Element<string>(A2063.k, mebe_kommentar_type, out mbK.Comment, true);
						mb.Berechnung.Add(mbK);
						m = mbK;
						break;
					case 2:
						Mb.MbA2063FormelErgebnis mbH;
						Xsd.Element<Mb.MbA2063FormelErgebnis>(A2063.h, mebe_formelergebnis_type, out mbH, true);
						mbH.Type = Mb.MbItemType.Hilfsergebnis;
						mb.Berechnung.Add(mbH);
						m = mbH;
						break;
				}

				if ((Schemaversion == Schema.Version.E20150715) && (m != null))
				{
					// Version 2015 unterstützt "gefordert" und "korrigiert"
					Mb.MbA2063.KorrekturKennzeichen kk;
					Xsd.Element<Mb.MbA2063.KorrekturKennzeichen>(A2063.korrektur, mebe_korrekturkennzeichen_type, out kk, false);
					if (kk == Mb.MbA2063.KorrekturKennzeichen.Gefordert)
					{
						mb.Berechnung.Remove(m);
					}
					else if (kk == Mb.MbA2063.KorrekturKennzeichen.Korrigiert)
					{
						m.Corrected2015 = true;
					}
				}
			}
			Xsd.ComplexType_End();
			return mb;
		}
		#endregion MNGBER

		/// <summary>
		/// Reads the optional parameterlisten block. The required flag is true while the list is
		/// still null, so the first parameterliste is mandatory and further ones are optional. The
		/// loop ends when Element reports no further entry.
		/// </summary>
		protected List<Pl_Parameterliste> pl_parameterlisten_group()
		{
			List<Pl_Parameterliste> parameterlisten = null;

			if (Xsd.Element_Begin(A2063.parameterlisten, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element<Pl_Parameterliste>(A2063.parameterliste, pl_parameterliste_type, out Pl_Parameterliste parameterliste, (parameterlisten == null)))
				{
					if (parameterlisten == null)
					{
						parameterlisten = new List<Pl_Parameterliste>();
					}
					parameterlisten.Add(parameterliste);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.parameterlisten);
			}

			return parameterlisten;
		}

		/// <summary>
		/// Reads one parameter list: key data, an optional pictogram table, then one or more
		/// parameter sets. The required flag of Element_Begin stays true until the first set is
		/// stored. Each set has a label, an optional comment, optional function and
		/// building-product assignments, and a required eintraege block of headings and parameters
		/// in document order.
		/// </summary>
		protected Pl_Parameterliste pl_parameterliste_type()
		{
			Pl_Parameterliste parameterliste = new Pl_Parameterliste();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<Pl_Parameterliste.Kenndaten>(A2063.kenndaten, pl_parameterlistenkenndaten_type, out parameterliste.kenndaten, true);
			parameterliste.piktogramme = piktogrammtabelle_group();
			while (Xsd.Element_Begin(A2063.parameterset, parameterliste.parametersets == null))
			{
				Pl_Parameterliste.Parameterset set = new Pl_Parameterliste.Parameterset();
				Xsd.ComplexType_Begin(false);
				Xsd.Element<string>(A2063.bezeichnung, pl_bezeichnung_type, out set.bezeichnung, true);
				Xsd.Element<LargeStringA2063>(A2063.kommentar, pl_kommentar_type, out set.kommentar, false);
				if (Xsd.Element_Begin(A2063.zuordnungen, false))
				{
					Xsd.ComplexType_Begin(false);
					if (Xsd.Element_Begin(A2063.funktionen, false))
					{
						Xsd.ComplexType_Begin(false);
						// The list is created as soon as funktionen is present, so an empty
						// funktionen element gives an empty list rather than null; bauprodukte
						// behaves the same way.
						set.Funktion = new List<EK_ZuordnungUeberschrift>();
						while (Xsd.Element<EK_ZuordnungUeberschrift>(A2063.funktion, ek_zuordnung_ueberschrift_type, out EK_ZuordnungUeberschrift zo, false))
						{
							set.Funktion.Add(zo);
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.funktionen);
					}
					if (Xsd.Element_Begin(A2063.bauprodukte, false))
					{
						Xsd.ComplexType_Begin(false);
						set.Bauprodukt = new List<EK_ZuordnungUeberschrift>();
						while (Xsd.Element<EK_ZuordnungUeberschrift>(A2063.bauprodukt, ek_zuordnung_ueberschrift_type, out EK_ZuordnungUeberschrift zo, false))
						{
							set.Bauprodukt.Add(zo);
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.bauprodukte);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.zuordnungen);
				}
				Xsd.Element_Begin(A2063.eintraege, true);
				Xsd.ComplexType_Begin(false);
				set.eintraege = new ArrayList();
				int index;
				// Choice(false) returns 0 at the first element that is neither a heading nor a
				// parameter, which ends the entries.
				while ((index = Xsd.Choice(false, A2063.ueberschrift, A2063.parameter)) > 0)
				{
					switch (index)
					{
						case 1:
							Xsd.Element<Pl_Ueberschrift>(A2063.ueberschrift, pl_ueberschrift_type, out Pl_Ueberschrift ueberschrift, true);
							set.eintraege.Add(ueberschrift);
							break;
						case 2:
							Xsd.Element<Pl_Parameter>(A2063.parameter, pl_parameter_type, out Pl_Parameter param, true);
							set.eintraege.Add(param);
							break;
					}
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.eintraege);
				Xsd.ComplexType_End();

				Xsd.Element_End(A2063.parameterset);
				parameterliste.parametersets = parameterliste.parametersets ?? new List<Pl_Parameterliste.Parameterset>();
				parameterliste.parametersets.Add(set);
			}
			Xsd.ComplexType_End();
			return parameterliste;
		}

		/// <summary>
		/// Parameter-list key data. Version number and status go through the aek readers, which
		/// apply the LB rules. The optional zuordnungen names the function and building-product
		/// catalogues.
		/// </summary>
		protected Pl_Parameterliste.Kenndaten pl_parameterlistenkenndaten_type()
		{
			Pl_Parameterliste.Kenndaten kenndaten = new Pl_Parameterliste.Kenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, text60_type, out kenndaten.bezeichnung, true);
			Xsd.Element<string>(A2063.kennung, pl_parameterlistenkennung_type, out kenndaten.kennung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out kenndaten.herausgeber, false);
			Xsd.Element<int>(A2063.versionsnummer, aek_versionsnummer_type, out kenndaten.versionsnummer, true);
			Xsd.Element<DatumA2063>(A2063.versionsdatum, datum_type, out kenndaten.versionsdatum, true);
			Xsd.Element<LbKenndaten.LbStatus>(A2063.status, aek_freigabestatus_type, out kenndaten.status, true);
			Xsd.Element<LargeStringA2063>(A2063.beschreibung, formatmemo_type, out kenndaten.beschreibung, false);
			Xsd.Element<GrafikElementA2063>(A2063.grafik, bildmitformat_type, out kenndaten.grafik, false);
			Xsd.Element<string>(A2063.downloadurl, text_type, out kenndaten.downloadurl, false);
			if (Xsd.Element_Begin(A2063.zuordnungen, false))
			{
				Xsd.ComplexType_Begin(false);
				Xsd.Element<EK_GiederungsSystemKennung>(A2063.kennungfunktionenkatalog, ek_gliederungssystemkennung_type, out kenndaten.KennungFunktionenKatalog, false);
				Xsd.Element<EK_GiederungsSystemKennung>(A2063.kennungbauproduktekatalog, ek_gliederungssystemkennung_type, out kenndaten.KennungBauprodukteKatalog, false);
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.ComplexType_End();
			return kenndaten;
		}

		protected string pl_bezeichnung_type()
		{
			return text60_type();
		}

		protected LargeStringA2063 pl_kommentar_type()
		{
			return formatmemo_type();
		}

		protected Pl_Ueberschrift pl_ueberschrift_type()
		{
			Pl_Ueberschrift uh = new Pl_Ueberschrift();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, pl_bezeichnung_type, out uh.bezeichnung, true);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, pl_kommentar_type, out uh.kommentar, false);
			Xsd.ComplexType_End();
			return uh;
		}

		/// <summary>
		/// Reads a parameter of a newer parameter list. Identifier, label, comment, pictogram link
		/// and IFC references are read into locals first. The required typ element then decides the
		/// concrete class, and the locals are copied onto it. With no listed type the elements are
		/// still closed and null is returned.
		/// </summary>
		protected Pl_Parameter pl_parameter_type()
		{
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.parameterkennung, pl_parameterkennung_type, out string parameter_kennung, true);
			Xsd.Element<string>(A2063.bezeichnung, pl_bezeichnung_type, out string bezeichnung, true);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, pl_kommentar_type, out LargeStringA2063 kommentar, false);
			var mId = piktogramm_group();
			List<Pl_Parameterliste.IfcPropertyReferenz> ifcRefs = null;
			// IFC references are collected lazily, so an ifcreferenzen element without entries
			// leaves the list null.
			if (Xsd.Element_Begin(A2063.ifcreferenzen, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.ifcreferenz, false))
				{
					Xsd.ComplexType_Begin(false);
					Pl_Parameterliste.IfcPropertyReferenz ifcRef = ifc_psetqto_group();
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.ifcreferenz);
					ifcRefs = ifcRefs ?? new List<Pl_Parameterliste.IfcPropertyReferenz>();
					ifcRefs.Add(ifcRef);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.ifcreferenzen);
			}
			Pl_Parameter param;
			Xsd.Element_Begin(A2063.typ, true);
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.text_einzeilig, A2063.text_mehrzeilig, A2063.janein, A2063.zahl, A2063.datum))
			{
				case 1:
					param = pl_parameter_einzeilig();
					break;
				case 2:
					param = pl_parameter_mehrzeilig();
					break;
				case 3:
					param = pl_parameter_janein();
					break;
				case 4:
					param = pl_parameter_zahl();
					break;
				case 5:
					param = pl_parameter_datum();
					break;
				default:
					param = null;
					break;
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.typ);
			Xsd.ComplexType_End();
			if (param == null)
			{
				return null;
			}
			param.parameterkennung = parameter_kennung;
			param.bezeichnung = bezeichnung;
			param.kommentar = kommentar;
			param.piktogramm = mId;
			param.ifcreferenzen = ifcRefs;
			return param;
		}

		/// <summary>
		/// Single-line text type with an optional selection list. Each wert has a required entry
		/// and an optional label of 1 to 60 characters. An empty benutzerdefiniert marker sets the
		/// flag that allows free input beyond the list.
		/// </summary>
		private Pl_Parameter_Einzeilig pl_parameter_einzeilig()
		{
			Pl_Parameter_Einzeilig param = new Pl_Parameter_Einzeilig();
			Xsd.Element_Begin(A2063.text_einzeilig, true);
			Xsd.ComplexType_Begin(false);
			if (Xsd.Element_Begin(A2063.auswahlliste, false))
			{
				Xsd.ComplexType_Begin(false);
				param.auswahl = new List<Pl_Parameter_Einzeilig.Auswahl>();
				while (Xsd.Element_Begin(A2063.wert, false))
				{
					Xsd.ComplexType_Begin(false);
					Pl_Parameter_Einzeilig.Auswahl auswahl = new Pl_Parameter_Einzeilig.Auswahl();
					Xsd.Element<string>(A2063.eintrag, kw_textwert_einzeilig_type, out auswahl.eintrag, true);
					Xsd.Element<string>(A2063.bezeichnung, text60_type, out auswahl.bezeichnung, false);
					param.auswahl.Add(auswahl);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.wert);
				}
				if (Xsd.Element_Begin(A2063.benutzerdefiniert, false))
				{
					param.benutzerdefinierterlaubt = true;
					Xsd.Element_End(A2063.unknown);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.auswahlliste);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.text_einzeilig);
			return param;
		}

		private Pl_Parameter_Mehrzeilig pl_parameter_mehrzeilig()
		{
			Pl_Parameter_Mehrzeilig param = new Pl_Parameter_Mehrzeilig();
			Xsd.Element_Begin(A2063.text_mehrzeilig, true);
			Xsd.Element_End(A2063.unknown);
			return param;
		}

		private Pl_Parameter_JaNein pl_parameter_janein()
		{
			Pl_Parameter_JaNein param = new Pl_Parameter_JaNein();
			Xsd.Element_Begin(A2063.janein, true);
			Xsd.Element_End(A2063.unknown);
			return param;
		}

		/// <summary>
		/// Number type: an optional unit, required decimal places from 0 to 5 (reported with Error
		/// severity), optional bounds, the summebilden and mengenabhaengig markers, an optional
		/// calculation text and an optional list of allowed numbers. The nachkomma element is
		/// opened and read by hand rather than through Xsd.Element.
		/// </summary>
		private Pl_Parameter_Zahl pl_parameter_zahl()
		{
			Pl_Parameter_Zahl param = new Pl_Parameter_Zahl();
			Xsd.Element_Begin(A2063.zahl, true);
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.einheit, pl_einheit_type, out param.einheit, false);
			Xsd.Element_Begin(A2063.nachkomma, true);
			param.nachkomma = Xsd.Integer();
			if ((param.nachkomma < 0) || (param.nachkomma > 5))
			{
				Xsd.SendError("pl_parameter_type (intern)",
					Error.MsgTypeId.Error,
					"Ungültige Nachkomma-Angabe {0}!", param.nachkomma);
			}
			Xsd.Element_End(A2063.unknown);
			// Missing bounds get the full 96-bit decimal magnitude, decimal.MaxValue or
			// decimal.MinValue, as in kw_parameter_type.
			if (!Xsd.Element<decimal>(A2063.minwert, kw_zahlenwert_type, out param.Minwert, false))
			{
				param.Minwert = new decimal(-1, -1, -1, false, 0);
			}
			if (!Xsd.Element<decimal>(A2063.maxwert, kw_zahlenwert_type, out param.Maxwert, false))
			{
				param.Maxwert = new decimal(-1, -1, -1, true, 0);
			}
			if (Xsd.Element_Begin(A2063.summebilden, false))
			{
				param.summebilden = true;
				Xsd.Element_End(A2063.unknown);
			}
			if (Xsd.Element_Begin(A2063.mengenabhaengig, false))
			{
				param.mengenabhaengig = true;
				Xsd.Element_End(A2063.unknown);
			}
			Xsd.Element<LargeStringA2063>(A2063.rechenansatz, mebe_rechenansatz_type, out param.Rechenansatz, false);
			if (Xsd.Element_Begin(A2063.auswahlliste, false))
			{
				Xsd.ComplexType_Begin(false);
				param.auswahl = new List<decimal>();
				while (Xsd.Element_Begin(A2063.wert, false))
				{
					Xsd.ComplexType_Begin(false);
					decimal auswahl;
					Xsd.Element<decimal>(A2063.eintrag, kw_zahlenwert_type, out auswahl, true);
					param.auswahl.Add(auswahl);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.wert);
				}
				if (Xsd.Element_Begin(A2063.benutzerdefiniert, false))
				{
					param.benutzerdefinierterlaubt = true;
					Xsd.Element_End(A2063.unknown);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.auswahlliste);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.zahl);
			return param;
		}

		/// <summary>
		/// A date parameter carries no settings, so an empty Pl_Parameter_Datum is returned and
		/// nothing is read.
		/// </summary>
		private static Pl_Parameter_Datum pl_parameter_datum()
		{
			return new Pl_Parameter_Datum();
		}

		protected string pl_parameterkennung_type()
		{
			return ontext_Lueckenkennung_type();
		}


		/// <summary>
		/// Parameter-list identifier of 1 to 20 characters from uppercase letters, digits, '_' and
		/// '.'.
		/// </summary>
		protected string pl_parameterlistenkennung_type()
		{
			string value = keystringunderscorepunkt_type();
			Xsd.StringMinMax(value, 1, 20);
			return value;
		}

		/// <summary>
		/// Unit text of a number parameter: 1 to 20 characters of free text, so symbols outside
		/// einheit_type's list are allowed.
		/// </summary>
		protected string pl_einheit_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 20);
			return value;
		}

		/// <summary>
		/// Optional pictogram link; when it is absent, the default GrafikIdA2063 is returned.
		/// </summary>
		protected GrafikIdA2063 piktogramm_group()
		{
			GrafikIdA2063 id;
			id = default(GrafikIdA2063);
			if (Xsd.Element_Begin(A2063.piktogramm, false))
			{
				Xsd.Attrib<GrafikIdA2063>(A2063.linkid, grafikid_type, out id, true);
				Xsd.Element_End(A2063.unknown);
			}
			return id;
		}

		/// <summary>
		/// Reads the optional pictogram table. The result is null when the table is absent and an
		/// empty list when it has no pictograms. Each pictogram has an id attribute, a label and
		/// SVG data.
		/// </summary>
		protected List<Pl_Parameterliste.Piktogramm> piktogrammtabelle_group()
		{
			List<Pl_Parameterliste.Piktogramm> pikts = null;

			if (Xsd.Element_Begin(A2063.piktogrammtabelle, false))
			{
				pikts = new List<Pl_Parameterliste.Piktogramm>();
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.piktogramm, false))
				{
					Pl_Parameterliste.Piktogramm elem = new Pl_Parameterliste.Piktogramm();
					Xsd.Attrib<GrafikIdA2063>(A2063.id, grafikid_type, out elem.id, true);
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.bezeichnung, text60_type, out elem.bezeichnung, true);
					Xsd.Element<Pl_Parameterliste.SvgDaten>(A2063.daten, svg_type, out elem.daten, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.unknown);

					pikts.Add(elem);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.unknown);
			}

			return pikts;
		}

		/// <summary>
		/// SVG data is kept as the raw XML content of the element.
		/// </summary>
		protected Pl_Parameterliste.SvgDaten svg_type()
		{
			return new Pl_Parameterliste.SvgDaten {
				daten = Xsd.XmlContent()
			};
		}

		/// <summary>
		/// Keeps only the year and month of the value read by YearMonth, both as short.
		/// </summary>
		protected LeistungszeitraumA2063 lz_type()
		{
			DateTime d = Xsd.YearMonth();
			return new LeistungszeitraumA2063 { Jahr = (short)d.Year, Monat = (short)d.Month };
		}

		/// <summary>
		/// Price period number from 0 to 999; the title of the error report is the element's own
		/// text content.
		/// </summary>
		protected int pp_type()
		{
			int value = Xsd.Integer();
			if ((value < 0) || (value > 999))
			{
				Xsd.SendError(Xsd.Reader.TextContent(Whitespace.WsReplace),
					Error.MsgTypeId.Fatal,
					"Ungültige Preisperiode {0}!", value);
			}
			return value;
		}

		protected ProzentA2063 umrechnungsprozentsatz_type()
		{
			return prozent_type();
		}

		/// <summary>
		/// Reads the optional conversion-percentage table. Each pp has a number attribute, a
		/// required start date and a required leistungsteile element with any number of parts. Each
		/// part has a number and either one percentage in up[0] or one per price part in up[0] and
		/// up[1]. Lists are created lazily, so a table without pp entries gives null.
		/// </summary>
		protected List<PPA2063> umrechungsprozentsaetze_group()
		{
			List<PPA2063> ia = null;

			if (Xsd.Element_Begin(A2063.umrechnungsprozentsaetze, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.pp, false))
				{
					PPA2063 elem = new PPA2063();
					Xsd.Attrib<int>(A2063.nr, pp_type, out elem.nr, true);

					Xsd.ComplexType_Begin(false);

					Xsd.Element<DatumA2063>(A2063.beginndatum, datum_type, out elem.beginndatum, true);

					Xsd.Element_Begin(A2063.leistungsteile, true);

					Xsd.ComplexType_Begin(false);
					while (Xsd.Element_Begin(A2063.leistungsteil, false))
					{
						PPA2063.Leistungsteil l = new PPA2063.Leistungsteil();
						Xsd.Attrib<int>(A2063.nr, pp_type, out l.nr, true);

						Xsd.ComplexType_Begin(false);

						switch (Xsd.Choice(true, A2063.up, A2063.up_preisanteil1))
						{
							case 1:
								Xsd.Element<ProzentA2063>(A2063.up, umrechnungsprozentsatz_type, out l.up[0], true);
								break;

							case 2:
								Xsd.Element<ProzentA2063>(A2063.up_preisanteil1, umrechnungsprozentsatz_type, out l.up[0], true);
								Xsd.Element<ProzentA2063>(A2063.up_preisanteil2, umrechnungsprozentsatz_type, out l.up[1], true);
								break;
						}

						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.leistungsteil);

						elem.leistungsteile = elem.leistungsteile ?? new List<PPA2063.Leistungsteil>();

						elem.leistungsteile.Add(l);
					}
					Xsd.ComplexType_End(); // 2.Level End

					Xsd.Element_End(A2063.leistungsteile);

					Xsd.ComplexType_End(); // 1.Level End

					Xsd.Element_End(A2063.pp);

					ia = ia ?? new List<PPA2063>();
					ia.Add(elem);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.umrechnungsprozentsaetze);
			}

			return ia;
		}
		#region BNF3.1

		/// <summary>
		/// Amendment number of 1 to 25 characters from uppercase letters, digits, dots and hyphens.
		/// </summary>
		protected string amblnr_type()
		{
			string value = keystringpunktbindestrich_type();
			Xsd.StringMinMax(value, 1, 25);
			return value;
		}

		protected string amblbez_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Running invoice number from 1 to 99999; the title of the error report is the element's
		/// own text.
		/// </summary>
		protected int fortlaufende_rechnungsnr_type()
		{
			int value = Xsd.Integer();
			if ((value < 1) || (value > 99999))
			{
				Xsd.SendError(Xsd.Reader.TextContent(Whitespace.WsReplace),
					Error.MsgTypeId.Fatal,
					"Ungültige InternalRechnungsNumber {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// General invoice data, all optional: number, date, comment and, from E20150715, an
		/// external document number. For older files fremdbelegnummer is set to null, since an out
		/// parameter must be assigned on every path.
		/// </summary>
		protected void re_kenndaten_allgemein_group(out string rechnungsnummer,
		  out DatumA2063 rechnungsdatum, out LargeStringA2063 kommentar, out string fremdbelegnummer)
		{
			Xsd.Element<string>(A2063.rechnungsnummer, text60_type, out rechnungsnummer, false);
			Xsd.Element<DatumA2063>(A2063.rechnungsdatum, datum_type, out rechnungsdatum, false);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, formatmemo_type, out kommentar, false);
			if (Schemaversion >= Schema.Version.E20150715)
			{
				Xsd.Element<string>(A2063.fremdbelegnummer, text60_type, out fremdbelegnummer, false);
			}
			else
			{
				fremdbelegnummer = null;
			}
		}

		/// <summary>
		/// The processing date is required and the comment is optional.
		/// </summary>
		protected void me_kenndaten_allgemein_group(out DatumA2063 bearbeitungsstand,
		  out LargeStringA2063 kommentar)
		{
			Xsd.Element<DatumA2063>(A2063.bearbeitungsstand, datum_type, out bearbeitungsstand, true);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, formatmemo_type, out kommentar, false);
		}


		#endregion

		#region Dokumente

		/// <summary>
		/// File name of 1 to 100 characters of normalised text.
		/// </summary>
		protected string dateiname_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 100);
			return value;
		}

		/// <summary>
		/// Relative path of 1 to 200 characters that must start with ".\" and end in a segment
		/// containing a dot. Example: .\docs\plan.pdf passes. docs\plan.pdf lacks the leading ".\"
		/// and .\readme lacks a dot, so both are reported as Fatal.
		/// </summary>
		protected string relativepath_type()
		{
			string value = Xsd.String();
			Xsd.StringMinMax(value, 1, 200);
			if ((value == null) || (!Regex.IsMatch(value, @"^\.\\(([\s\S]+|(\.\.))\\)*[\s\S]+\.[\s\S]+$")))
			{
				Xsd.SendError("relativepath_type (intern)",
				  Error.MsgTypeId.Fatal,
				  "Ungültiger relativer Pfad {0}!", value);
			}
			return value;
		}

		protected Guid dateiid_type()
		{
			return uuid_type();
		}

		/// <summary>
		/// File entry: the id attribute is read first, then the required relative path, date and
		/// label.
		/// </summary>
		protected DateiElement dateielement_type()
		{
			DateiElement elem = new DateiElement();
			Xsd.Attrib<Guid>(A2063.id, dateiid_type, out elem.id, true);

			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.relativerpfad, relativepath_type, out elem.relativerpfad, true);
			Xsd.Element<DatumA2063>(A2063.datum, datum_type, out elem.datum, true);
			Xsd.Element<string>(A2063.bezeichnung, text60_type, out elem.bezeichnung, true);
			Xsd.ComplexType_End();

			return elem;
		}

		/// <summary>
		/// Reads the optional file table. The result is null both when the table is absent and when
		/// it is empty, because the list is created on the first entry.
		/// </summary>
		protected List<DateiElement> dateitabelle_group()
		{
			List<DateiElement> idList = null;

			if (Xsd.Element_Begin(A2063.dateitabelle, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element<DateiElement>(A2063.dateielement, dateielement_type, out DateiElement fileElement, false))
				{
					idList = idList ?? new List<DateiElement>();
					idList.Add(fileElement);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.dateitabelle);
			}

			return idList;
		}

		/// <summary>
		/// Reads the optional file links, each holding only its linkid attribute. The result is
		/// null when the element is absent or has no links.
		/// </summary>
		protected List<Guid> dateilinks_group()
		{
			List<Guid> idList = null;
			if (Xsd.Element_Begin(A2063.dateilinks, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.dateilink, false))
				{
					Guid elementId;
					Xsd.Attrib<Guid>(A2063.linkid, dateiid_type, out elementId, true);
					Xsd.Element_End(A2063.dateilink);
					idList = (idList ?? new List<Guid>());
					idList.Add(elementId);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.dateilinks);
			}

			return idList;
		}

		#endregion

		#region ElementKatalog

		/// <summary>
		/// Hierarchy level number of 1 to 10 characters from uppercase letters, digits and '_'.
		/// </summary>
		protected string ek_hierarchischeebenenummer_type()
		{
			string value = keystringunderscore_type();
			Xsd.StringMinMax(value, 1, 10);
			return value;
		}

		/// <summary>
		/// Separator character: a one-character token, returned as its only char.
		/// </summary>
		protected char ek_trennzeichen_type()
		{
			string value = Xsd.Token();
			Xsd.StringMinMax(value, 1, 1);
			return value[0];
		}

		protected EK_GiederungsSystemKennung ek_gliederungssystemkennung_type()
		{
			EK_GiederungsSystemKennung kennung = new EK_GiederungsSystemKennung { kennung = keystringunderscorepunkt_type() };
			Xsd.StringMinMax(kennung.kennung, 1, 20);
			return kennung;
		}

		/// <summary>
		/// Maps the three system kinds by exact text; unknown text returns AnderesGliederungssystem
		/// without a report.
		/// </summary>
		protected EK_GliederungsSystemArt ek_gliederungssystemart_type()
		{
			string value = Xsd.String();
			switch (value)
			{
				case "Funktionale Struktur":
					return EK_GliederungsSystemArt.FunktionaleStruktur;
				case "Bauproduktliste":
					return EK_GliederungsSystemArt.Bauproduktliste;
				case "Anderes Gliederungssystem":
					return EK_GliederungsSystemArt.AnderesGliederungssystem;
			}
			return EK_GliederungsSystemArt.AnderesGliederungssystem; //default
		}

		/// <summary>
		/// Reads nested ebene elements recursively. Each level's inner ebene is read inside its own
		/// content, yet all levels are appended to one flat list, outer first, so three nested
		/// levels give ebenen [outer, middle, inner]. Only the first call requires a level. The
		/// recursive calls pass false, so nesting stops at the first level without an inner ebene.
		/// </summary>
		private void ek_gliederungssystemmetadaten_ebene(EK_GliederungsSystemMetadaten gld, bool required)
		{
			if (Xsd.Element_Begin(A2063.ebene, required))
			{
				Xsd.ComplexType_Begin(false);
				var ebene = new EK_GliederungsSystemMetadaten.Ebene();
				Xsd.Element_Begin(A2063.laengeid, true);
				ebene.laengeid = Xsd.Integer();
				// The id length of a level must be 1 to 10; other values are reported as Fatal.
				if ((ebene.laengeid < 1) || (ebene.laengeid > 10))
				{
					Xsd.SendError("ek_gliederungssystemmetadaten_group (intern)",
						Error.MsgTypeId.Fatal,
						"Ungültige LaengeId {0}!", ebene.laengeid);
				}
				Xsd.Element_End(A2063.laengeid);
				Xsd.Element<string>(A2063.bezeichnung, text60_type, out ebene.bezeichnung, false);
				Xsd.Element<char>(A2063.trennzeichen, ek_trennzeichen_type, out ebene.trennzeichen, false);
				if (Xsd.Element_Begin(A2063.fuellzeichen, false))
				{
					string s = Xsd.Token();
					Xsd.StringMinMax(s, 1, 1);
					ebene.fuellzeichen = s[0];
					Xsd.Element_End(A2063.fuellzeichen);
				}
				gld.ebenen = gld.ebenen ?? new List<EK_GliederungsSystemMetadaten.Ebene>();
				gld.ebenen.Add(ebene);

				// The recursion runs after this level is added, which keeps outer levels in front
				// of inner ones.
				ek_gliederungssystemmetadaten_ebene(gld, false);

				Xsd.ComplexType_End();

				Xsd.Element_End(A2063.ebene);
			}
		}

		protected EK_GliederungsSystemMetadaten ek_gliederungssystemmetadaten_group()
		{
			EK_GliederungsSystemMetadaten data = new EK_GliederungsSystemMetadaten();
			ek_gliederungssystemmetadaten_ebene(data, true);
			return data;
		}

		/// <summary>
		/// Key data of a structure system. Version number and status use the aek readers, and an
		/// optional parameter-list identifier can name a parameter list.
		/// </summary>
		protected EK_GliederungsSystemKenndaten ek_gliederungssystemkenndaten_type()
		{
			Xsd.ComplexType_Begin(false);
			EK_GliederungsSystemKenndaten gld = new EK_GliederungsSystemKenndaten();
			Xsd.Element<string>(A2063.bezeichnung, text60_type, out gld.bezeichnung, true);
			Xsd.Element<EK_GiederungsSystemKennung>(A2063.kennung, ek_gliederungssystemkennung_type, out gld.kennung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out gld.herausgeber, false);
			Xsd.Element<int>(A2063.versionsnummer, aek_versionsnummer_type, out gld.versionsnummer, true);
			Xsd.Element<DatumA2063>(A2063.versionsdatum, datum_type, out gld.versionsdatum, true);
			Xsd.Element<LbKenndaten.LbStatus>(A2063.status, aek_freigabestatus_type, out gld.status, true);
			Xsd.Element<LargeStringA2063>(A2063.beschreibung, formatmemo_type, out gld.beschreibung, false);
			Xsd.Element<GrafikElementA2063>(A2063.grafik, bildmitformat_type, out gld.grafik, false);
			Xsd.Element<string>(A2063.downloadurl, text_type, out gld.downloadurl, false);
			Xsd.Element<string>(A2063.parameterlistenkennung, pl_parameterlistenkennung_type, out gld.parameterlistenkennung, false);
			Xsd.ComplexType_End();
			return gld;
		}

		/// <summary>
		/// Reads a structure system: kind, key data, optional key data of the previous version,
		/// graphics table, required level metadata, an optional cost grouping table and the
		/// required heading tree. Each kostengruppierungselement has an abbreviation attribute, a
		/// label of 1 to 80 characters and an optional comment. Once the table is present, its
		/// first element is required.
		/// </summary>
		protected EK_GliederungsSystem ek_gliederungssystem_type()
		{
			Xsd.ComplexType_Begin(false);
			EK_GliederungsSystem sys = new EK_GliederungsSystem();
			Xsd.Element<EK_GliederungsSystemArt>(A2063.art, ek_gliederungssystemart_type, out sys.art, true);
			Xsd.Element<EK_GliederungsSystemKenndaten>(A2063.kenndaten, ek_gliederungssystemkenndaten_type, out sys.kenndaten, true);
			Xsd.Element<EK_GliederungsSystemKenndaten>(A2063.kenndaten_vorversion, ek_gliederungssystemkenndaten_type, out sys.kenndaten_vorversion, false);
			sys.grafiktabelle = grafiktabelle_group(); // tabelle muss via AddGrafikTabelle in das System eingesetzt werden
			Xsd.Element_Begin(A2063.metadaten, true);
			Xsd.ComplexType_Begin(false);
			sys.metadaten = ek_gliederungssystemmetadaten_group();
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.metadaten);
			if (Xsd.Element_Begin(A2063.kostengruppierungstabelle, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.kostengruppierungselement, (sys.kostengruppierungstabelle == null)))
				{
					KostenGruppierungsElement gp = new KostenGruppierungsElement();
					Xsd.Attrib<string>(A2063.abkuerzung, variablenbezeichner_type, out gp.abkuerzung, true);
					Xsd.ComplexType_Begin(false);
					Xsd.Element_Begin(A2063.bezeichnung, true);
					gp.bezeichnung = text_type();
					Xsd.StringMinMax(gp.bezeichnung, 1, 80);
					Xsd.Element_End(A2063.bezeichnung);
					Xsd.Element<LargeStringA2063>(A2063.kommentar, formatmemo_type, out gp.kommentar, false);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.kostengruppierungselement);
					sys.kostengruppierungstabelle = sys.kostengruppierungstabelle ?? new List<KostenGruppierungsElement>();
					sys.kostengruppierungstabelle.Add(gp);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.kostengruppierungstabelle);
			}
			sys.ueberschriften = ek_ueberschriften_group();

			Xsd.ComplexType_End();

			return sys;
		}

		/// <summary>
		/// Reads the optional list of systems. Once the list element exists the first
		/// gliederungssystem is required; an absent list gives null.
		/// </summary>
		protected List<EK_GliederungsSystem> ek_gliederungssysteme_group()
		{
			List<EK_GliederungsSystem> sysList = null;
			if (Xsd.Element_Begin(A2063.gliederungssysteme, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element<EK_GliederungsSystem>(A2063.gliederungssystem, ek_gliederungssystem_type, out EK_GliederungsSystem sys, (sysList == null)))
				{
					sysList = sysList ?? new List<EK_GliederungsSystem>();
					sysList.Add(sys);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.gliederungssysteme);
			}
			return sysList;
		}

		/// <summary>
		/// Reads a required heading list with at least one heading, and recurses when a heading
		/// contains its own ueberschriften. Each heading has an idnr attribute, an optional
		/// abbreviation and a keyword of 1 to 80 characters. Texts and links follow, then an
		/// optional F origin mark, cost groupings, an optional cost characteristic and IFC entity
		/// types.
		/// </summary>
		protected List<Ueberschrift> ek_ueberschriften_group()
		{
			List<Ueberschrift> list = null;
			Xsd.Element_Begin(A2063.ueberschriften, true);
			Xsd.ComplexType_Begin(false);
			while (Xsd.Element_Begin(A2063.ueberschrift, (list == null)))
			{
				Ueberschrift ueb = new Ueberschrift();
				Xsd.Attrib<string>(A2063.idnr, ek_hierarchischeebenenummer_type, out ueb.idnr, true);
				Xsd.ComplexType_Begin(false);
				Xsd.Element<string>(A2063.abkuerzung, variablenbezeichner_type, out ueb.abkuerzung, false);
				Xsd.Element_Begin(A2063.stichwort, true);
				ueb.stichwort = text_type();
				Xsd.StringMinMax(ueb.stichwort, 1, 80);
				Xsd.Element_End(A2063.stichwort);
				Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_type, out ueb.langtext, false);
				ueb.grafiklinks = grafiklinks_group();
				Xsd.Element<LargeStringA2063>(A2063.notiz, notiz_type, out ueb.notiz, false);
				Xsd.Element<LargeStringA2063>(A2063.kommentar, formatmemo_type, out ueb.kommentar, false);
				Xsd.Element<string>(A2063.herkunftskennzeichen, ek_herkunftskennzeichen_type, out ueb.herkunftskennzeichen, false);
				if (Xsd.Element_Begin(A2063.kostengruppierungen, false))
				{
					// Reset before the loop, so the first kostengruppierung is required whenever
					// the kostengruppierungen element is present.
					ueb.kostengruppierungen = null;
					Xsd.ComplexType_Begin(false);
					while (Xsd.Element<string>(A2063.kostengruppierung, variablenbezeichner_type, out string kg, (ueb.kostengruppierungen == null)))
					{
						ueb.kostengruppierungen = ueb.kostengruppierungen ?? new List<string>();
						ueb.kostengruppierungen.Add(kg);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.kostengruppierungen);
				}
				if (Xsd.Element_Begin(A2063.kostenkennwert, false))
				{
					Xsd.ComplexType_Begin(false);
					// A cost characteristic refers either to a parameter or, as a percentage of a
					// group, to another cost group.
					switch (Xsd.Choice(true, A2063.kwbg, A2063.prozentvongruppe))
					{
						case 1:
							Xsd.ComplexType_Begin(false);
							Xsd.Element<string>(A2063.parameterkennung, pl_parameterkennung_type, out ueb.parameterkennung, true);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.unknown);
							break;
						case 2:
							Xsd.ComplexType_Begin(false);
							Xsd.Element<string>(A2063.kostengruppe, variablenbezeichner_type, out ueb.kostengruppe, true);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.unknown);
							break;
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.kostenkennwert);
				}
				if (Xsd.Element_Begin(A2063.ifcentitiespredefinedtypes, false))
				{
					Xsd.ComplexType_Begin(false);
					while (Xsd.Element_Begin(A2063.ifcentitypredefinedtype, (ueb.ifcentitiespredefinedtypes == null)))
					{
						// A new object is created for every entry, so each list item holds its own
						// entry's values.
						IfcEntityPredefinedType epd = new IfcEntityPredefinedType();
						Xsd.ComplexType_Begin(false);
						Xsd.Element<string>(A2063.entity, ifc_entity_type, out epd.entity, true);
						// Choice(false) lets the entity stand without a predefined or userdefined
						// part.
						switch (Xsd.Choice(false, A2063.predefined, A2063.userdefined))
						{
							case 1:
								Xsd.ComplexType_Begin(false);
								Xsd.Element<string>(A2063.predefinedtype, ifc_predefinedtype_type, out epd.predefinedtype, true);
								Xsd.ComplexType_End();
								Xsd.Element_End(A2063.unknown);
								break;
							case 2:
								Xsd.ComplexType_Begin(false);
								Xsd.Element<string>(A2063.predefinedtype, ifc_predefinedtype_type, out epd.predefinedtype, true);
								// In the userdefined form the stored type is forced to
								// "USERDEFINED" whatever the file says; "NOTDEFINED" there is
								// stored as "USERDEFINED". An object type is then required.
								if (string.CompareOrdinal(epd.predefinedtype, "USERDEFINED") != 0)
								{
									epd.predefinedtype = "USERDEFINED";
								}
								Xsd.Element<string>(A2063.objecttype, ifc_objecttype_type, out epd.objecttype, true);
								Xsd.ComplexType_End();
								Xsd.Element_End(A2063.unknown);
								break;
						}
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.ifcentitypredefinedtype);
						ueb.ifcentitiespredefinedtypes = ueb.ifcentitiespredefinedtypes ?? new List<IfcEntityPredefinedType>();
						ueb.ifcentitiespredefinedtypes.Add(epd);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.ifcentitiespredefinedtypes);
				}
				// Nested headings are read by a recursive call, which gives each heading its own
				// child list.
				if (Xsd.TestElement(A2063.ueberschriften))
				{
					ueb.ueberschriften = ek_ueberschriften_group();
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.ueberschrift);
				list = list ?? new List<Ueberschrift>();
				list.Add(ueb);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.ueberschriften);
			return list;
		}

		/// <summary>
		/// Sort index read as an int; negative values are reported with Error severity.
		/// </summary>
		protected uint ek_sortierindex_type()
		{
			int x = Xsd.Integer();
			if (x < 0)
			{
				Xsd.SendError("ek_sortierindex_type (intern)",
					Error.MsgTypeId.Error,
					"Wert darf nicht negativ sein {0}!", x);
			}
			return (uint)x;
		}

		/// <summary>
		/// Builds a dotted number from nested ebene elements by recursion, so levels "01", "A" and
		/// "3" give "01.A.3". It returns null when no ebene follows, and a level without an inner
		/// one adds no dot.
		/// </summary>
		protected string ek_hierarchischenummerebene_group()
		{
			string r = null;

			if (Xsd.Element_Begin(A2063.ebene, false))
			{
				Xsd.Attrib<string>(A2063.nr, ek_hierarchischeebenenummer_type, out r, true);
				Xsd.ComplexType_Begin(false);
				string nestedNumber = ek_hierarchischenummerebene_group();
				if (!string.IsNullOrEmpty(nestedNumber))
				{
					r += $".{nestedNumber}";
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.ebene);
			}

			return r;
		}

		/// <summary>
		/// Wraps the dotted level number of a heading reference in its own complex type.
		/// </summary>
		protected EK_ZuordnungUeberschrift ek_zuordnung_ueberschrift_type()
		{
			Xsd.ComplexType_Begin(false);
			string eb = ek_hierarchischenummerebene_group();
			Xsd.ComplexType_End();
			return new EK_ZuordnungUeberschrift(eb);
		}

		/// <summary>
		/// Reads the required assignment list with at least one entry. Each entry has a system key
		/// attribute, a heading reference and a sort index.
		/// </summary>
		protected List<EK_GliederungsSystemZuordnung> ek_gliederungssystemzuordnungen_group()
		{
			List<EK_GliederungsSystemZuordnung> list = null;
			Xsd.Element_Begin(A2063.gliederungssystemzuordnungen, true);
			Xsd.ComplexType_Begin(false);
			while (Xsd.Element_Begin(A2063.gliederungssystemzuordnung, (list == null)))
			{
				EK_GliederungsSystemZuordnung gsz = new EK_GliederungsSystemZuordnung();
				Xsd.Attrib<EK_GiederungsSystemKennung>(A2063.kennung, ek_gliederungssystemkennung_type, out gsz.kennung, true);
				Xsd.ComplexType_Begin(false);
				Xsd.Element<EK_ZuordnungUeberschrift>(A2063.ueberschrift, ek_zuordnung_ueberschrift_type, out gsz.ueberschrift, true);
				Xsd.Element<uint>(A2063.sortierindex, ek_sortierindex_type, out gsz.sortierindex, true);
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.gliederungssystemzuordnung);
				list = list ?? new List<EK_GliederungsSystemZuordnung>();
				list.Add(gsz);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.gliederungssystemzuordnungen);
			return list;
		}

		/// <summary>
		/// Element assignments: the system assignment list is read only if it comes next, followed
		/// by optional function and building-product references.
		/// </summary>
		protected EK_ZuordnungBeimElement ek_zuordnungenbeimelement_type()
		{
			Xsd.ComplexType_Begin(false);
			EK_ZuordnungBeimElement zme = new EK_ZuordnungBeimElement();
			if (Xsd.TestElement(A2063.gliederungssystemzuordnungen))
			{
				zme.listGSZ = ek_gliederungssystemzuordnungen_group();
			}
			Xsd.Element<EK_ZuordnungUeberschrift>(A2063.funktion, ek_zuordnung_ueberschrift_type, out zme.funktion, false);
			Xsd.Element<EK_ZuordnungUeberschrift>(A2063.bauprodukt, ek_zuordnung_ueberschrift_type, out zme.bauprodukt, false);
			Xsd.ComplexType_End();
			return zme;
		}

		/// <summary>
		/// Only "F" is accepted; other values are reported as Fatal and returned unchanged.
		/// </summary>
		protected string ek_herkunftskennzeichen_type()
		{
			string value = Xsd.String();
			if (value != "F")
			{
				Xsd.SendError("ek_herkunftskennzeichen_type (intern)",
					Error.MsgTypeId.Fatal,
					"Wert muss \"F\" sein {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Element id of 1 to 20 characters from letters, digits, '_', '.' and '-'.
		/// </summary>
		protected string ek_idnr_type()
		{
			string value = keystringunderscorepunktbindestrich_type();
			Xsd.StringMinMax(value, 1, 20);
			return value;
		}

		/// <summary>
		/// Element id with an optional multiple-use suffix: 1 to 20 key characters, optionally
		/// followed by '/' and one of 1 to 9 or A to Z. "WAND-01/2" passes, while "WAND-01/0" and
		/// lowercase ids are reported.
		/// </summary>
		protected string ek_idnrinklmfv_type()
		{
			string value = Xsd.Token();
			if ((value == null) || (!Regex.IsMatch(value, "^[A-Z0-9_\\.\\-]{1,20}(/[1-9A-Z])?$")))
			{
				Xsd.SendError("ek_idnrinklmfv_type (intern)",
					Error.MsgTypeId.Fatal,
					"Ungültiger ElementIdentifikationsNr. {0}!", value);
			}
			return value;
		}

		/// <summary>
		/// Element instance number of 1 to 65 characters from the widest keystring set.
		/// </summary>
		protected string ek_elementinstanznummer_type()
		{
			string value = keystringunderscorepunktbindestrich_type();
			Xsd.StringMinMax(value, 1, 65);
			return value;
		}

		protected string ek_elementinstanzlink_group()
		{
			string id = null;
			Xsd.Element<string>(A2063.avaelementinstanz, ek_elementinstanznummer_type, out id, false);
			return id;
		}

		#endregion

		#region ArbeitsErgebnisKatalog

		/// <summary>
		/// The aek readers reuse the LB rules for identifier, version number and release status.
		/// </summary>
		protected string aek_kennung_type()
		{
			return lb_kennung_type();
		}

		protected int aek_versionsnummer_type()
		{
			return lb_versionsnummer_type();
		}

		protected LbKenndaten.LbStatus aek_freigabestatus_type()
		{
			return lb_freigabestatus_type();
		}

		/// <summary>
		/// Key data of a work-result catalogue, read in schema order. The optional zuordnungen
		/// names the function and building-product catalogues.
		/// </summary>
		protected BAEK_Kenndaten baek_kenndaten_type()
		{
			BAEK_Kenndaten baek_kndt = new BAEK_Kenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bezeichnung, ueberschrift_type, out baek_kndt.bezeichnung, true);
			Xsd.Element<KontaktA2063>(A2063.herausgeber, kontakt_type, out baek_kndt.herausgeber, true);
			Xsd.Element<string>(A2063.aekkennung, aek_kennung_type, out baek_kndt.aekkennung, true);
			Xsd.Element<int>(A2063.versionsnummer, aek_versionsnummer_type, out baek_kndt.versionsnummer, true);
			Xsd.Element<DatumA2063>(A2063.versionsdatum, datum_type, out baek_kndt.versionsdatum, true);
			Xsd.Element<LbKenndaten.LbStatus>(A2063.status, aek_freigabestatus_type, out baek_kndt.status, true);
			Xsd.Element<LargeStringA2063>(A2063.beschreibung, formatmemo_type, out baek_kndt.beschreibung, false);
			Xsd.Element<GrafikElementA2063>(A2063.grafik, bildmitformat_type, out baek_kndt.grafik, false);
			Xsd.Element<string>(A2063.downloadurl, text_type, out baek_kndt.downloadurl, false);
			if (Xsd.Element_Begin(A2063.zuordnungen, false))
			{
				Xsd.ComplexType_Begin(false);
				Xsd.Element<EK_GiederungsSystemKennung>(A2063.kennungfunktionenkatalog, ek_gliederungssystemkennung_type, out baek_kndt.kennungfunktionenkatalog, false);
				Xsd.Element<EK_GiederungsSystemKennung>(A2063.kennungbauproduktekatalog, ek_gliederungssystemkennung_type, out baek_kndt.kennungbauproduktekatalog, false);
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.zuordnungen);
			}
			Xsd.ComplexType_End();
			return baek_kndt;
		}

		/// <summary>
		/// Key data of a project element catalogue: code, project and client are required, author
		/// and description optional, and the processing date required.
		/// </summary>
		protected BPEK_Kenndaten bpek_kenndaten_type()
		{
			BPEK_Kenndaten bpek_kndt = new BPEK_Kenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bpekcode, pek_code_type, out bpek_kndt.bpekcode, true);
			Xsd.Element<string>(A2063.vorhaben, text60_type, out bpek_kndt.vorhaben, true);
			Xsd.Element<KontaktA2063>(A2063.auftraggeber, kontakt_type, out bpek_kndt.auftraggeber, true);
			Xsd.Element<KontaktA2063>(A2063.ersteller, kontakt_type, out bpek_kndt.ersteller, false);
			Xsd.Element<LargeStringA2063>(A2063.beschreibung, formatmemo_type, out bpek_kndt.beschreibung, false);
			Xsd.Element<DatumA2063>(A2063.bearbeitungsstand, datum_type, out bpek_kndt.bearbeitungsstand, true);
			Xsd.ComplexType_End();
			return bpek_kndt;
		}

		protected BPEL_Kenndaten bpel_kenndaten_type()
		{
			BPEL_Kenndaten bpel_knd = new BPEL_Kenndaten();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<string>(A2063.bpelcode, pel_code_type, out bpel_knd.bpelcode, true);
			Xsd.Element<LargeStringA2063>(A2063.beschreibung, formatmemo_type, out bpel_knd.beschreibung, false);
			Xsd.Element<DatumA2063>(A2063.bearbeitungsstand, datum_type, out bpel_knd.bearbeitungsstand, true);
			Xsd.Element<LargeStringA2063>(A2063.notiz, notiz_type, out bpel_knd.notiz, false);
			Xsd.ComplexType_End();
			return bpel_knd;
		}

		/// <summary>
		/// Reads optional IFC file entries. Once ifcdateien is present its first entry is required;
		/// the result is null when the block is absent.
		/// </summary>
		protected List<IfcDatei> pel_ifcdateien_group()
		{
			List<IfcDatei> list = null;

			if (Xsd.Element_Begin(A2063.ifcdateien, false))
			{
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.ifcdatei, (list == null)))
				{
					IfcDatei dok = new IfcDatei();
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.dateiname, dateiname_type, out dok.dateiname, true);
					Xsd.Element<DatumA2063>(A2063.datum, datum_type, out dok.datum, true);
					Xsd.Element<string>(A2063.bezeichnung, text60_type, out dok.bezeichnung, false);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.ifcdatei);
					list = list ?? new List<IfcDatei>();
					list.Add(dok);
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.ifcdateien);
			}
			return list;
		}

		/// <summary>
		/// Price key data of a catalogue: model, currency and date, plus an optional comment on the
		/// price basis.
		/// </summary>
		protected EK_KenndatenPreise ek_kenndaten_preise_type()
		{
			EK_KenndatenPreise kndt = new EK_KenndatenPreise();
			Xsd.ComplexType_Begin(false);
			Xsd.Element<PreisanteilModellA2063>(A2063.preisanteilmodell, preisanteilmodell_type, out kndt.preisanteilmodell, true);
			Xsd.Element<string>(A2063.wkz, wkz_type, out kndt.wkz, true);
			Xsd.Element<DatumA2063>(A2063.datum, datum_type, out kndt.datum, true);
			Xsd.Element<LargeString>(A2063.preisgrundlagenkommentar, formatmemo_type, out kndt.preisgrundlagenkommentar, false);
			Xsd.ComplexType_End();
			return kndt;
		}

		/// <summary>
		/// Calculation basis: either free text or a structured formula. Each branch reads the
		/// content and closes the chosen element by name.
		/// </summary>
		protected EK_Berechnungsansatz ek_berechnungsansatz_type()
		{
			EK_Berechnungsansatz mb = new EK_Berechnungsansatz();
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.rechenansatz, A2063.formel))
			{
				case 1:
					mb.rechenansatz = mebe_rechenansatz_type();
					Xsd.Element_End(A2063.rechenansatz);
					break;
				case 2:
					mb.formel = formel_type();
					Xsd.Element_End(A2063.formel);
					break;
			}
			Xsd.ComplexType_End();
			return mb;
		}

		/// <summary>
		/// Local variable: a text or formula, then the required variable name.
		/// </summary>
		protected EK_LokaleVariable ek_lokalevariable_type()
		{
			EK_LokaleVariable lokv = new EK_LokaleVariable();
			Xsd.ComplexType_Begin(false);
			switch (Xsd.Choice(true, A2063.rechenansatz, A2063.formel))
			{
				case 1:
					Xsd.Element<LargeString>(A2063.rechenansatz, mebe_rechenansatz_type, out lokv.rechenansatz, true);
					break;
				case 2:
					Xsd.Element<Formel>(A2063.formel, formel_type, out lokv.formel, true);
					break;
			}
			Xsd.Element<string>(A2063.variable, variablenbezeichner_type, out lokv.variable, true);
			Xsd.ComplexType_End();
			return lokv;
		}

		/// <summary>
		/// Maps four billing states by exact text; anything else returns Offen without a report.
		/// </summary>
		protected EK_AbrechnungsStatus ek_abrechnungsstatus_type()
		{
			string value = Xsd.String();
			switch (value)
			{
				case "Offen":
					return EK_AbrechnungsStatus.Offen;
				case "In Abrechnung":
					return EK_AbrechnungsStatus.In_Abrechnung;
				case "Fertig abgerechnet":
					return EK_AbrechnungsStatus.Fertig_abgerechnet;
				case "Auftrag schlussgerechnet":
					return EK_AbrechnungsStatus.Auftrag_schlussgerechnet;
				default:
					return EK_AbrechnungsStatus.Offen; // default
			}
		}

		/// <summary>
		/// Reads the optional block of used LBs. Only one verwendetelb is read, and a list holding
		/// just that entry is returned. An og heading is read only when an ognr was present.
		/// </summary>
		protected List<EK_LbVerwendet> ek_verwendetelbs_group()
		{
			List<EK_LbVerwendet> list = null;

			if (Xsd.Element_Begin(A2063.verwendetelbs, false))
			{
				Xsd.ComplexType_Begin(false);
				if (Xsd.Element_Begin(A2063.verwendetelb, true))
				{
					EK_LbVerwendet lb = new EK_LbVerwendet();
					Xsd.ComplexType_Begin(false);
					Xsd.Element<LbKenndaten>(A2063.lb, lb_kenndaten_type, out lb.lb, true);
					Xsd.Element<LbKenndaten>(A2063.erglb, lb_kenndaten_type, out lb.erglb, false);
					if (Xsd.Element<string>(A2063.ognr, ognr_type, out lb.ognr, false))
					{
						Xsd.Element<string>(A2063.og_eigenschaften, lv_og_type, out lb.ogueberschrift, true);
					}
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.verwendetelb);
					list = new List<EK_LbVerwendet>(1) { lb };
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.verwendetelbs);
			}

			return list;
		}

		/// <summary>
		/// Reads the required list of used work-result catalogues. Each entry reads its own
		/// graphics table, which replaces DictGrafik. After the loop the field holds the last
		/// entry's table, while every entry keeps its own table in grafiktabelle.
		/// </summary>
		protected List<BPEK_AekVerwendet> bpek_verwendeteaeks_group()
		{
			List<BPEK_AekVerwendet> list = null;
			Xsd.Element_Begin(A2063.verwendeteaeks, true);
			Xsd.ComplexType_Begin(false);
			// The first verwendeteraek is required and more are optional. Each pass appends the
			// current entry to the list.
			while (Xsd.Element_Begin(A2063.verwendeteraek, (list == null)))
			{
				BPEK_AekVerwendet baek = new BPEK_AekVerwendet();
				Xsd.ComplexType_Begin(false);
				Xsd.Element<BAEK_Kenndaten>(A2063.kenndaten, baek_kenndaten_type, out baek.kenndaten, true);
				baek.grafiktabelle = grafiktabelle_group();
				baek.dateitabelle = dateitabelle_group();
				baek.elemente = ek_elemente_group();
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.verwendeteraek);
				list = list ?? new List<BPEK_AekVerwendet>();
				list.Add(baek);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.verwendeteaeks);
			return list;
		}

		/// <summary>
		/// Project catalogue code of 1 to 60 characters; pel_code_type applies the same rule.
		/// </summary>
		protected string pek_code_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 60);
			return value;
		}

		protected string pel_code_type()
		{
			string value = text_type();
			Xsd.StringMinMax(value, 1, 60);
			return value;
		}

		/// <summary>
		/// Common properties of a catalogue element in schema order: keyword, texts, links and
		/// origin mark. Next comes either a unit or a reference quantity given by parameter list
		/// and parameter. Characteristic values and assignments close the group.
		/// </summary>
		protected EK_ElementEigenschaften ek_elementeigenschaften_group()
		{
			EK_ElementEigenschaften base_e = new EK_ElementEigenschaften();
			Xsd.Element<string>(A2063.stichwort, text60_type, out base_e.stichwort, true);
			Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_type, out base_e.langtext, false);
			base_e.grafiklinks = grafiklinks_group();
			base_e.dateilinks = dateilinks_group();
			Xsd.Element<LargeStringA2063>(A2063.notiz, notiz_type, out base_e.notiz, false);
			Xsd.Element<LargeStringA2063>(A2063.kommentar, notiz_type, out base_e.kommentar, false);
			Xsd.Element<string>(A2063.herkunftskennzeichen, ek_herkunftskennzeichen_type, out base_e.herkunftskennzeichen, false);
			switch (Xsd.Choice(true, A2063.einheit, A2063.kwbezugsgroesse))
			{
				case 1:
					Xsd.Element<EinheitA2063>(A2063.einheit, einheit_type, out base_e.einheit, true);
					break;
				case 2:
					Xsd.ComplexType_Begin(false);
					Xsd.Element<string>(A2063.parameterlistenkennung, pl_parameterlistenkennung_type, out base_e.parameterlistenkennung, true);
					Xsd.Element<string>(A2063.parameterkennung, pl_parameterkennung_type, out base_e.parameterkennung, true);
					Xsd.ComplexType_End();
					Xsd.Element_End(A2063.kwbezugsgroesse);
					break;
			}
			base_e.kennwerte = kw_kennwerte_group();
			Xsd.Element<EK_ZuordnungBeimElement>(A2063.zuordnungen, ek_zuordnungenbeimelement_type, out base_e.zuordnungen, false);
			return base_e;
		}

		/// <summary>
		/// Reads the required element list with at least one element. Each element has an idnr
		/// attribute, its properties and a required komponenten list with at least one component. A
		/// component is one of seven kinds, and each kind fills its own subclass of Komponente. For
		/// every kind an optional condition and a required aktiv flag are read afterwards.
		/// </summary>
		protected List<EK_Element> ek_elemente_group()
		{
			List<EK_Element> list = null;
			Xsd.Element_Begin(A2063.elemente, true);
			Xsd.ComplexType_Begin(false);
			while (Xsd.Element_Begin(A2063.element, (list == null)))
			{
				EK_Element elem = new EK_Element();
				Xsd.Attrib<string>(A2063.idnr, ek_idnrinklmfv_type, out elem.idnr, true);
				Xsd.ComplexType_Begin(false);
				elem.eigenschaften = ek_elementeigenschaften_group();
				Xsd.Element_Begin(A2063.komponenten, true);
				Xsd.ComplexType_Begin(false);
				while (Xsd.Element_Begin(A2063.komponente, (elem.komponenten == null)))
				{
					Xsd.ComplexType_Begin(false);
					EK_Element.Komponente komp = null;
					// The text, vorbemerkung, position, free-component and element branches read
					// their content here and close the chosen element by name; warnung and
					// lokalevariable go through Xsd.Element instead.
					switch (Xsd.Choice(true, A2063.text, A2063.warnung, A2063.lokalevariable, A2063.vorbemerkung, A2063.position, A2063.freiekomponente, A2063.element))
					{
						case 1:
							Xsd.ComplexType_Begin(false);
							EK_Element.KomponenteText ltxt = new EK_Element.KomponenteText();
							Xsd.Element<EK_Element.KomponenteText.Art>(A2063.type, ek_komponente_texttype_type, out ltxt.type, true);
							Xsd.Element<string>(A2063.stichwort, text60_type, out ltxt.stichwort, true);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.text);
							komp = ltxt;
							break;
						case 2:
							EK_Element.KomponenteWarnung warn = new EK_Element.KomponenteWarnung();
							Xsd.Element<string>(A2063.warnung, ek_komponentewarnung_type, out warn.warnung, true);
							komp = warn;
							break;
						case 3:
							EK_Element.KomponenteLokaleVariable lokv = new EK_Element.KomponenteLokaleVariable();
							Xsd.Element<EK_LokaleVariable>(A2063.lokalevariable, ek_lokalevariable_type, out lokv.lokalevariable, true);
							komp = lokv;
							break;
						case 4:
							Xsd.ComplexType_Begin(false);
							EK_Element.KomponenteVorbemerkung vb = new EK_Element.KomponenteVorbemerkung();
							Xsd.Element<string>(A2063.lbkennung, lb_kennung_type, out vb.lbkennung, true);
							Xsd.Element<int>(A2063.lbversion, lb_versionsnummer_type, out vb.lbversion, true);
							Xsd.Element<PosNummerA2063>(A2063.posnr, lb_posnr_ref_type, out vb.posnr, true);
							PositionA2063.PositionsHerkunft ph;
							// The origin mark is copied only when present, so an absent one leaves
							// the field as the object was created.
							if (Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out ph, false))
							{
								vb.herkunftskennzeichen = ph;
							}
							ek_komponente_text_group(out vb.stichwort, out vb.langtext);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.vorbemerkung);
							komp = vb;
							break;
						case 5:
							Xsd.ComplexType_Begin(false);
							EK_Element.KomponentePosition pos = new EK_Element.KomponentePosition();
							Xsd.Element<string>(A2063.lbkennung, lb_kennung_type, out pos.lbkennung, true);
							Xsd.Element<int>(A2063.lbversion, lb_versionsnummer_type, out pos.lbversion, true);
							Xsd.Element<PosNummerA2063>(A2063.posnr, lb_posnr_ref_type, out pos.posnr, true);
							PositionA2063.PositionsHerkunft ph2;
							if (Xsd.Element<PositionA2063.PositionsHerkunft>(A2063.herkunftskennzeichen, herkunftskennzeichen_type, out ph2, false))
							{
								pos.herkunftskennzeichen = ph2;
							}
							ek_komponente_text_group(out pos.stichwort, out pos.langtext);
							ek_komponente_mengepreis_group(out pos.einheit, out pos.menge, out pos.ehpreis);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.position);
							komp = pos;
							break;
						case 6:
							Xsd.ComplexType_Begin(false);
							EK_Element.KomponenteFrei freiekompo = new EK_Element.KomponenteFrei();
							Xsd.Element<string>(A2063.kennung, ek_freiekomponentekennung_type, out freiekompo.kennung, false);
							Xsd.Element<string>(A2063.nr, ek_freiekomponentenr_type, out freiekompo.nr, false);
							ek_komponente_text_group(out freiekompo.stichwort, out freiekompo.langtext);
							ek_komponente_mengepreis_group(out freiekompo.einheit, out freiekompo.menge, out freiekompo.ehpreis);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.freiekomponente);
							komp = freiekompo;
							break;
						case 7:
							Xsd.ComplexType_Begin(false);
							// An element component refers to another element by an optional
							// catalogue identifier and a required id, with a quantity expression.
							EK_Element.KomponenteElement elkompo = new EK_Element.KomponenteElement();
							Xsd.Element<string>(A2063.aekkennung, aek_kennung_type, out elkompo.aekkennung, false);
							Xsd.Element<string>(A2063.idnr, ek_idnrinklmfv_type, out elkompo.idnr, true);
							Xsd.Element<EK_Berechnungsansatz>(A2063.menge, ek_berechnungsansatz_type, out elkompo.menge, true);
							Xsd.ComplexType_End();
							Xsd.Element_End(A2063.element);
							komp = elkompo;
							break;
					}
					// Condition and aktiv belong to the komponente and come after its chosen
					// child. The component is added only when a listed kind was read.
					if (komp != null)
					{
						Xsd.Element<LargeString>(A2063.bedingung, mebe_bedingung_type, out komp.bedingung, false);
						Xsd.Element<bool>(A2063.aktiv, Xsd.Boolean, out komp.aktiv, true);
						Xsd.ComplexType_End();
						Xsd.Element_End(A2063.komponente);
						elem.komponenten = elem.komponenten ?? new List<EK_Element.Komponente>();
						elem.komponenten.Add(komp);
					}
				}
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.komponenten);
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.element);
				list = list ?? new List<EK_Element>();
				list.Add(elem);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.elemente);
			return list;
		}

		protected string ek_komponentewarnung_type()
		{
			return text60_type();
		}

		protected string ek_freiekomponentekennung_type()
		{
			return text60_type();
		}

		protected string ek_freiekomponentenr_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Keyword group plus long text through the albl variant, shared by vorbemerkung, position
		/// and free components.
		/// </summary>
		protected void ek_komponente_text_group(out StichwortA2063 stichwort, out LargeStringA2063 langtext)
		{
			stichwort = stichwort_group();
			Xsd.Element<LargeStringA2063>(A2063.langtext, langtext_albl_type, out langtext, false);
		}

		/// <summary>
		/// Unit and quantity expression are required; the unit price is optional.
		/// </summary>
		protected void ek_komponente_mengepreis_group(out EinheitA2063 einheit, out EK_Berechnungsansatz menge, out EhPreisA2063 ehPreisA2063)
		{
			Xsd.Element<EinheitA2063>(A2063.einheit, einheit_type, out einheit, true);
			Xsd.Element<EK_Berechnungsansatz>(A2063.menge, ek_berechnungsansatz_type, out menge, true);
			Xsd.Element<EhPreisA2063>(A2063.ehpreis, betragmitpreisanteilen_type, out ehPreisA2063, false);
		}

		/// <summary>
		/// Maps "Ü1", "Ü2", "Ü3" and "Text"; any other string falls back to UE1 without a report.
		/// </summary>
		protected EK_Element.KomponenteText.Art ek_komponente_texttype_type()
		{
			EK_Element.KomponenteText.Art teiluAg;
			switch (Xsd.String())
			{
				case "Ü1":
					teiluAg = EK_Element.KomponenteText.Art.UE1;
					break;
				case "Ü2":
					teiluAg = EK_Element.KomponenteText.Art.UE2;
					break;
				case "Ü3":
					teiluAg = EK_Element.KomponenteText.Art.UE3;
					break;
				case "Text":
					teiluAg = EK_Element.KomponenteText.Art.Text;
					break;
				default:
					teiluAg = EK_Element.KomponenteText.Art.UE1;
					break;
			}
			return teiluAg;
		}

		/// <summary>
		/// IFC entity name of 1 to 60 characters that must begin with "Ifc", compared
		/// case-sensitively: "IfcWall" passes, while "Wall" and "ifcWall" are reported.
		/// </summary>
		protected string ifc_entity_type()
		{
			string value = text60_type();
			if ((value == null)
				|| (!Regex.IsMatch(value, "^Ifc.*")))
			{
				Xsd.SendError("ifc-entity.type (intern)",
						Error.MsgTypeId.Fatal,
						"Ungültiger ifc-entity.type {0}!", value);
			}
			return value;
		}

		protected string ifc_predefinedtype_type()
		{
			return text60_type();
		}

		protected string ifc_objecttype_type()
		{
			return text60_type();
		}

		protected string ifc_propertyname_type()
		{
			return text60_type();
		}

		/// <summary>
		/// Property reference of an IFC reference: optional entity and set, required property name.
		/// No complex-type frame is opened here, because the caller wraps it.
		/// </summary>
		protected Pl_Parameterliste.IfcPropertyReferenz ifc_psetqto_group()
		{
			Pl_Parameterliste.IfcPropertyReferenz rr = new Pl_Parameterliste.IfcPropertyReferenz();

			Xsd.Element<string>(A2063.entity, ifc_entity_type, out rr.entity, false);
			Xsd.Element<string>(A2063.set, ifc_set_type, out rr.set, false);
			Xsd.Element<string>(A2063.property, ifc_propertyname_type, out rr.property, true);

			return rr;
		}

		protected string ifc_set_type()
		{
			return text60_type();
		}
		
		/// <summary>
		/// IFC identifier: normalised text of 0 to 255 characters.
		/// </summary>
		protected string Ifc_Identifier_type()
		{
			string value = Xsd.NormalizedString(Whitespace.WsReplace);
			Xsd.StringMinMax(value, 0, 255);
			return value;
		}

		/// <summary>
		/// Reads consecutive ifcelementinstanz siblings without a wrapping element and returns null
		/// when none follows. Each entry has a file name and an IFC id.
		/// </summary>
		protected List<IfcElementInstanz> ifc_instanzlink_group()
		{
			List<IfcElementInstanz> idList = null;

			while (Xsd.Element_Begin(A2063.ifcelementinstanz, false))
			{
				Xsd.ComplexType_Begin(false);
				IfcElementInstanz info = new IfcElementInstanz();
				Xsd.Element<string>(A2063.dateiname, dateiname_type, out info.dateiname, true);
				Xsd.Element<string>(A2063.ifcid, Ifc_Identifier_type, out info.ifcid, true);
				Xsd.ComplexType_End();
				Xsd.Element_End(A2063.ifcelementinstanz);

				idList = idList ?? new List<IfcElementInstanz>();
				idList.Add(info);
			}

			return idList;
		}

		#endregion
	}
}
