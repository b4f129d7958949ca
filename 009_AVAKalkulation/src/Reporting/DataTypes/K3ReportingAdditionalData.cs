/*
 * Turns one set of computed K3 values into display strings for a report and exposes them as string
 * properties plus one ordered column. All conversion happens once, in the constructor, through
 * DecimalToString with the number formats and digit counts taken from the print parameters.
 * Amounts (the B-suffixed values) use the price format with K3 price digits, and most share values
 * use the quantity format with K3 surcharge digits. K3ReportingColB then reads the B properties
 * back in a fixed row order, with blank rows in between.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using static LanbeVio.KalkGlobals;

namespace AVAKalkulation.Reporting.DataTypes;

public class K3ReportingAdditionalData
{
    /// <summary>
    /// Every value is read from the K3Data once here, so the strings are snapshots and later
    /// changes to that data are not reflected unless a new instance is built.
    /// </summary>
    public K3ReportingAdditionalData(K3Data values, DruckParams dp)
    {
        // Pairing rule for the lines below: a B-suffixed amount gets dp.NfpPreise with
        // DigitsK3Preis, and its share counterpart gets dp.NfpMengen with DigitsK3Zuschlag. A new
        // line should copy the pairing of the line it belongs with.
        L3B = values.L3BGewichtetesEntgelt.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L4AnteilUnproduktive = values.L4UnproduktiveZeitenAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L4BAnteilUnproduktive = values.L4BUnproduktiveZeitenSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L5BKvEntgelt = values.L5BKvEntgelt.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L6Ausserkollektivvertragliches = values.L6AusserKvEntgeltAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L6BAusserkollektivvertragliches = values.L6BAusserKvEntgeltSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L7Zulagen = values.L7ZulagenAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L7BZulagen = values.L7BZulagenSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L8Arbeitszeitzuschlage = values.L8ArbeitszeitzuschlaegeAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L8BArbeitszeitzuschlage = values.L8BArbeitszeitzuschlageSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L9BAbgabepAufwandsent = values.L9BAbgabepflichtigeAufwandsentschaedigung.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L10BAbgabepPersonalkosten = values.L10BAbgabeplichtigePersonalkosten.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L11BNichtAbgabepPersonalkosten = values.L11BNichtAbgabepflichtigePersonalkosten.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L12DirektePersonalnebenkosten = values.L12DirektePersonalnebenkostenAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L12BDirektePersonalnebenkosten = values.L12BDirektePersonalnebenkostenSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L13UmgelegtePersonalnebenkosten = values.L13UmgelegtePersonalnebenkostenAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L13BUmgelegtePersonalnebenkosten = values.L13BUmgelegtePersonalnebenkostenSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L14WeiterePersonalnebenkosten = values.L14WeiterePersonalnebenkostenAnteil.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L14BWeiterePersonalnebenkosten = values.L14BWeiterePersonalnebenkostenSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L15BPersonalkostenZurechnungen = values.L15BPersonalkostenZurechnungen.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L16Personalgemeinkosten = values.L16Personalgemeinkosten.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L16BPersonalgemeinkosten = values.L16BPersonalgemeinkosten.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L18Kosten = values.L18Kosten.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L19ABPersonalkostenGesamt = values.L19AbPersonalkostenGesamt.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L20GesamtzuschlagGemass = values.L20GesamtzuschlagAnteil.DecimalToString(dp.NfpMengen, DigitsK3Zuschlag);
        L20BGesamtzuschlagGemass = values.L20BGesamtzuschlagSumme.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L21BPreise = values.L21BPreise.DecimalToString(dp.NfpPreise, DigitsK3Preis);
        L22ABPersonalkostenGesamt = values.L22AbPersonalpreisGesamt.DecimalToString(dp.NfpPreise, DigitsK3Preis);
    }

    
    /// <summary>
    /// All properties have public setters. A value overwritten after construction also shows up in
    /// K3ReportingColB, because that list is rebuilt from the properties on every read.
    /// </summary>
    public string L3B { get; set; }

    public string L4AnteilUnproduktive { get; set; }
    public string L4BAnteilUnproduktive { get; set; }

    public string L5BKvEntgelt { get; set; }

    public string L6Ausserkollektivvertragliches { get; set; }
    public string L6BAusserkollektivvertragliches { get; set; }

    public string L7Zulagen { get; set; }
    public string L7BZulagen { get; set; }

    public string L8Arbeitszeitzuschlage { get; set; }
    public string L8BArbeitszeitzuschlage { get; set; }

    public string L9BAbgabepAufwandsent { get; set; }

    public string L10BAbgabepPersonalkosten { get; set; }

    public string L11BNichtAbgabepPersonalkosten { get; set; }

    public string L12DirektePersonalnebenkosten { get; set; }
    public string L12BDirektePersonalnebenkosten { get; set; }

    public string L13UmgelegtePersonalnebenkosten { get; set; }
    public string L13BUmgelegtePersonalnebenkosten { get; set; }

    public string L14WeiterePersonalnebenkosten { get; set; }
    public string L14BWeiterePersonalnebenkosten { get; set; }

    public string L15BPersonalkostenZurechnungen { get; set; }

    public string L16Personalgemeinkosten { get; set; }
    public string L16BPersonalgemeinkosten { get; set; }

    public string L18Kosten { get; set; }

    public string L19ABPersonalkostenGesamt { get; set; }

    public string L20GesamtzuschlagGemass { get; set; }
    public string L20BGesamtzuschlagGemass { get; set; }

    public string L21BPreise { get; set; }

    public string L22ABPersonalkostenGesamt { get; set; }

    /// <summary>
    /// Builds a new list on each access, with 23 entries. L3B through L16BPersonalgemeinkosten fill
    /// indexes 0 to 13, four empty strings fill 14 to 17, and L18Kosten through
    /// L22ABPersonalkostenGesamt fill 18 to 22. Only B values appear here, so share values such as
    /// L4AnteilUnproduktive are never part of this column. Anything that reads the column by
    /// position depends on this exact order and count, and dropping the blanks would move every
    /// later value up by four.
    /// </summary>
    public List<string> K3ReportingColB =>
    [
        L3B,
        L4BAnteilUnproduktive,
        L5BKvEntgelt,
        L6BAusserkollektivvertragliches,
        L7BZulagen,
        L8BArbeitszeitzuschlage,
        L9BAbgabepAufwandsent,
        L10BAbgabepPersonalkosten,
        L11BNichtAbgabepPersonalkosten,
        L12BDirektePersonalnebenkosten,
        L13BUmgelegtePersonalnebenkosten,
        L14BWeiterePersonalnebenkosten,
        L15BPersonalkostenZurechnungen,
        L16BPersonalgemeinkosten,
        "",
        "",
        "",
        "",
        L18Kosten,
        L19ABPersonalkostenGesamt,
        L20BGesamtzuschlagGemass,
        L21BPreise,
        L22ABPersonalkostenGesamt
    ];


}
