/*
 * Turns an invoice and its calculated sums into named text variables, and turns a project's key
 * data into further named variables. SetCalculatedRechnung builds a new invoice collection on the
 * given TextVariables, formatting amounts through Params. It then appends numbered entries for
 * earlier invoice amounts. Last, it calls InitDescriptions, which attaches readable descriptions
 * to the keys it knows. SetLvVariables replaces the local user variables and the project
 * variables, then adds contact variables for four parties. The private key constants are shared by
 * item creation and description lookup, so a key renamed in one place must match in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using AVULib = LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Config;
using LanbeVio.DataTypes.Preis;
using AVAAbrechnung.Logics.Calculation;
using LargeString = LanbeVio.DataTypes.Pos.Text.LargeString;
using LanbeVio.Logics;

namespace AVAAbrechnung.DataTypes
{
	/// <summary>
	/// The Key constants are the variable names under which each value is stored in the
	/// collections. Both methods shown are static and write only to the TextVariables instance
	/// passed in.
	/// </summary>
	class TextVariablesAbre : TextVariables
	{

		//Rechnungstyp
		private const string KeyRechnungsTyp = "Rechnungstyp";

		//RNummer
		private const string KeyRechnungsnummer = "RNummer";

		//RNummerInt
		private const string KeyRechnungsnummerInternal = "RNummerInt";

		//RNummerExt
		private const string KeyRechnungsnummerExternal = "RNummerExt";

		//RDatum
		private const string KeyRechnungsdatum = "RDatum";

		//REingang
		private const string KeyRechnungseingang = "REingang";

		//Rechnungskommentar
		private const string KeyRechnungskommentar = "Rechnungskommentar";

		//RStSatz
		private const string KeySteuerSatz = "RStSatz";

		//RlProz
		private const string KeyRuecklassProzent = "RlProz";

		//RlBetrag
		private const string KeyRuecklassBetrag = "RlBetrag";

		//SstText
		private const string KeySicherstellungText = "SstText";

		//SstBetrag
		private const string KeySicherstellungBetrag = "SstBetrag";

		// TrText_1
		private const string KeyTrText = "TrText_";

		// TrBrutto_1
		private const string KeyTrBrutto = "TrBrutto_";

		// TrTotal
		private const string KeyTrTotal = "TrTotal";

		//RSumNetto
		private const string KeySummeNetto = "RSumNetto";

		//RSumNettoOrg
		private const string KeySummeNettoOriginal = "RSumNettoOrg";

		//RAufAbNetto
		private const string KeySummeNettoAbschlaege = "RAufAbNetto";

		//RAnNetto
		private const string KeyGesamtanspruchNetto = "RAnNetto";

		//RAnSteuer
		private const string KeyGesamtanspruchSteuer = "RAnSteuer";

		//RAnBrutto
		private const string KeyGesamtanspruchBrutto = "RAnBrutto";

		//RDirNetto
		private const string KeyDirektanspruchNetto = "RDirNetto";

		//RDirSteuer
		private const string KeyDirektanspruchSteuer = "RDirSteuer";

		//RDirBrutto
		private const string KeyDirektanspruchBrutto = "RDirBrutto";

		//RNanNetto
		private const string KeyNeuAnweisbarNetto = "RNanNetto";

		//RNanSteuer
		private const string KeyNeuAnweisbarSteuer = "RNanSteuer";

		//RNanBrutto
		private const string KeyNeuAnweisbarBrutto = "RNanBrutto";

		// RBetragBrutto
		private const string KeyRechnungsbetragBrutto = "RBetragBrutto";

		// RBetragNetto
		private const string KeyRechnungsbetragNetto = "RBetragNetto";

		// RBetragSteuer
		private const string KeyRechnungsbetragSteuer = "RBetragSteuer";

		// RZahlungsziel
		private const string KeyRechnungZahlungsziel = "RZahlungsziel";

		// RFälligkeit
		private const string KeyRechnungFaelligkeit = "RFälligkeit";

		// RSkontoZahlungsziel
		private const string KeyRechnungSkontoZahlungsziel = "RSkontoZahlungsziel";

		// RSkontoBasis
		private const string KeyRechnungSkontoBasis = "RSkontoBasis";

		// RSkontoProzent
		private const string KeyRechnungSkontoProzent = "RSkontoProzent";

		// RSkontoBetrag
		private const string KeyRechnungSkontoBetrag = "RSkontoBetrag";

		/// <summary>
		/// Each call replaces the whole CalculatedRechnungVariables collection. A null r or cr
		/// yields empty strings for most entries. A few entries still get a formatted default
		/// instead: the tax rate falls back to 20 and the retention percent to zero. p is read
		/// without a null check, so it must not be null.
		/// </summary>
		public static void SetCalculatedRechnung(TextVariables tv, Rechnung r, CalculatedRechnung cr, CalculatedRechnung crOriginal, Params p)
		{
			// Items appear in initializer order. The tax rate uses only the first entry of
			// cr.Co.Taxes and is formatted with two decimals.
			tv.CalculatedRechnungVariables = new VariableCollection()
			{
				//Typ
				new VariableItem(TextVariablesAbre.KeyRechnungsTyp, r?.RechnungsTyp.ToString() ?? ""),

				//Nr
				new VariableItem(TextVariablesAbre.KeyRechnungsnummer, r?.Id.ToString() ?? ""),

				//Nr
				new VariableItem(TextVariablesAbre.KeyRechnungsnummerInternal, r?.RechnungsNumberInternal ?? ""),

				//Nr
				new VariableItem(TextVariablesAbre.KeyRechnungsnummerExternal, r?.RechnungsNumberExternal ?? ""),

				//Datum
				new VariableItem(TextVariablesAbre.KeyRechnungsdatum, r?.Rechnungsdatum.ToShortDateString() ?? ""),

				//Eingang
				new VariableItem(TextVariablesAbre.KeyRechnungseingang, r!=null && r.Rechnungseingang.IsValid() ? r.Rechnungseingang.ToShortDateString() : ""),

				//Kommentar
				new VariableItem(TextVariablesAbre.KeyRechnungskommentar, r?.Kommentar ?? (LargeString)""),

				//Steuersatz
				new VariableItem(TextVariablesAbre.KeySteuerSatz,ConvertUtils.DecimalToString(cr?.Co.Taxes[0].Value??20m, p.NfpMengen,2))
					{
						DataType = AvaDataType.Decimal
					},

				//Summe netto
				new VariableItem(TextVariablesAbre.KeySummeNetto, cr?.Summen.GesamtanspruchOhneAbzuege.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Summe netto - Original
				new VariableItem(TextVariablesAbre.KeySummeNettoOriginal, crOriginal?.Summen.GesamtanspruchOhneAbzuege.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Summe netto Auf- und Abschlüge
				new VariableItem(TextVariablesAbre.KeySummeNettoAbschlaege,
				(
					PreisClass.SubtractPreis((cr?.Summen.RechnungGesamtanspruchNetto ?? new PreisClass()),
					(cr?.Summen.GesamtanspruchOhneAbzuege ?? new PreisClass()), false)
				).GetGesamtpreisString(p))
					{
						// RAufAbNetto is derived as total claim net minus the sum without
						// deductions. For example, 1200 minus 1000 gives 200. With cr null, both
						// operands are new PreisClass objects, so the entry still gets a formatted
						// value rather than an empty string.
						DataType = AvaDataType.Numeric
					},

				//Gesamtanpruch netto
				new VariableItem(TextVariablesAbre.KeyGesamtanspruchNetto,(cr?.Summen.RechnungGesamtanspruchNetto.GetGesamtpreisString(p) ?? ""))
					{
						// RAnNetto is read directly from the sums, while its tax entry below is
						// computed rather than stored.
						DataType = AvaDataType.Numeric
					},

				//Gesamtanpruch steuer
				new VariableItem(TextVariablesAbre.KeyGesamtanspruchSteuer,
				(
					PreisClass.SubtractPreis((cr?.Summen.RechnungGesamtanspruchBrutto ?? new PreisClass()),
					(cr?.Summen.RechnungGesamtanspruchNetto ?? new PreisClass()), false)
				).GetGesamtpreisString(p))
					{
						// RAnSteuer is derived as gross minus net. For example, 1200 gross minus
						// 1000 net gives 200 tax.
						DataType = AvaDataType.Numeric
					},

				//Gesamtanpruch brutto
				new VariableItem(TextVariablesAbre.KeyGesamtanspruchBrutto, cr?.Summen.RechnungGesamtanspruchBrutto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Direktanpruch netto
				new VariableItem(TextVariablesAbre.KeyDirektanspruchNetto, cr?.Summen.RechnungssummeDirektanspruchNetto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Direktanpruch steuer
				new VariableItem(TextVariablesAbre.KeyDirektanspruchSteuer,
				(
					PreisClass.SubtractPreis((cr?.Summen.RechnungssummeDirektanspruchBrutto ?? new PreisClass()),
					(cr?.Summen.RechnungssummeDirektanspruchNetto ?? new PreisClass()), false)
				).GetGesamtpreisString(p))
					{
						// RDirSteuer is derived the same way, as direct-claim gross minus
						// direct-claim net.
						DataType = AvaDataType.Numeric
					},

				//Direktanpruch brutto
				new VariableItem(TextVariablesAbre.KeyDirektanspruchBrutto,cr?.Summen.RechnungssummeDirektanspruchBrutto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Rücklass %
				new VariableItem(TextVariablesAbre.KeyRuecklassProzent,ConvertUtils.DecimalToString(r?.Settings.RuecklassValue??Decimal.Zero, p.NfpMengen))
					{
						DataType = AvaDataType.Decimal
					},

				//Rücklass €
				new VariableItem(TextVariablesAbre.KeyRuecklassBetrag, cr?.Summen.Ruecklass.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Sicherstellung Text
				new VariableItem(TextVariablesAbre.KeySicherstellungText, r?.Settings.SicherstellungText ?? ""),

				//Sicherstellung €
				new VariableItem(TextVariablesAbre.KeySicherstellungBetrag, ConvertUtils.DecimalToString(r?.Settings.SicherstellungValue ?? 0, p.NfpPreise, null) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Neu anwesibar netto
				new VariableItem(TextVariablesAbre.KeyNeuAnweisbarNetto, cr?.Summen.RechnungssummeNeuAnweisbarNetto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Neu anwesibar steuer
				new VariableItem(TextVariablesAbre.KeyNeuAnweisbarSteuer,
				(
					PreisClass.SubtractPreis((cr?.Summen.RechnungssummeNeuAnweisbarBrutto) ?? new PreisClass(),
					(cr?.Summen.RechnungssummeNeuAnweisbarNetto) ?? new PreisClass(), false)
				).GetGesamtpreisString(p))
					{
						// RNanSteuer is again gross minus net. By contrast, RBetragSteuer further
						// down reads RechnungsbetragInklSkontoTaxSum directly instead of
						// subtracting.
						DataType = AvaDataType.Numeric
					},

				//Neu anwesibar brutto
				new VariableItem(TextVariablesAbre.KeyNeuAnweisbarBrutto, cr?.Summen.RechnungssummeNeuAnweisbarBrutto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Rechnungsbetrag brutto
				new VariableItem(TextVariablesAbre.KeyRechnungsbetragBrutto, cr?.Summen.RechnungsbetragInklSkontoBrutto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Rechnungsbetrag netto
				new VariableItem(TextVariablesAbre.KeyRechnungsbetragNetto, cr?.Summen.RechnungsbetragInklSkontoNetto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Rechnungsbetrag steuer
				new VariableItem(TextVariablesAbre.KeyRechnungsbetragSteuer, cr?.Summen.RechnungsbetragInklSkontoTaxSum.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Zahlungsziel
				new VariableItem(TextVariablesAbre.KeyRechnungZahlungsziel, r?.Settings.Zahlungsziel.ToString() ?? ""),

				//Fälligkeit
				new VariableItem(TextVariablesAbre.KeyRechnungFaelligkeit, r!=null && r.Faelligkeitsdatum.IsValid() ? r.Faelligkeitsdatum.ToShortDateString() : ""),

				//Skonto - Basis
				new VariableItem(TextVariablesAbre.KeyRechnungSkontoBasis, cr?.Summen.GetSkontoBaseValue(r?.Settings.SkontoData).GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Skonto - Zahlungsziel
				new VariableItem(TextVariablesAbre.KeyRechnungSkontoZahlungsziel, r!=null && r.Settings.SkontoData.SkontoActive ?
					r.Settings.SkontoData.Zahlungsziel.ToString() : ""),

				//Skonto - Betrag
				new VariableItem(TextVariablesAbre.KeyRechnungSkontoBetrag, cr?.Summen.RechnungsbetragSkonto.GetGesamtpreisString(p) ?? "")
					{
						DataType = AvaDataType.Numeric
					},

				//Skonto - Prozentwert
				new VariableItem(TextVariablesAbre.KeyRechnungSkontoProzent,ConvertUtils.DecimalToString(r!=null && r.Settings.SkontoData.SkontoActive ? r.Settings.SkontoData.Value : Decimal.Zero, p.NfpPreise,2)+"%")
					{
						DataType = AvaDataType.Decimal
					},

			};
			// The numbered earlier-invoice entries and TrTotal exist only when cr is present.
			// InitDescriptions later skips their descriptions when they are missing.
			if (cr != null)
			{
				// Numbering starts at 1 and has no gaps, because InitDescriptions probes TrText_1,
				// TrText_2 and so on, and stops at the first missing number.
				int i = 1;
				// Each pair yields two items: the key becomes the title and the value's Brutto
				// becomes the amount. For example, two earlier invoices produce TrText_1,
				// TrBrutto_1, TrText_2 and TrBrutto_2.
				foreach (var kvp in cr.Summen.PreviousRechnungsbetraege)
				{
					tv.CalculatedRechnungVariables.Add(new VariableItem(KeyTrText + i.ToString(), kvp.Key));
					// This amount is formatted with the price format at two decimals via
					// ConvertUtils, not with GetGesamtpreisString as the other sums are.
					tv.CalculatedRechnungVariables.Add(new VariableItem(KeyTrBrutto + i.ToString(), ConvertUtils.DecimalToString(kvp.Value.Brutto, p.NfpPreise,2)));
					i++;
				}
				// The total comes from RechnungssummeBereitsAngewiesen, not from adding up the
				// numbered amounts above.
				tv.CalculatedRechnungVariables.Add(new VariableItem(KeyTrTotal, cr.Summen.RechnungssummeBereitsAngewiesen.GetGesamtpreisString(p)));
			}

			// This runs after every item, including the numbered ones, has been added, so the
			// numbered entries can receive descriptions.
			InitDescriptions(tv.CalculatedRechnungVariables);
		}

		/// <summary>
		/// Both UserVariablesLocal and ProjectVariables are replaced on each call. lvKd, its
		/// AuftragsKenndaten and config are dereferenced without null checks.
		/// </summary>
		public static void SetLvVariables(TextVariables tv, AbreKenndaten lvKd, ProjectConfig config)
		{
			//Kopiere die UserVariablen aus der ProjectConfig nur für die aktuelle Rechnung in ein TextVariablen-lokales Objekt
			tv.UserVariablesLocal = (VariableCollection)config.UserVariables.ItemCopy();

			// W.Druck looks up the currency by the ISO id stored in config.Currency. Angebotsfrist
			// is provided twice, once as date and time and once as date only.
			tv.ProjectVariables = new VariableCollection()
			{
				new("LV-Code", lvKd.LvCode),
				new("LV-Bezeichnung", lvKd.AuftragsKenndaten.LvBezeichnung),
				new VariableItem("W.ISO", config.Currency),
				new VariableItem("W.Druck", AVULib.LocalizationManager.GetCurrencyById(config.Currency).PrintAppearance),
				new("LV-Bearbeitungsstand", lvKd.AuftragsKenndaten.BearbeitungsstandDate.ToShortDateString()),
				new("Angebotsfrist",lvKd.AngebotsfristDate.ToDateTimeString()),
				new("Angebotsfrist.Datum", lvKd.AngebotsfristDate.ToShortDateString()),
				new("Bauvorhaben", lvKd.Vorhaben),
				new("Preisbasis", lvKd.PreisbasisDate.ToShortDateString())
			};

			// SetContactVariables receives tv.ProjectVariables, so these calls must follow its
			// assignment above. Otherwise they would fill a collection that is then replaced.
			TextVariables.SetContactVariables(tv.ProjectVariables,
								"LV-Ersteller",
								lvKd.LvErstellerFirma,
								lvKd.LvErstellerPerson);

			// Same prefix-based contact entries, here for the awarding body.
			TextVariables.SetContactVariables(tv.ProjectVariables,
								"VergebendeStelle",
								lvKd.VergebendeStelleFirma,
								lvKd.VergebendeStellePerson);

			// Same prefix-based contact entries, here for the client.
			TextVariables.SetContactVariables(tv.ProjectVariables,
								"Auftraggeber",
								lvKd.AuftraggeberFirma,
								lvKd.AuftraggeberPerson);

			// Same prefix-based contact entries, here for the contractor.
			TextVariables.SetContactVariables(tv.ProjectVariables,
								"Auftragnehmer",
								lvKd.AuftragnehmerFirma,
								lvKd.AuftragnehmerPerson);

		}

		/// <summary>
		/// Builds a key-to-description map, extends it with the numbered earlier-invoice keys, then
		/// sets Description on every item whose key is present. Items not in the map, such as type,
		/// number, dates, comment and skonto, are not given a description here.
		/// </summary>
		private static void InitDescriptions(VariableCollection rechnungCol)
		{
			// Add throws on a duplicate key. The numbered keys added below never collide with
			// these fixed ones, because none of the fixed keys starts with TrText_ or TrBrutto_.
			SortedDictionary<string, string> allDescriptions = new SortedDictionary<string, string>()
			{
				{TextVariablesAbre.KeySteuerSatz, "Umsatzsteuersatz"},
				{TextVariablesAbre.KeySummeNetto, "Summe Netto LV mit Korrekturen"},
				{TextVariablesAbre.KeySummeNettoOriginal, "Summe Netto LV"},
				{TextVariablesAbre.KeySummeNettoAbschlaege, "Summe Netto Auf- und Abschläge"},
				{TextVariablesAbre.KeyGesamtanspruchNetto, "Summe Netto inkl. Netto Auf- und Abschläge"},
				{TextVariablesAbre.KeyGesamtanspruchSteuer, "Summe Steuer inkl. Netto Auf- und Abschläge"},
				{TextVariablesAbre.KeyGesamtanspruchBrutto, "Summe Brutto inkl. Netto Auf- und Abschläge"},
				{TextVariablesAbre.KeyDirektanspruchNetto, "Summe Netto inkl. Netto Auf- und Abschläge und Rücklass"},
				{TextVariablesAbre.KeyDirektanspruchSteuer, "Summe Steuer inkl. Netto Auf- und Abschläge und Rücklass"},
				{TextVariablesAbre.KeyDirektanspruchBrutto, "Summe Brutto inkl. Netto Auf- und Abschläge und Rücklass"},
				{TextVariablesAbre.KeyRuecklassProzent, "Prozentwert des Rücklasses"},
				{TextVariablesAbre.KeyRuecklassBetrag, "Betrag des Rücklasses"},
				{TextVariablesAbre.KeySicherstellungText, "Beschreibung Sicherstellung (z.B. Haftbrief)"},
				{TextVariablesAbre.KeySicherstellungBetrag, "Betrag Sicherstellung"},
				{TextVariablesAbre.KeyTrTotal, "Summe Brutto bereits angewiesen"},
				{TextVariablesAbre.KeyNeuAnweisbarNetto, "Summe Netto inkl. Netto Auf- und Abschläge, Rücklass, abzgl. bereits angewiesen"},
				{TextVariablesAbre.KeyNeuAnweisbarSteuer, "Summe Steuer inkl. Netto Auf- und Abschläge, Rücklass, abzgl. bereits angewiesen\" "},
				{TextVariablesAbre.KeyNeuAnweisbarBrutto, "Summe Brutto inkl. Netto Auf- und Abschläge, Rücklass, abzgl. bereits angewiesen\" "},
				{TextVariablesAbre.KeyRechnungsbetragNetto, "Rechnungsbetrag Entgelt"},
				{TextVariablesAbre.KeyRechnungsbetragSteuer, "Rechnungsbetrag Steuer"},
				{TextVariablesAbre.KeyRechnungsbetragBrutto, "Rechnungsbetrag Brutto"},
			};

			// The probe numbering must start at 1, as in SetCalculatedRechnung.
			int nr = 1;
			string teilrechnungstitelkey = TextVariablesAbre.KeyTrText + nr.ToString();
			// The loop continues while TrText_n exists. For example, with three earlier invoices
			// it adds entries for 1 to 3 and stops when TrText_4 is not found.
			while (rechnungCol.Contains(teilrechnungstitelkey))
			{
				allDescriptions.Add(teilrechnungstitelkey, string.Format("Titel Teilrechnung {0}", nr));
				// The TrBrutto_n description is added on the assumption that it was created
				// together with TrText_n. The Contains check below still guards its use.
				allDescriptions.Add(TextVariablesAbre.KeyTrBrutto + nr.ToString(), string.Format("Betrag Teilrechnung {0}", nr));
				nr++;
				teilrechnungstitelkey = TextVariablesAbre.KeyTrText + nr.ToString();
			}

			// Iterating the SortedDictionary visits keys in sorted order, but only assignment
			// happens, so the order does not affect the result.
			foreach (var kv in allDescriptions)
			{
				// This check skips keys absent from the collection, such as TrTotal when cr was
				// null, before the indexer is used.
				if (rechnungCol.Contains(kv.Key))
				{
					rechnungCol[kv.Key].Description = kv.Value;
				}
			}
		}
	}
}
