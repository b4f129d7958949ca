/*
 * Defines GAEB contact variants and the small keyed lookup items they carry. ContactInfoGaeb
 * extends ContactInfo with a collection of catalogue assignments. AuftraggeberGaeb,
 * BedarfstraegerGaeb, BieterGaeb and SiteGaeb extend it with their own fields. Each of these
 * contact classes follows one pattern: a private Init sets its own fields to empty defaults, the
 * copy constructor copies the base and own fields, ContentIsEmpty adds those fields to the base
 * check, and ResetContent calls the base reset and then Init. The lookup items expose a key column
 * and a data column for a manager UI, and each collection class pairs with its item type through
 * GetCollectionConstructor and Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Contact.Gaeb
{
    [Serializable]
    public class AuftraggeberGaeb : ContactInfoGaeb
    {
        public string VergabeNumber;
        public string DvNumber;
        public string DebitorenNumber;

        /// <summary>
        /// The parameterless ContactInfoGaeb constructor runs first and creates the catalogue
        /// collection; Init then sets the three numbers to empty strings.
        /// </summary>
        public AuftraggeberGaeb() => this.Init();

        private void Init()
        {
            this.VergabeNumber = "";
            this.DvNumber = "";
            this.DebitorenNumber = "";
        }

        /// <summary>
        /// The cast selects the ContactInfoGaeb copy constructor, so the catalogue assignments are
        /// duplicated through ItemCopy. Init is not called, because every own field is set here.
        /// </summary>
        public AuftraggeberGaeb(AuftraggeberGaeb ag)
            : base((ContactInfoGaeb)ag)
        {
            this.VergabeNumber = ag.VergabeNumber;
            this.DvNumber = ag.DvNumber;
            this.DebitorenNumber = ag.DebitorenNumber;
        }

        /// <summary>
        /// The item counts as empty only if the base content and all three numbers are null or
        /// empty; a single filled number makes it non-empty.
        /// </summary>
        public override bool ContentIsEmpty()
        {
            return base.ContentIsEmpty() && string.IsNullOrEmpty(this.VergabeNumber) && string.IsNullOrEmpty(this.DvNumber) && string.IsNullOrEmpty(this.DebitorenNumber);
        }

        /// <summary>
        /// Each level's ResetContent calls its parent's and then its own private Init, so a reset
        /// walks from ContactInfo down to these three numbers.
        /// </summary>
        public override void ResetContent()
        {
            base.ResetContent();
            this.Init();
        }

        /// <summary>
        /// This is an overload taking AuftraggeberGaeb. It compares the inherited content through
        /// base.IsEqual and then the three numbers with ==, which is case-sensitive and treats null
        /// as equal only to null.
        /// </summary>
        public bool IsEqual(AuftraggeberGaeb ag)
        {
            return base.IsEqual(ag) && this.VergabeNumber == ag.VergabeNumber && this.DvNumber == ag.DvNumber && this.DebitorenNumber == ag.DebitorenNumber;
        }
    }

    [Serializable]
    public class BedarfstraegerGaeb : ContactInfoGaeb
    {
        public string BedarfstraegerId;
        public string BedarfstraegerName;

        public BedarfstraegerGaeb() => this.Init();

        private void Init()
        {
            this.BedarfstraegerId = "";
            this.BedarfstraegerName = "";
        }

        /// <summary>
        /// The id and name are copied after the base copy; Init is not needed because both fields
        /// are overwritten.
        /// </summary>
        public BedarfstraegerGaeb(BedarfstraegerGaeb bg)
            : base((ContactInfoGaeb)bg)
        {
            this.BedarfstraegerId = bg.BedarfstraegerId;
            this.BedarfstraegerName = bg.BedarfstraegerName;
        }

        public override bool ContentIsEmpty()
        {
            return base.ContentIsEmpty() && string.IsNullOrEmpty(this.BedarfstraegerId) && string.IsNullOrEmpty(this.BedarfstraegerName);
        }

        public override void ResetContent()
        {
            base.ResetContent();
            this.Init();
        }

        public bool IsEqual(BedarfstraegerGaeb btg)
        {
            return base.IsEqual(btg) && this.BedarfstraegerId == btg.BedarfstraegerId && this.BedarfstraegerName == btg.BedarfstraegerName;
        }

        /// <summary>
        /// The manager UI edits BedarfstraegerId as the key column and BedarfstraegerName as the
        /// data column. Both setters write straight to those fields, so editing the key also
        /// changes Index.
        /// </summary>
        public string ManagerUiKeyCol
        {
            get => this.BedarfstraegerId;
            set => this.BedarfstraegerId = value;
        }

        public string ManagerUiDataCol
        {
            get => this.BedarfstraegerName;
            set => this.BedarfstraegerName = value;
        }

        public string Index => this.BedarfstraegerId;
    }

    [Serializable]
    public class BedarfstraegerGaebCollection : AvaCollection<BedarfstraegerGaeb>
    {
        protected override AvaCollection<BedarfstraegerGaeb> GetCollectionConstructor()
        {
            return new BedarfstraegerGaebCollection();
        }

        /// <summary>
        /// Copies go through the copy constructor, which also duplicates the item's catalogue
        /// collection.
        /// </summary>
        protected override BedarfstraegerGaeb Copy(BedarfstraegerGaeb item)
        {
            return new BedarfstraegerGaeb(item);
        }

        public BedarfstraegerGaebCollection()
            : base(true)
        {
        }
    }

    [Serializable]
    public class Berufsgenossenschaft : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Id;
        public string Bezeichnung;
        public AvaDateTime MitgliedSince;
        public string Mitgliedsnummer;

        public Berufsgenossenschaft()
        {
            this.Id = "";
            this.Bezeichnung = "";
            this.MitgliedSince = new AvaDateTime(false);
            this.Mitgliedsnummer = "";
        }

        public Berufsgenossenschaft(Berufsgenossenschaft bg)
        {
            this.Id = bg.Id;
            this.Bezeichnung = bg.Bezeichnung;
            this.MitgliedSince = new AvaDateTime(bg.MitgliedSince);
            this.Mitgliedsnummer = bg.Mitgliedsnummer;
        }

        /// <summary>
        /// Id is left out of this check, so an entry that has only an Id still counts as empty. An
        /// entry also counts as empty when its membership date is invalid and both texts are empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(this.Bezeichnung) && !this.MitgliedSince.IsValid() && string.IsNullOrEmpty(this.Mitgliedsnummer);
        }

        public string Index => this.Id;

        /// <summary>
        /// Equality ignores Id, so two entries under different keys with the same name, date and
        /// number compare equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is Berufsgenossenschaft genossenschaft && this.Bezeichnung == genossenschaft.Bezeichnung && this.MitgliedSince.IsEqual(genossenschaft.MitgliedSince, false) && this.Mitgliedsnummer == genossenschaft.Mitgliedsnummer;
        }

        public string ManagerUiKeyCol
        {
            get => this.Id;
            set => this.Id = value;
        }

        public string ManagerUiDataCol
        {
            get => this.Bezeichnung;
            set => this.Bezeichnung = value;
        }
    }

    [Serializable]
    public class BerufsgenossenschaftCollection : AvaCollection<Berufsgenossenschaft>
    {
        protected override AvaCollection<Berufsgenossenschaft> GetCollectionConstructor()
        {
            return new BerufsgenossenschaftCollection();
        }

        protected override Berufsgenossenschaft Copy(Berufsgenossenschaft item)
        {
            return new Berufsgenossenschaft(item);
        }

        public BerufsgenossenschaftCollection()
            : base(true)
        {
        }
    }

    [Serializable]
    public class BieterGaeb : ContactInfoGaeb
    {
        public string VergabeNumber;
        public string DvNumber;
        public string KreditorenNumber;
        public string BieterNumber;
        /// <summary>
        /// Branche, BevorzugterBewerber and ArtDerLeistung reuse enums nested in ProjektInfoGaeb;
        /// None is the value ContentIsEmpty treats as empty.
        /// </summary>
        public ProjektInfoGaeb.Branche Branche;
        public ProjektInfoGaeb.BevorzugterBewerber BevorzugterBewerber;
        public ProjektInfoGaeb.ArtDerLeistung ArtDerLeistung;
        /// <summary>
        /// The field is set after construction or reset: Init creates an empty
        /// Berufsgenossenschaft, and the copy constructor builds a new one from the source's.
        /// </summary>
        public Berufsgenossenschaft Berufsgenossenschaft;

        public BieterGaeb() => this.Init();

        private void Init()
        {
            this.VergabeNumber = "";
            this.DvNumber = "";
            this.KreditorenNumber = "";
            this.BieterNumber = "";
            this.Branche = ProjektInfoGaeb.Branche.None;
            this.BevorzugterBewerber = ProjektInfoGaeb.BevorzugterBewerber.None;
            this.ArtDerLeistung = ProjektInfoGaeb.ArtDerLeistung.None;
            this.Berufsgenossenschaft = new Berufsgenossenschaft();
        }

        public BieterGaeb(BieterGaeb bg)
            : base((ContactInfoGaeb)bg)
        {
            this.VergabeNumber = bg.VergabeNumber;
            this.DvNumber = bg.DvNumber;
            this.KreditorenNumber = bg.KreditorenNumber;
            this.BieterNumber = bg.BieterNumber;
            this.Branche = bg.Branche;
            this.BevorzugterBewerber = bg.BevorzugterBewerber;
            this.ArtDerLeistung = bg.ArtDerLeistung;
            this.Berufsgenossenschaft = new Berufsgenossenschaft(bg.Berufsgenossenschaft);
        }

        /// <summary>
        /// The bidder counts as empty only if all of these hold: the base content is empty, all
        /// four numbers are empty, the three enums are None, and the embedded Berufsgenossenschaft
        /// is empty. That last check ignores the embedded entry's Id.
        /// </summary>
        public override bool ContentIsEmpty()
        {
            return base.ContentIsEmpty() && string.IsNullOrEmpty(this.VergabeNumber) && string.IsNullOrEmpty(this.DvNumber) && string.IsNullOrEmpty(this.KreditorenNumber) && string.IsNullOrEmpty(this.BieterNumber) && this.Branche == ProjektInfoGaeb.Branche.None && this.BevorzugterBewerber == ProjektInfoGaeb.BevorzugterBewerber.None && this.ArtDerLeistung == ProjektInfoGaeb.ArtDerLeistung.None && this.Berufsgenossenschaft.IsEmpty();
        }

        public override void ResetContent()
        {
            base.ResetContent();
            this.Init();
        }

        public bool IsEqual(BieterGaeb bg)
        {
            // The final comparison uses Berufsgenossenschaft.IsEqual, which ignores Id, so two
            // bidders that differ only in that Id are equal.
            return base.IsEqual(bg) && this.VergabeNumber == bg.VergabeNumber && this.DvNumber == bg.DvNumber && this.KreditorenNumber == bg.KreditorenNumber && this.BieterNumber == bg.BieterNumber && this.Branche == bg.Branche && this.BevorzugterBewerber == bg.BevorzugterBewerber && this.ArtDerLeistung == bg.ArtDerLeistung && this.Berufsgenossenschaft.IsEqual(bg.Berufsgenossenschaft);
        }
    }

    [Serializable]
    public class CommonProcurementVocabulary : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Number;
        public string Text;

        public CommonProcurementVocabulary()
        {
            this.Number = "";
            this.Text = "";
        }

        public CommonProcurementVocabulary(CommonProcurementVocabulary cpv)
        {
            this.Number = cpv.Number;
            this.Text = cpv.Text;
        }

        public bool IsEmpty() => string.IsNullOrEmpty(this.Number) && string.IsNullOrEmpty(this.Text);

        /// <summary>
        /// Number serves as the Index and as the key column. IsEqual compares both Number and Text,
        /// and IsEmpty requires both to be empty.
        /// </summary>
        public string Index => this.Number;

        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is CommonProcurementVocabulary vocabulary && this.Number == vocabulary.Number && this.Text == vocabulary.Text;
        }

        public string ManagerUiKeyCol
        {
            get => this.Number;
            set => this.Number = value;
        }

        public string ManagerUiDataCol
        {
            get => this.Text;
            set => this.Text = value;
        }
    }

    [Serializable]
    public class CommonProcurementVocabularyCollection : AvaCollection<CommonProcurementVocabulary>
    {
        protected override AvaCollection<CommonProcurementVocabulary> GetCollectionConstructor()
        {
            return new CommonProcurementVocabularyCollection();
        }

        protected override CommonProcurementVocabulary Copy(CommonProcurementVocabulary item)
        {
            return new CommonProcurementVocabulary(item);
        }

        public CommonProcurementVocabularyCollection()
            : base(true)
        {
        }
    }

    [Serializable]
    public class ContactInfoGaeb : ContactInfo
    {
        public GaebCatalogueAssignCollection GaebCatalogueAssign;

        /// <summary>
        /// Every GAEB contact starts with an empty catalogue collection; derived constructors run
        /// this before their own Init.
        /// </summary>
        public ContactInfoGaeb() => this.Init();

        private void Init() => this.GaebCatalogueAssign = new GaebCatalogueAssignCollection();

        public ContactInfoGaeb(ContactInfoGaeb k)
            : base((ContactInfo)k)
        {
            // The result of ItemCopy is cast back to GaebCatalogueAssignCollection, which is the
            // type its GetCollectionConstructor creates.
            this.GaebCatalogueAssign = (GaebCatalogueAssignCollection)k.GaebCatalogueAssign.ItemCopy();
        }

        public string Ansprechpartner
        {
            // The getter joins with one space even when a part is empty, so Vorname "" and
            // Nachname "Muster" give " Muster". Assigning that back sets only Nachname, and a
            // blank value changes nothing.
            get => this.Vorname + " " + this.Nachname;
            set
            {
                // Only the last word is taken as the surname, the words before it as the first
                // name. "Max Muster" sets Vorname = "Max" and Nachname = "Muster"; a single word
                // sets only Nachname.
                var strArray = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (strArray.Length != 0)
                    this.Nachname = ((IEnumerable<string>)strArray).Last<string>();
                if (strArray.Length < 2)
                    return;
                // The last slot is blanked before joining, and the space this leaves is trimmed.
                // "Anna Maria Muster" gives Vorname "Anna Maria".
                strArray[strArray.Length - 1] = "";
                this.Vorname = string.Join(" ", strArray).TrimEnd();
            }
        }

        public string[] NameArray
        {
            get
            {
                // FirmenName is split by ConvertUtils.SplitTextToLinePortions with width 40, then
                // padded with empty strings to at least four entries. A longer list is never
                // trimmed.
                var stringList = ConvertUtils.SplitTextToLinePortions(this.FirmenName, 40, false);
                while (stringList.Count < 4)
                    stringList.Add("");
                return stringList.ToArray();
            }
            // The setter joins all entries with spaces, so padding entries leave trailing spaces:
            // {"Bau GmbH", "", "", ""} becomes "Bau GmbH   ".
            set => this.FirmenName = string.Join(" ", value);
        }

        public override bool ContentIsEmpty()
        {
            // Any catalogue assignment makes the contact non-empty.
            return base.ContentIsEmpty() && this.GaebCatalogueAssign.Count == 0;
        }

        public override void ResetContent()
        {
            base.ResetContent();
            this.Init();
        }
    }

    [Serializable]
    public class GaebCatalogueAssign : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Id;
        public string Key;

        public GaebCatalogueAssign()
        {
            this.Id = "";
            this.Key = "";
        }

        public GaebCatalogueAssign(GaebCatalogueAssign gc)
        {
            // A null source leaves Id and Key null, not the empty strings the parameterless
            // constructor sets.
            if (gc == null)
                return;
            this.Id = gc.Id;
            this.Key = gc.Key;
        }

        public bool IsEmpty() => string.IsNullOrEmpty(this.Id) && string.IsNullOrEmpty(this.Key);

        /// <summary>
        /// Id is both the Index and the manager key column, and Key is the data column.
        /// </summary>
        public string Index => this.Id;

        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is GaebCatalogueAssign catalogueAssign && this.Id == catalogueAssign.Id && this.Key == catalogueAssign.Key;
        }

        public string ManagerUiKeyCol
        {
            get => this.Id;
            set => this.Id = value;
        }

        public string ManagerUiDataCol
        {
            get => this.Key;
            set => this.Key = value;
        }
    }

    [Serializable]
    public class GaebCatalogueAssignCollection : AvaCollection<GaebCatalogueAssign>
    {
        protected override AvaCollection<GaebCatalogueAssign> GetCollectionConstructor()
        {
            return new GaebCatalogueAssignCollection();
        }

        protected override GaebCatalogueAssign Copy(GaebCatalogueAssign item)
        {
            return new GaebCatalogueAssign(item);
        }

        public GaebCatalogueAssignCollection()
            : base(true)
        {
        }
    }

    [Serializable]
    public class SiteGaeb : ContactInfoGaeb
    {
        public string SiteId;
        public string SiteName;

        public SiteGaeb() => this.Init();

        private void Init()
        {
            this.SiteId = "";
            this.SiteName = "";
        }

        public SiteGaeb(SiteGaeb k)
            : base((ContactInfoGaeb)k)
        {
            this.SiteId = k.SiteId;
            this.SiteName = k.SiteName;
        }

        public override bool ContentIsEmpty()
        {
            return base.ContentIsEmpty() && string.IsNullOrEmpty(this.SiteId) && string.IsNullOrEmpty(this.SiteName);
        }

        public override void ResetContent()
        {
            base.ResetContent();
            this.Init();
        }

        public bool IsEqual(SiteGaeb sg)
        {
            return base.IsEqual(sg) && this.SiteId == sg.SiteId && this.SiteName == sg.SiteName;
        }
    }

    [Serializable]
    public class SiteGaebCollection : AvaCollection<SiteGaeb>
    {
        protected override AvaCollection<SiteGaeb> GetCollectionConstructor()
        {
            return new SiteGaebCollection();
        }

        protected override SiteGaeb Copy(SiteGaeb item)
        {
            return new SiteGaeb(item);
        }

        public SiteGaebCollection()
            : base(true)
        {
        }
    }
}
