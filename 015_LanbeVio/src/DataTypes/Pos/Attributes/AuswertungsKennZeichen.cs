/*
 * Stores an evaluation key as a number plus a description. Several aliases expose these to generic
 * collection and manager code, and each alias reads and writes the same two fields. GetAkzCol
 * builds a filtered list of copies for selection, optionally headed by a placeholder entry whose
 * number is empty. The collection type looks items up by Index, which is the Number. Its Update
 * merges an incoming set into the existing one, keeping and refreshing objects it already holds
 * instead of replacing them.
 */
using System;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;

namespace LanbeVio.DataTypes.Pos.Attributes {
    public class AuswertungsKennZeichen : IManageableAvaCollectionItem,ICalcFilter {
        public string Number { get; set; }
        public string Bezeichnung { get; set; }

        public const string FileExtensionOld = ".AKZ";
        
        public AuswertungsKennZeichen() {
        }

        /// <summary>
        /// Copies both fields, so the copy can be changed without touching the source; the
        /// collection's Copy and GetAkzCol both build their items this way.
        /// </summary>
        public AuswertungsKennZeichen(AuswertungsKennZeichen akz) {
            Number = akz.Number;
            Bezeichnung = akz.Bezeichnung;
        }
        public void Update(AuswertungsKennZeichen akz) {
            Number = akz.Number;
            Bezeichnung = akz.Bezeichnung;
        }

        public string Index {
            get => Number;
            set => Number = value;
        }

        /// <summary>
        /// Compares both Number and Bezeichnung with string equality; any item that is not an
        /// AuswertungsKennZeichen, including null, is unequal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item) {
            var i = item as AuswertungsKennZeichen;
            if (i == null) {
                return false;
            }
            return (Number == i.Number && Bezeichnung == i.Bezeichnung);
        }

        public string ManagerUiKeyCol {
            get => Number;
            set => Number = value;
        }

        public string ManagerUiDataCol {
            get => Bezeichnung;
            set => Bezeichnung = value;
        }

        /// <summary>
        /// An entry with a null or empty Number counts as empty even when it has a description,
        /// which makes the placeholder from GetAkzCol an empty entry.
        /// </summary>
        public bool IsEmpty() {
            return string.IsNullOrEmpty(Number);
        }

        public string GetIndex() {
            return Index;
        }

        public string GetNumber() {
            return Number;
        }

        public string GetBezeichnung() {
            return Bezeichnung;
        }

        /// <summary>
        /// Yields for example "12 - Rohbau", or just "12" when the description is null or empty.
        /// </summary>
        public override string ToString() {
            return Number + (string.IsNullOrEmpty(Bezeichnung) ? "" : " - " + Bezeichnung);
        }
        
        /// <summary>
        /// With showEmptyKey false, items with an empty number are dropped; with it true, every
        /// item is copied and the placeholder is added before them.
        /// </summary>
        public static AuswertungsKennZeichenCollection GetAkzCol(AuswertungsKennZeichenCollection akzList, bool showEmptyKey) {
            var retList = new AuswertungsKennZeichenCollection();
            if (showEmptyKey) {
                retList.Add(new AuswertungsKennZeichen { Number = "", Bezeichnung = Resources.Akz_KeineZuordnung });
            }
            foreach (var akz in akzList) {
                if (!akz.IsEmpty() || showEmptyKey) {
                    retList.Add(new AuswertungsKennZeichen(akz));
                }
            }
            return retList;
        }
    }

    public class AuswertungsKennZeichenCollection : AvaCollection<AuswertungsKennZeichen> {
        public AuswertungsKennZeichenCollection() : base(true) {
        }

        protected override AvaCollection<AuswertungsKennZeichen> GetCollectionConstructor() {
            return new AuswertungsKennZeichenCollection();
        }

        protected override AuswertungsKennZeichen Copy(AuswertungsKennZeichen item) {
            return new AuswertungsKennZeichen(item);
        }

        public void Update(AvaCollection<AuswertungsKennZeichen> currentItems) {
            // The snapshot is taken before Clear so that existing objects can still be looked up
            // by Index afterwards; items whose Index does not occur in currentItems are not
            // re-added and so drop out.
            var localCopy = (AuswertungsKennZeichenCollection)ShallowCopy();
            Clear();
            foreach (var item in currentItems) {
                if (localCopy.Contains(item)) {
                    // A match is refreshed in place and re-added, keeping the existing object
                    // reference; otherwise the incoming object itself is added, not a copy of it.
                    localCopy[item.Index].Update(item);
                    Add(localCopy[item.Index]);
                }
                else {
                    Add(item);
                }
            }
            UpdateIndex();
        }
    }
}
