/*
 * Holds a named parameter list: its ParameterDefCol, the ParameterSetCol those parameters belong
 * to, publisher details, version and pictograms. Update makes a copy and then calls UpdateSets,
 * which makes each parameter's Set point to the instance in the list's own ParameterSets and drops
 * sets that no parameter uses. UpdateFromList merges a newer list into this one, following renamed
 * parameters through KennungOriginal, and UpdateFromSetList replaces the set collection while
 * remapping the set names.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Pos.Text.Image;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    [Serializable]
    public class ParameterList : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Kennung;
        public string Bezeichnung;
        public ParameterSetCol ParameterSets;
        public ParameterDefCol Parameters;
        public ContactInfoFirma HerausgeberFirma;
        public ContactInfoPerson HerausgeberPerson;
        public int Version;
        public AvaDateTime VersionsDatum;
        public ParameterStatus Status;
        public LargeString Beschreibung;
        public ImageAttributes Grafik;
        public string Url;
        public ElementGliederung KatalogFunktion;
        public ElementGliederung KatalogBauprodukte;
        public PiktogrammCol Piktogramme;

        /// <summary>
        /// New lists start as version 1 with status Freigegeben. Grafik and the two
        /// ElementGliederung fields stay null.
        /// </summary>
        public ParameterList()
        {
            Parameters = new ParameterDefCol();
            ParameterSets = new ParameterSetCol();
            HerausgeberFirma = new ContactInfoFirma();
            HerausgeberPerson = new ContactInfoPerson();
            VersionsDatum = new AvaDateTime();
            Status = ParameterStatus.Freigegeben;
            Beschreibung = "";
            Url = "";
            Version = 1;
            Piktogramme = new PiktogrammCol();
        }

        public ParameterList(ParameterList pl)
        {
            Update(pl);
        }

        /// <summary>
        /// Copies the collections through ItemCopy. The parameter sets are copied separately, so
        /// the parameters still point at the source list's sets until UpdateSets rebinds them.
        /// </summary>
        public void Update(ParameterList pl)
        {
            Kennung = pl.Kennung;
            Bezeichnung = pl.Bezeichnung;
            ParameterSets = (ParameterSetCol)pl.ParameterSets.ItemCopy();
            Parameters = (ParameterDefCol)pl.Parameters.ItemCopy();
            HerausgeberFirma = new ContactInfoFirma(pl.HerausgeberFirma);
            HerausgeberPerson = new ContactInfoPerson(pl.HerausgeberPerson);
            Version = pl.Version;
            VersionsDatum = new AvaDateTime(pl.VersionsDatum);
            Status = pl.Status;
            Beschreibung = LargeString.Copy(pl.Beschreibung);
            Grafik = ImageAttributes.Copy(pl.Grafik);
            Url = pl.Url;
            KatalogFunktion = ElementGliederung.Copy(pl.KatalogFunktion);
            KatalogBauprodukte = ElementGliederung.Copy(pl.KatalogBauprodukte);
            // Piktogramme may be null in the source list and then stays null here.
            Piktogramme = (PiktogrammCol)pl.Piktogramme?.ItemCopy();
            UpdateSets();
        }

        /// <summary>
        /// Lists are keyed only by Kennung.
        /// </summary>
        public string Index
        {
            get
            {
                return Kennung;
            }
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            var pl = item as ParameterList;
            if (pl == null)
                return false;
            // FolderPath is not compared, and VersionsDatum is compared through IsEqual with false
            // as its second argument.
            if (Kennung == pl.Kennung &&
                Bezeichnung == pl.Bezeichnung &&
                Parameters.IsEqual(pl.Parameters) &&
                ParameterSets.IsEqual(pl.ParameterSets) &&
                HerausgeberFirma.IsEqual(pl.HerausgeberFirma) &&
                HerausgeberPerson.IsEqual(pl.HerausgeberPerson) &&
                Version == pl.Version &&
                VersionsDatum.IsEqual(pl.VersionsDatum, false) &&
                Status == pl.Status &&
                LargeString.IsEqual(Beschreibung, pl.Beschreibung, StringComparison.CurrentCulture) &&
                ImageAttributes.IsEqual(Grafik, pl.Grafik) &&
                Url == pl.Url &&
                ElementGliederung.IsEqual(KatalogFunktion, pl.KatalogFunktion) &&
                ElementGliederung.IsEqual(KatalogBauprodukte, pl.KatalogBauprodukte) &&
                PiktogrammCol.IsEqual(Piktogramme, pl.Piktogramme))
                return true;
            return false;
        }
        #region IManageableAvaCollectionItem Members

        public string ManagerUiKeyCol
        {
            get { return Kennung; }
            set { Kennung = value; }
        }

        public string ManagerUiDataCol
        {
            get { return Bezeichnung; }
            set { Bezeichnung = value; }
        }

        #endregion

        public override string ToString()
        {
            return Kennung + (string.IsNullOrEmpty(Bezeichnung) ? "" : " - " + Bezeichnung);
        }

        /// <summary>
        /// Changes the ListId of the caller's parameter objects, then adds those that are missing.
        /// The same instances are added, without copying.
        /// </summary>
        public void UpdateEntries(ParameterDefCol pmCol)
        {
            foreach (var pm in pmCol)
            {
                pm.ListId = Kennung;
                if (!Parameters.Contains(pm))
                    Parameters.Add(pm);
            }
        }

        public void UpdateFromList(ParameterList pl)
        {
            // Maps old to new Kennung for each parameter in pl that was renamed since SetOriginal,
            // for example {"A1":"A2"}. Two parameters with the same KennungOriginal make
            // ToDictionary throw.
            var replaceKennung = pl.Parameters.Where(k => k.Kennung != k.KennungOriginal && !string.IsNullOrEmpty(k.KennungOriginal)).ToDictionary(x => x.KennungOriginal, y => y.Kennung);

            var idsToRemove = new ParameterDefCol();
            foreach (var p in Parameters)
            {
                // Only added parameters are reconciled. Every other parameter is kept as it is.
                if (p.AddParam)
                {
                    if (replaceKennung.TryGetValue(p.Kennung, out var newKennung))
                    {
                        // The renamed parameter is looked up under pl's Kennung, and Update then
                        // copies its data, including the new Kennung and ListId, into the existing
                        // object.
                        var currentParam = pl.Parameters[ParameterDef.GetIndex(pl.Kennung, newKennung)];
                        p.Update(currentParam);
                        // Each rename is applied at most once, so a second local parameter with
                        // the old Kennung is not matched again.
                        replaceKennung.Remove(p.Kennung);
                    }
                    else if (!pl.Parameters.Contains(p))
                    {
                        // Collected for later removal, so the collection is not changed while it
                        // is being enumerated.
                        idsToRemove.Add(p);
                        continue;
                    }

                    if (ParameterSets.Contains(p.SetName))
                        p.Set = ParameterSets[p.SetName];
                    else
                        ParameterSets.Add(p.Set);
                }
            }

            // Runs after the renames have changed Kennung values and before Remove and Contains
            // look items up again.
            Parameters.UpdateIndex();

            foreach (var p in idsToRemove)
                Parameters.Remove(p);

            // Adds parameters from pl that are still missing. They are the same instances as in
            // pl, not copies.
            foreach (var p in pl.Parameters)
            {
                if (!Parameters.Contains(p))
                    Parameters.Add(p);
            }

            UpdateSets();
        }

        /// <summary>
        /// The first pass makes each parameter reference the set instance that has the same name,
        /// or adds its set. Only because of that rebinding can the second pass use List.Remove,
        /// which compares references, to find the sets that no parameter uses and then remove them.
        /// </summary>
        public void UpdateSets()
        {
            foreach (var p in Parameters)
            {
                if (ParameterSets.Contains(p.SetName))
                    p.Set = ParameterSets[p.SetName];
                else
                    ParameterSets.Add(p.Set);
            }

            var unusedSets = ParameterSets.ToList();
            foreach (var p in Parameters)
            {
                if (p.Set != null)
                    unusedSets.Remove(p.Set);
            }

            foreach (var ps in unusedSets)
            {
                ParameterSets.Remove(ps);
            }
        }

        /// <summary>
        /// Each parameter's old set name is translated through oldNewMap. When there is no mapping,
        /// or the new name is not in parameterSets, the parameter falls back to the shared
        /// ParameterSet.NichtDefiniert.
        /// </summary>
        public void UpdateFromSetList(ParameterSetCol parameterSets, Dictionary<string, string> oldNewMap)
        {
            // Mapping alte/neue Kennungen:
            foreach (var p in Parameters)
            {
                if (oldNewMap.TryGetValue(p.SetName, out var newKennung) && parameterSets.Contains(newKennung))
                {
                    p.Set = parameterSets[newKennung];
                }
                else
                {
                    p.Set = ParameterSet.NichtDefiniert;
                }
            }

            // Takes over the passed collection without copying it. The following UpdateSets then
            // adds NichtDefiniert if it is in use and removes unused sets from that same
            // collection.
            ParameterSets = parameterSets;
            UpdateSets();
        }

        public bool IsEmpty()
        {
            return ParameterSets.Count == 0 && Parameters.Count == 0;
        }

        public string FolderPath;

        /// <summary>
        /// Gibt den Pfad zur Datei zurück - null, wenn kein FilePath vorhanden ist
        /// </summary>
        public string FilePath
        {
            get
            {
                if (string.IsNullOrEmpty(FolderPath))
                    return null;

                // Dots in Kennung become dashes. FolderPath "lists" with Kennung "AB.12" gives
                // "lists/AB-12.par", using the platform's separator.
                return System.IO.Path.Combine(FolderPath, Kennung.Replace('.', '-') + ".par");
            }
        }
    }

    public class ParameterListCol : AvaCollection<ParameterList>
    {
        public ParameterListCol() : base(true) { }

        protected override AvaCollection<ParameterList> GetCollectionConstructor()
        {
            return new ParameterListCol();
        }

        /// <summary>
        /// Returns the same instance rather than a copy, so copying this collection shares its
        /// ParameterList objects.
        /// </summary>
        protected override ParameterList Copy(ParameterList item)
        {
            return item;
        }
    }

    /// <summary>
    /// Holds no data of its own, so IsEqual only compares whether each side is present, and Copy
    /// returns a new empty instance for a non-null argument.
    /// </summary>
    public class ElementGliederung
    {
        public static bool IsEqual(ElementGliederung eg1, ElementGliederung eg2)
        {
            if (eg1 == null && eg2 == null)
                return true;
            if (eg1 == null || eg2 == null)
                return false;
            return true;
        }

        public static ElementGliederung Copy(ElementGliederung eg)
        {
            if (eg == null)
                return null;
            return new ElementGliederung();
        }
    }
}
