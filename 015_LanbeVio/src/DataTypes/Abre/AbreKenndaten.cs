/*
 * Holds the header data of an Abre project: codes, four parties each as company and person,
 * currency, the offer reference and its dates, and the contract-level AuftragsKenndaten. The
 * default constructor fills every field with an empty or default value, the copy constructor goes
 * through Update, and IsEqual compares the fields one by one.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.DataTypes.Abre;

public class AbreKenndaten
{
    public string LvCode;
    public string Vorhaben;
    public string AuftragCode;

    public AuftragsKenndaten AuftragsKenndaten;

    public ContactInfoFirma AuftraggeberFirma;
    public ContactInfoFirma VergebendeStelleFirma;
    public ContactInfoFirma LvErstellerFirma;
    public ContactInfoFirma AuftragnehmerFirma;

    public ContactInfoPerson AuftraggeberPerson;
    public ContactInfoPerson VergebendeStellePerson;
    public ContactInfoPerson LvErstellerPerson;
    public ContactInfoPerson AuftragnehmerPerson;

    public string Currency;

    public LvAngebotsbezug Angebotsbezug;
    public AvaDateTime AngebotsfristDate;
    public AvaDateTime PreisbasisDate;

    /// <summary>
    /// Every reference field gets an instance, so Update and IsEqual can call members without null
    /// checks; the currency defaults to "EUR" and Angebotsbezug to Angebotsfrist.
    /// </summary>
    public AbreKenndaten()
    {
        LvCode = "";
        Vorhaben = "";
        AuftragCode = "";
            
        AuftragsKenndaten = new AuftragsKenndaten("", null, null);
            
        AuftraggeberFirma = new ContactInfoFirma();
        AuftraggeberPerson = new ContactInfoPerson();
        VergebendeStelleFirma = new ContactInfoFirma();
        VergebendeStellePerson = new ContactInfoPerson();
        LvErstellerFirma = new ContactInfoFirma();
        LvErstellerPerson = new ContactInfoPerson();
        AuftragnehmerFirma = new ContactInfoFirma();
        AuftragnehmerPerson = new ContactInfoPerson();

        Currency = "EUR";

        Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
        AngebotsfristDate = new AvaDateTime();
        PreisbasisDate = new AvaDateTime();
    }

    /// <summary>
    /// ak must not be null, because Update reads its fields directly.
    /// </summary>
    public AbreKenndaten(AbreKenndaten ak)
    {
        Update(ak);
    }

    /// <summary>
    /// Nested objects are replaced by new instances built from ak's, so afterwards this object does
    /// not hold ak's own instances; strings, the currency and Angebotsbezug are assigned directly.
    /// </summary>
    public void Update(AbreKenndaten ak)
    {
        LvCode = ak.LvCode;
        Vorhaben = ak.Vorhaben;
        AuftragCode = ak.AuftragCode;
            
        AuftragsKenndaten = new AuftragsKenndaten(ak.AuftragsKenndaten);

        AuftraggeberFirma = new ContactInfoFirma(ak.AuftraggeberFirma);
        AuftraggeberPerson = new ContactInfoPerson(ak.AuftraggeberPerson);
        VergebendeStelleFirma = new ContactInfoFirma(ak.VergebendeStelleFirma);
        VergebendeStellePerson = new ContactInfoPerson(ak.VergebendeStellePerson);
        LvErstellerFirma = new ContactInfoFirma(ak.LvErstellerFirma);
        LvErstellerPerson = new ContactInfoPerson(ak.LvErstellerPerson);
        AuftragnehmerFirma = new ContactInfoFirma(ak.AuftragnehmerFirma);
        AuftragnehmerPerson = new ContactInfoPerson(ak.AuftragnehmerPerson);

        Currency = ak.Currency;

        Angebotsbezug = ak.Angebotsbezug;
        AngebotsfristDate = new AvaDateTime( ak.AngebotsfristDate);
        PreisbasisDate = new AvaDateTime( ak.PreisbasisDate);
    }
        
    /// <summary>
    /// Lists the main AuftragsKenndaten first, then the Kenndaten of each Zusatzauftrag in
    /// collection order, with no filter on active ones. As a side effect, each Zusatzauftrag's
    /// Kenndaten gets its Auftragsnummer set to that Zusatzauftrag's number.
    /// </summary>
    public AuftragsKenndatenCollection GetAuftragsKenndatenList(ZusatzAuftragCol zaCol)
    {
        AuftragsKenndatenCollection akdCol = new AuftragsKenndatenCollection{AuftragsKenndaten};

        foreach (Zusatzauftrag za in zaCol)
        {
            za.Kenndaten.Auftragsnummer = za.Number;
            akdCol.Add(za.Kenndaten);
        }
            
        return akdCol;
    }

    /// <summary>
    /// Null gives false. Strings and the currency compare exactly, including case, and nested
    /// objects use their own IsEqual, so this instance's nested fields must not be null.
    /// </summary>
    public bool IsEqual(AbreKenndaten ak)
    {
        if(ak == null) { return false; }

        return
            this.LvCode == ak.LvCode &&
            this.Vorhaben == ak.Vorhaben &&
            this.AuftragCode == ak.AuftragCode &&
            
            AuftragsKenndaten.IsEqual( ak.AuftragsKenndaten) &&

            AuftraggeberFirma.IsEqual(ak.AuftraggeberFirma) &&
            AuftraggeberPerson.IsEqual(ak.AuftraggeberPerson) &&
            VergebendeStelleFirma.IsEqual(ak.VergebendeStelleFirma) &&
            VergebendeStellePerson.IsEqual(ak.VergebendeStellePerson) &&
            LvErstellerFirma.IsEqual(ak.LvErstellerFirma) &&
            LvErstellerPerson.IsEqual(ak.LvErstellerPerson) &&
            AuftragnehmerFirma.IsEqual(ak.AuftragnehmerFirma) &&
            AuftragnehmerPerson.IsEqual(ak.AuftragnehmerPerson) &&

            Currency == ak.Currency &&
            
            Angebotsbezug == ak.Angebotsbezug &&
            AngebotsfristDate.IsEqual(ak.AngebotsfristDate) &&
            PreisbasisDate.IsEqual(ak.PreisbasisDate);
    }



}
