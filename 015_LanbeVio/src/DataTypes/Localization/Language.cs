/*
 * Describes a language as an Id and a display name, together with its collection type. An empty Id
 * marks the default language: IsEmpty reports it and ToString prints the default name. Copies are
 * made through the copy constructor that the collection's Copy override calls.
 */
using System;

namespace LanbeVio.DataTypes.Localization {
    [Serializable]
    public class Language : IManageableAvaCollectionItem, IAvaSortOrder {
        public string Id;
        public string Bezeichnung;

        public const string DefaultLanguageName = "Standard";

        public Language(string id, string bezeichnung) {
            Id = id;
            Bezeichnung = bezeichnung;
        }

        public Language() : this("", "") { }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public Language(Language l) : this(l.Id, l.Bezeichnung) { }

        public bool IsEmpty() {
            return string.IsNullOrEmpty(Id);
        }

        public string Index => Id;

        /// <summary>
        /// Equal only when another Language has the same Id and Bezeichnung; any other item type is
        /// unequal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item) {
            var casted = item as Language;
            return casted != null && Id == casted.Id && Bezeichnung == casted.Bezeichnung;
        }

        #region IManageableAvaCollectionItem
        public string ManagerUiKeyCol { get => Id; set => Id = value; }
        public string ManagerUiDataCol { get => Bezeichnung; set => Bezeichnung = value; }
        #endregion

        public override string ToString() {
            // An empty Id is shown as "Standard" rather than " - ".
            if (string.IsNullOrEmpty(Id)) {
                return DefaultLanguageName;
            }
            return Id + " - " + Bezeichnung;
        }

        /// <summary>
        /// Sorts by the Id text itself.
        /// </summary>
        public string AlternativeSortOrder => Id;
    }

    [Serializable]
    public class LanguageCollection : AvaCollection<Language> {
        public LanguageCollection() : base(true) { }

        public LanguageCollection(AvaCollection<Language> lngCol) : base(lngCol) { }

        protected override AvaCollection<Language> GetCollectionConstructor() {
            return new LanguageCollection();
        }

        protected override Language Copy(Language item) {
            return new Language(item);
        }
    }
}
