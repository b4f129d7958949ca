/*
 * Holds the identifying data of a bill-of-quantities project: codes, title, a note, company and
 * person contacts for three roles, format-specific info blocks, allowed discounts, the pricing
 * procedure, three dates and the bid numbers. The default constructor fills the text fields with
 * empty strings and the nested objects with new blank instances. The copy constructor rebuilds
 * each nested object through that type's own copy constructor. IsEqual compares the two instances
 * field by field, using the nested types' own IsEqual methods.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Project.Kenndaten;
[Serializable]
public class LvKenndaten
{
    #region Fields

    public string LvCode;
    public string Vorhaben;
    public string LvBezeichnung;
    public string AuftragCode;
    public LargeString Notiz;
    public ContactInfoFirma AuftraggeberFirma;
    public ContactInfoFirma VergebendeStelleFirma;
    public ContactInfoFirma LvErstellerFirma;
    public ContactInfoPerson AuftraggeberPerson;
    public ContactInfoPerson VergebendeStellePerson;
    public ContactInfoPerson LvErstellerPerson;
    public ProjektInfoB2063 B2063Data;
    public ProjektInfoGaeb GaebData;
    public AllowedNachlaesse AllowedDiscounts;
    public Preisbildungsverfahren Preisbildung;
    public LvAngebotsbezug Angebotsbezug;
    public AvaDateTime AngebotsfristDate;
    public AvaDateTime PreisbasisDate;
    public AvaDateTime BearbeitungsstandDate;
    /// <summary>
    /// The default constructor assigns none of these four numbers, so a new instance starts with
    /// all of them at 0.
    /// </summary>
    public int Abaenderungsangebot;
    public int Alternativangebot;
    public int Bieternummer;
    public int ZusatzangebotsNumber;
    public List<ZusatzauftragKenndaten> Zusatzauftraege;

    #endregion

    #region Contructors

    public LvKenndaten()
    {
        LvCode = "";
        Vorhaben = "";
        LvBezeichnung = "";
        AuftragCode = "";
        Notiz = "";
        AuftraggeberFirma = new();
        VergebendeStelleFirma = new();
        LvErstellerFirma = new();
        AuftraggeberPerson = new();
        VergebendeStellePerson = new();
        LvErstellerPerson = new();
        B2063Data = new();
        // GaebData is constructed with a reference to this instance as its owner.
        GaebData = new(this);
        AllowedDiscounts = new();
        // A new instance starts with Preisangebotsverfahren as its pricing procedure and
        // Preisbasis as its offer reference.
        Preisbildung = Preisbildungsverfahren.Preisangebotsverfahren;
        Angebotsbezug = LvAngebotsbezug.Preisbasis;
        // All three dates start from the same constructor argument, false, whose meaning is
        // defined by AvaDateTime.
        AngebotsfristDate = new(false);
        PreisbasisDate = new(false);
        BearbeitungsstandDate = new(false);
    }

    /// <summary>
    /// Copies lvk's strings, enum values and ints directly. Contacts, info blocks, discounts and
    /// dates get new instances built by their copy constructors.
    /// </summary>
    public LvKenndaten(LvKenndaten lvk)
    {
        LvCode = lvk.LvCode;
        Vorhaben = lvk.Vorhaben;
        LvBezeichnung = lvk.LvBezeichnung;
        AuftragCode = lvk.AuftragCode;
        Notiz = lvk.Notiz;
        AuftraggeberFirma = new ContactInfoFirma(lvk.AuftraggeberFirma);
        AuftraggeberPerson = new ContactInfoPerson(lvk.AuftraggeberPerson);
        VergebendeStelleFirma = new ContactInfoFirma(lvk.VergebendeStelleFirma);
        VergebendeStellePerson = new ContactInfoPerson(lvk.VergebendeStellePerson);
        LvErstellerFirma = new ContactInfoFirma(lvk.LvErstellerFirma);
        LvErstellerPerson = new ContactInfoPerson(lvk.LvErstellerPerson);
        B2063Data = new ProjektInfoB2063(lvk.B2063Data);
        // The copied block gets the new instance as its owner, not lvk, so it refers back to the
        // copy.
        GaebData = new ProjektInfoGaeb(lvk.GaebData, this);
        AllowedDiscounts = new AllowedNachlaesse(lvk.AllowedDiscounts);
        Preisbildung = lvk.Preisbildung;
        Angebotsbezug = lvk.Angebotsbezug;
        AngebotsfristDate = new AvaDateTime(lvk.AngebotsfristDate);
        PreisbasisDate = new AvaDateTime(lvk.PreisbasisDate);
        BearbeitungsstandDate = new AvaDateTime(lvk.BearbeitungsstandDate);
        Abaenderungsangebot = lvk.Abaenderungsangebot;
        Alternativangebot = lvk.Alternativangebot;
        Bieternummer = lvk.Bieternummer;
        ZusatzangebotsNumber = lvk.ZusatzangebotsNumber;
        Zusatzauftraege = lvk.Zusatzauftraege;
    }

    #endregion


    #region methods

    /// <summary>
    /// Chains all checks with &amp;&amp;, so it returns false at the first mismatch. Plain strings
    /// use == (ordinal), while the note uses a current-culture comparison. The offer deadline
    /// passes true to AvaDateTime.IsEqual, whereas the price-basis and processing-state dates pass
    /// false.
    /// </summary>
    public bool IsEqual(LvKenndaten lvk)
    {
        return LvCode == lvk.LvCode &&
               Vorhaben == lvk.Vorhaben &&
                   LvBezeichnung == lvk.LvBezeichnung &&
                   AuftragCode == lvk.AuftragCode &&
                   LargeString.IsEqual(Notiz, lvk.Notiz, StringComparison.CurrentCulture) &&
                   AuftraggeberFirma.IsEqual(lvk.AuftraggeberFirma) &&
                   VergebendeStelleFirma.IsEqual(lvk.VergebendeStelleFirma) &&
                   LvErstellerFirma.IsEqual(lvk.LvErstellerFirma) &&
                   AuftraggeberPerson.IsEqual(lvk.AuftraggeberPerson) &&
                   VergebendeStellePerson.IsEqual(lvk.VergebendeStellePerson) &&
                   LvErstellerPerson.IsEqual(lvk.LvErstellerPerson) &&
                   B2063Data.IsEqual(lvk.B2063Data) &&
                   GaebData.IsEqual(lvk.GaebData) &&
                   AllowedDiscounts.IsEqual(lvk.AllowedDiscounts) &&
                   Preisbildung == lvk.Preisbildung &&
                   Angebotsbezug == lvk.Angebotsbezug &&
                   AngebotsfristDate.IsEqual(lvk.AngebotsfristDate, true) &&
                   PreisbasisDate.IsEqual(lvk.PreisbasisDate, false) &&
                   BearbeitungsstandDate.IsEqual(lvk.BearbeitungsstandDate, false) &&
                   Abaenderungsangebot == lvk.Abaenderungsangebot &&
                   Alternativangebot == lvk.Alternativangebot &&
                   Bieternummer == lvk.Bieternummer &&
                   ZusatzangebotsNumber == lvk.ZusatzangebotsNumber;
    }

    #endregion
}
