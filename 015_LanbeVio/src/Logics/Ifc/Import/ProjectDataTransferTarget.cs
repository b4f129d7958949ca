/*
 * Defines a fixed set of target fields as AvaEnumType instances and writes imported string values
 * into those fields. Each static property returns a fresh instance that carries its name, a
 * display text with underscores turned into dots, and a sort value. ApplyProperties goes through
 * the imported name/value pairs and finds each name in the transfer collection. It turns the
 * item's Target text back into a target through InitFromFullDisplay and passes every target other
 * than None to ApplyItem. ApplyItem assigns the value to the matching field of the Kenndaten
 * object or of the local bidder. The three date targets are parsed, and a parse failure is
 * reported through the AvaError object.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace LanbeVio.Logics.Ifc.Import;

/// <summary>
/// The constructor is private, so the static properties below are the only source of instances.
/// Each access builds a new object, so the == and != checks in ProjectDataTransferHandler can match
/// only through equality defined on AvaEnumType, never by reference.
/// </summary>
public class ProjectDataTransferTarget : AvaEnumType
{
    /// <summary>
    /// Used only to sort AllTypes. The values are grouped in hundreds per party: 100s Auftraggeber,
    /// 200s LvErsteller, 300s VergebendeStelle, 500s Bieter. Inside each group, the tens separate
    /// company, address and contact-person fields.
    /// </summary>
    private readonly int _value;
    
    /// <summary>
    /// Each call builds the whole list anew from the static properties, sorts it by _value and
    /// upcasts each entry to AvaEnumType.
    /// </summary>
    public override List<AvaEnumType> AllTypes
    {
        get
        {
            // Adding a target needs both a static property below and an entry in this list; a
            // target left out of the list does not appear in AllTypes.
            List<ProjectDataTransferTarget> all = [None,
                LvCode, Bauvorhaben, LvBezeichnung, AuftragCode,
                Auftraggeber_Firma_Name, Auftraggeber_Firma_Email, Auftraggeber_Firma_Telefon, Auftraggeber_Firma_Adresse_Strasse, Auftraggeber_Firma_Adresse_PLZ,
                Auftraggeber_Firma_Adresse_Land, Auftraggeber_Firma_Kontaktperson_Vorname, Auftraggeber_Firma_Kontaktperson_Nachname,
                LvErsteller_Firma_Name, LvErsteller_Firma_Email, LvErsteller_Firma_Telefon, LvErsteller_Firma_Adresse_Strasse, LvErsteller_Firma_Adresse_PLZ,
                LvErsteller_Firma_Adresse_Land, LvErsteller_Firma_Kontaktperson_Vorname, LvErsteller_Firma_Kontaktperson_Nachname,
                VergebendeStelle_Firma_Name, VergebendeStelle_Firma_Email, VergebendeStelle_Firma_Telefon, VergebendeStelle_Firma_Adresse_Strasse, VergebendeStelle_Firma_Adresse_PLZ,
                VergebendeStelle_Firma_Adresse_Land, VergebendeStelle_Firma_Kontaktperson_Vorname, VergebendeStelle_Firma_Kontaktperson_Nachname,
                Bieter_Firma_Name, Bieter_Firma_Email, Bieter_Firma_Telefon, Bieter_Firma_Adresse_Strasse, Bieter_Firma_Adresse_PLZ,
                Bieter_Firma_Adresse_Land, Bieter_Firma_Kontaktperson_Vorname, Bieter_Firma_Kontaktperson_Nachname,
                Bearbeitungsstand, Preisbasis, Angebotsfrist
            ];
            // OrderBy is a stable sort, so entries with the same value keep their list order.
            // Bieter_Firma_Kontaktperson_Nachname, Bearbeitungsstand, Preisbasis and Angebotsfrist
            // all have 521 and stay in that order at the end.
            return all.OrderBy(y => y._value).Select(y => (AvaEnumType)y).ToList();
        }
    }

    /// <summary>
    /// The second base argument is the display text. It is empty for "None"; otherwise every
    /// underscore becomes a dot, so "Auftraggeber_Firma_Adresse_PLZ" gives
    /// "Auftraggeber.Firma.Adresse.PLZ". The name itself is passed as both the first and the third
    /// argument.
    /// </summary>
    private ProjectDataTransferTarget(string name, int value) :base(name, name == "None" ? "" : name.Replace("_", "."), name)
    {
        _value = value;
    }

    /// <summary>
    /// Sort value 0 puts None first in AllTypes. ApplyProperties skips any property whose target
    /// resolves to None, so such a property is neither applied nor counted.
    /// </summary>
    public static ProjectDataTransferTarget None                                                { get { return new ProjectDataTransferTarget("None", 0); } }
    
    /// <summary>
    /// General LV fields with sort values 10 to 13; ApplyItem writes them directly to properties of
    /// the Kenndaten object.
    /// </summary>
    public static ProjectDataTransferTarget LvCode                                              { get { return new ProjectDataTransferTarget("LvCode", 10); } }
    public static ProjectDataTransferTarget Bauvorhaben                                         { get { return new ProjectDataTransferTarget("Bauvorhaben", 11); } }
    public static ProjectDataTransferTarget LvBezeichnung                                       { get { return new ProjectDataTransferTarget("LvBezeichnung", 12); } }
    public static ProjectDataTransferTarget AuftragCode                                         { get { return new ProjectDataTransferTarget("AuftragCode", 13); } }


    /// <summary>
    /// Client group. Values 100 to 102 are company fields, 110 to 112 address fields and 120 to 121
    /// contact-person fields. The LvErsteller, VergebendeStelle and Bieter groups below use the
    /// same pattern, offset by their own hundred.
    /// </summary>
    public static ProjectDataTransferTarget Auftraggeber_Firma_Name                             { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Name", 100); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Email                            { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Email", 101); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Telefon                          { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Telefon", 102); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Adresse_Strasse                  { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Adresse_Strasse", 110); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Adresse_PLZ                      { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Adresse_PLZ", 111); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Adresse_Land                     { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Adresse_Land", 112); } }
    
    public static ProjectDataTransferTarget Auftraggeber_Firma_Kontaktperson_Vorname            { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Kontaktperson_Vorname", 120); } }
    public static ProjectDataTransferTarget Auftraggeber_Firma_Kontaktperson_Nachname           { get { return new ProjectDataTransferTarget("Auftraggeber_Firma_Kontaktperson_Nachname", 121); } }

    /// <summary>
    /// LV-author group with sort values 200 to 221; ApplyItem writes it into LvErstellerFirma and
    /// LvErstellerPerson.
    /// </summary>
    public static ProjectDataTransferTarget LvErsteller_Firma_Name                              { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Name", 200); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Email                             { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Email", 201); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Telefon                           { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Telefon", 202); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Adresse_Strasse                   { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Adresse_Strasse", 210); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Adresse_PLZ                       { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Adresse_PLZ", 211); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Adresse_Land                      { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Adresse_Land", 212); } }
    
    public static ProjectDataTransferTarget LvErsteller_Firma_Kontaktperson_Vorname             { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Kontaktperson_Vorname", 220); } }
    public static ProjectDataTransferTarget LvErsteller_Firma_Kontaktperson_Nachname            { get { return new ProjectDataTransferTarget("LvErsteller_Firma_Kontaktperson_Nachname", 221); } }

    /// <summary>
    /// Awarding-body group with sort values 300 to 321; ApplyItem writes it into
    /// VergebendeStelleFirma and VergebendeStellePerson.
    /// </summary>
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Name                         { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Name", 300); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Email                        { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Email", 301); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Telefon                      { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Telefon", 302); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Adresse_Strasse              { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Adresse_Strasse", 310); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Adresse_PLZ                  { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Adresse_PLZ", 311); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Adresse_Land                 { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Adresse_Land", 312); } }
    
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Kontaktperson_Vorname        { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Kontaktperson_Vorname", 320); } }
    public static ProjectDataTransferTarget VergebendeStelle_Firma_Kontaktperson_Nachname       { get { return new ProjectDataTransferTarget("VergebendeStelle_Firma_Kontaktperson_Nachname", 321); } }

    /// <summary>
    /// Bidder group with sort values 500 to 521; unlike the other parties, ApplyItem writes it into
    /// the localBieter argument, not into the Kenndaten object.
    /// </summary>
    public static ProjectDataTransferTarget Bieter_Firma_Name                                   { get { return new ProjectDataTransferTarget("Bieter_Firma_Name", 500); } }
    public static ProjectDataTransferTarget Bieter_Firma_Email                                  { get { return new ProjectDataTransferTarget("Bieter_Firma_Email", 501); } }
    public static ProjectDataTransferTarget Bieter_Firma_Telefon                                { get { return new ProjectDataTransferTarget("Bieter_Firma_Telefon", 502); } }
    public static ProjectDataTransferTarget Bieter_Firma_Adresse_Strasse                        { get { return new ProjectDataTransferTarget("Bieter_Firma_Adresse_Strasse", 510); } }
    public static ProjectDataTransferTarget Bieter_Firma_Adresse_PLZ                            { get { return new ProjectDataTransferTarget("Bieter_Firma_Adresse_PLZ", 511); } }
    public static ProjectDataTransferTarget Bieter_Firma_Adresse_Land                           { get { return new ProjectDataTransferTarget("Bieter_Firma_Adresse_Land", 512); } }
    
    public static ProjectDataTransferTarget Bieter_Firma_Kontaktperson_Vorname                  { get { return new ProjectDataTransferTarget("Bieter_Firma_Kontaktperson_Vorname", 520); } }
    public static ProjectDataTransferTarget Bieter_Firma_Kontaktperson_Nachname                 { get { return new ProjectDataTransferTarget("Bieter_Firma_Kontaktperson_Nachname", 521); } }
    
    /// <summary>
    /// These three date targets share the sort value 521 with the last bidder entry, so their place
    /// in AllTypes comes only from their position in the list.
    /// </summary>
    public static ProjectDataTransferTarget Bearbeitungsstand                                   { get { return new ProjectDataTransferTarget("Bearbeitungsstand", 521); } }
    public static ProjectDataTransferTarget Preisbasis                                          { get { return new ProjectDataTransferTarget("Preisbasis", 521); } }
    public static ProjectDataTransferTarget Angebotsfrist                                       { get { return new ProjectDataTransferTarget("Angebotsfrist", 521); } }
}

/// <summary>
/// Static and stateless; all data comes in through the arguments, and the Kenndaten and bidder
/// objects are changed in place.
/// </summary>
public static class ProjectDataTransferHandler
{
    /// <summary>
    /// Returns how many imported properties were passed on to ApplyItem. That count includes date
    /// values that then fail to parse, because ApplyItem reports no success or failure. Example:
    /// properties {"A":"x","C":"z"}, where the collection maps "A" to the LvCode target and has no
    /// "C". The result is 1: "A" sets LvCode to "x", and "C" is skipped. When two properties map to
    /// the same target, the value enumerated later overwrites the earlier one.
    /// </summary>
    public static int ApplyProperties(LvKenndaten kd, BieterClass localBieter, ProjectDataTransferItemCollection transferInfo, 
        Dictionary<string, string> properties, AvaError ae)
    {
        var result = 0;
        foreach (var kvp in properties)
        {
            // Imported names with no matching transfer item are skipped without an error and are
            // not counted.
            if (transferInfo.Contains(kvp.Key))
            {
                // The item's Target text is turned back into a target object, with None as the
                // first argument and the out value discarded. The cast expects InitFromFullDisplay
                // to return a ProjectDataTransferTarget.
                var target = (ProjectDataTransferTarget)ProjectDataTransferTarget.InitFromFullDisplay(ProjectDataTransferTarget.None, transferInfo[kvp.Key].Target, out _);
                if (target != ProjectDataTransferTarget.None)
                {
                    ApplyItem(kd, localBieter, kvp.Value, target, ae);
                    // Counted right after ApplyItem returns, whether or not that call changed
                    // anything.
                    result += 1;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Checks the targets one after another; the first match assigns the string as is and returns.
    /// Only the three date targets convert the value. An empty string overwrites an existing value.
    /// Apart from the date parsing, nothing is caught. A null sub-object such as
    /// kd.AuftraggeberFirma.Adressdaten therefore throws NullReferenceException, which passes out
    /// through ApplyProperties and ends the loop there. A target that matches no branch has no
    /// effect.
    /// </summary>
    private static void ApplyItem(LvKenndaten kd, BieterClass localBieter, string value, ProjectDataTransferTarget target, AvaError ae)
    {
        if (target == ProjectDataTransferTarget.LvCode)
        {
            kd.LvCode = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bauvorhaben)
        {
            kd.Vorhaben = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvBezeichnung)
        {
            kd.LvBezeichnung = value;
            return;
        }
        if (target == ProjectDataTransferTarget.AuftragCode)
        {
            kd.AuftragCode = value;
            return;
        }

        // Client targets split into two objects: company name and address data go to
        // AuftraggeberFirma, while first and last name go to the separate AuftraggeberPerson.
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Name)
        {
            kd.AuftraggeberFirma.FirmenName = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Email)
        {
            kd.AuftraggeberFirma.Adressdaten.EmailAdresse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Telefon)
        {
            kd.AuftraggeberFirma.Adressdaten.TelefonNummer = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Adresse_Strasse)
        {
            kd.AuftraggeberFirma.Adressdaten.Strasse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Adresse_PLZ)
        {
            kd.AuftraggeberFirma.Adressdaten.Postleitzahl = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Adresse_Land)
        {
            kd.AuftraggeberFirma.Adressdaten.Land = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Kontaktperson_Vorname)
        {
            // The contact-person targets write to the person object, not to the company, even
            // though their names contain "Firma".
            kd.AuftraggeberPerson.Vorname = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Auftraggeber_Firma_Kontaktperson_Nachname)
        {
            kd.AuftraggeberPerson.Nachname = value;
            return;
        }

        // LV-author targets follow the same company/address/person split as the client targets,
        // using the LvErsteller objects.
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Name)
        {
            kd.LvErstellerFirma.FirmenName = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Email)
        {
            kd.LvErstellerFirma.Adressdaten.EmailAdresse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Telefon)
        {
            kd.LvErstellerFirma.Adressdaten.TelefonNummer = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Adresse_Strasse)
        {
            kd.LvErstellerFirma.Adressdaten.Strasse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Adresse_PLZ)
        {
            kd.LvErstellerFirma.Adressdaten.Postleitzahl = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Adresse_Land)
        {
            kd.LvErstellerFirma.Adressdaten.Land = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Kontaktperson_Vorname)
        {
            kd.LvErstellerPerson.Vorname = value;
            return;
        }
        if (target == ProjectDataTransferTarget.LvErsteller_Firma_Kontaktperson_Nachname)
        {
            kd.LvErstellerPerson.Nachname = value;
            return;
        }

        // Awarding-body targets follow the same split, using the VergebendeStelle objects.
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Name)
        {
            kd.VergebendeStelleFirma.FirmenName = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Email)
        {
            kd.VergebendeStelleFirma.Adressdaten.EmailAdresse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Telefon)
        {
            kd.VergebendeStelleFirma.Adressdaten.TelefonNummer = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Adresse_Strasse)
        {
            kd.VergebendeStelleFirma.Adressdaten.Strasse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Adresse_PLZ)
        {
            kd.VergebendeStelleFirma.Adressdaten.Postleitzahl = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Adresse_Land)
        {
            kd.VergebendeStelleFirma.Adressdaten.Land = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Kontaktperson_Vorname)
        {
            kd.VergebendeStellePerson.Vorname = value;
            return;
        }
        if (target == ProjectDataTransferTarget.VergebendeStelle_Firma_Kontaktperson_Nachname)
        {
            kd.VergebendeStellePerson.Nachname = value;
            return;
        }

        // From here on, values go to localBieter.Company and localBieter.Person. localBieter must
        // not be null when any bidder target is mapped. No other target reads localBieter.
        if (target == ProjectDataTransferTarget.Bieter_Firma_Name)
        {
            localBieter.Company.FirmenName = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Email)
        {
            localBieter.Company.Adressdaten.EmailAdresse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Telefon)
        {
            localBieter.Company.Adressdaten.TelefonNummer = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Adresse_Strasse)
        {
            localBieter.Company.Adressdaten.Strasse = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Adresse_PLZ)
        {
            localBieter.Company.Adressdaten.Postleitzahl = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Adresse_Land)
        {
            localBieter.Company.Adressdaten.Land = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Kontaktperson_Vorname)
        {
            localBieter.Person.Vorname = value;
            return;
        }
        if (target == ProjectDataTransferTarget.Bieter_Firma_Kontaktperson_Nachname)
        {
            localBieter.Person.Nachname = value;
            return;
        }
        
        // Lv Parameter
        if (target == ProjectDataTransferTarget.Bearbeitungsstand)
        {
            // DateTime.Parse uses the current thread culture, so the same text can give different
            // dates, or fail, on machines with different culture settings. A failure leaves the
            // previous BearbeitungsstandDate unchanged. The flag passed to AvaDateTime is true
            // here and for Angebotsfrist, and false for Preisbasis.
            try
            {
                kd.BearbeitungsstandDate = new AvaDateTime(DateTime.Parse(value), true);
            }
            catch (Exception ex)
            {
                // The exception is reported as an Error under the target's FullDisplay and not
                // rethrown, so ApplyProperties goes on with the next property and still counts
                // this one.
                ae.OnError(target.FullDisplay, ErrorType.Error, ex.Message);
            }
        }
        else if (target == ProjectDataTransferTarget.Preisbasis)
        {
            // Parsed and reported in the same way as Bearbeitungsstand, but AvaDateTime gets false
            // as its second argument.
            try
            {
                kd.PreisbasisDate = new AvaDateTime(DateTime.Parse(value), false);
            }
            catch (Exception ex)
            {
                ae.OnError(target.FullDisplay, ErrorType.Error, ex.Message);
            }
        }
        else if (target == ProjectDataTransferTarget.Angebotsfrist)
        {
            // Same parse and error handling as above, with true passed to AvaDateTime.
            try
            {
                kd.AngebotsfristDate = new AvaDateTime(DateTime.Parse(value), true);
            }
            catch (Exception ex)
            {
                ae.OnError(target.FullDisplay, ErrorType.Error, ex.Message);
            }
        }
    }
}
