/*
 * Holds a project's Kenndaten: the Bauvorhaben text, three AvaDateTime dates, and a
 * ContactInfoFirma and ContactInfoPerson pair for each of five roles. The parameterless
 * constructor fills every field with a blank value. The copy constructor builds new field objects
 * from another instance, and IsEqual compares the two field by field.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;

namespace Baukoordination
{
    public class SiGeKenndaten
    {
        /// <summary>
        /// IsEqual and the copy constructor call members on every field, so they rely on the fields
        /// being non-null, as both constructors leave them.
        /// </summary>
        public string Bauvorhaben;
        public AvaDateTime StartDate;
        public AvaDateTime EndDate;
        public AvaDateTime BearbeitungsstandDate;
        /// <summary>
        /// Each role has a firm field and a matching person field, from Auftraggeber through
        /// Arbeitsinspektorat.
        /// </summary>
        public ContactInfoFirma AuftraggeberFirma;
        public ContactInfoFirma ProjektleiterFirma;
        public ContactInfoFirma PlanungskoordinatorFirma;
        public ContactInfoFirma BaustellenkoordinatorFirma;
        public ContactInfoPerson AuftraggeberPerson;
        public ContactInfoPerson ProjektleiterPerson;
        public ContactInfoPerson PlanungskoordinatorPerson;
        public ContactInfoPerson BaustellenkoordinatorPerson;
        public ContactInfoFirma Arbeitsinspektorat;
        public ContactInfoPerson ArbeitsinspektoratPerson;

        /// <summary>
        /// Starts with an empty Bauvorhaben, AvaDateTime(false) dates and new blank contacts, so a
        /// fresh instance can be compared and copied right away.
        /// </summary>
        public SiGeKenndaten()
        {
            Bauvorhaben = "";
            StartDate = new AvaDateTime(false);
            EndDate = new AvaDateTime(false);
            BearbeitungsstandDate = new AvaDateTime(false);
            AuftraggeberFirma = new ContactInfoFirma();
            ProjektleiterFirma = new ContactInfoFirma();
            PlanungskoordinatorFirma = new ContactInfoFirma();
            BaustellenkoordinatorFirma = new ContactInfoFirma();
            AuftraggeberPerson = new ContactInfoPerson();
            ProjektleiterPerson = new ContactInfoPerson();
            PlanungskoordinatorPerson = new ContactInfoPerson();
            BaustellenkoordinatorPerson = new ContactInfoPerson();
            Arbeitsinspektorat = new ContactInfoFirma();
            ArbeitsinspektoratPerson = new ContactInfoPerson();
        }
        /// <summary>
        /// Builds a new AvaDateTime or contact object for each field through that type's own
        /// constructor, so the field objects are new instances rather than the ones held by
        /// kennDaten; kennDaten must be non-null.
        /// </summary>
        public SiGeKenndaten(SiGeKenndaten kennDaten)
        {
            Bauvorhaben = kennDaten.Bauvorhaben;
            StartDate = new AvaDateTime(kennDaten.StartDate);
            EndDate = new AvaDateTime(kennDaten.EndDate);
            BearbeitungsstandDate = new AvaDateTime(kennDaten.BearbeitungsstandDate);
            AuftraggeberFirma = new ContactInfoFirma(kennDaten.AuftraggeberFirma);
            ProjektleiterFirma = new ContactInfoFirma(kennDaten.ProjektleiterFirma);
            PlanungskoordinatorFirma = new ContactInfoFirma(kennDaten.PlanungskoordinatorFirma);
            BaustellenkoordinatorFirma = new ContactInfoFirma(kennDaten.BaustellenkoordinatorFirma);
            AuftraggeberPerson = new ContactInfoPerson(kennDaten.AuftraggeberPerson);
            ProjektleiterPerson = new ContactInfoPerson(kennDaten.ProjektleiterPerson);
            PlanungskoordinatorPerson = new ContactInfoPerson(kennDaten.PlanungskoordinatorPerson);
            BaustellenkoordinatorPerson = new ContactInfoPerson(kennDaten.BaustellenkoordinatorPerson);
            Arbeitsinspektorat = new ContactInfoFirma(kennDaten.Arbeitsinspektorat);
            ArbeitsinspektoratPerson = new ContactInfoPerson(kennDaten.ArbeitsinspektoratPerson);
        }

        /// <summary>
        /// Returns false for null. Otherwise it returns true only if Bauvorhaben matches by string
        /// equality and every date and contact field reports IsEqual, with each date comparison
        /// passing false. The &amp;&amp; chain stops at the first difference.
        /// </summary>
        public bool IsEqual(SiGeKenndaten kenndaten)
        {
            return kenndaten != null &&
                Bauvorhaben == kenndaten.Bauvorhaben &&
                StartDate.IsEqual(kenndaten.StartDate, false) &&
                EndDate.IsEqual(kenndaten.EndDate, false) &&
                BearbeitungsstandDate.IsEqual(kenndaten.BearbeitungsstandDate, false) &&
                AuftraggeberFirma.IsEqual(kenndaten.AuftraggeberFirma) &&
                ProjektleiterFirma.IsEqual(kenndaten.ProjektleiterFirma) &&
                PlanungskoordinatorFirma.IsEqual(kenndaten.PlanungskoordinatorFirma) &&
                BaustellenkoordinatorFirma.IsEqual(kenndaten.BaustellenkoordinatorFirma) &&
                AuftraggeberPerson.IsEqual(kenndaten.AuftraggeberPerson) &&
                ProjektleiterPerson.IsEqual(kenndaten.ProjektleiterPerson) &&
                PlanungskoordinatorPerson.IsEqual(kenndaten.PlanungskoordinatorPerson) &&
                BaustellenkoordinatorPerson.IsEqual(kenndaten.BaustellenkoordinatorPerson) &&
                Arbeitsinspektorat.IsEqual(kenndaten.Arbeitsinspektorat) &&
                ArbeitsinspektoratPerson.IsEqual(kenndaten.ArbeitsinspektoratPerson);
        }
    }
}
