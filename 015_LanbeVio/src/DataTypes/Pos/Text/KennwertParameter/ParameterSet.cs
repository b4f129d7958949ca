/*
 * Defines named parameter sets, keyed by Bezeichnung, together with their collection and the
 * element assignments they carry. ParameterList binds parameters to these sets by name. Unassigned
 * parameters are put in the shared NichtDefiniert set, labelled "Standard". Copies go through the
 * copy constructor, and equality compares the name, comment and both element assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    [Serializable]
    public class ParameterSet : IManageableAvaCollectionItem, IAvaCollectionItem, IAvaSortOrderManagement
    {
        #region Properties
        public string Bezeichnung;

        public LargeString Kommentar;

        public ElementZuordnung Funktion;

        public ElementZuordnung Bauprodukt;

        /// <summary>
        /// Copied by the copy constructor but not part of IsEqual.
        /// </summary>
        public string OrgBezeichnung;

        public int Id { get; set; }

        public int LineExtender { get; set; }

        /// <summary>
        /// One shared static instance. Every parameter assigned to it in
        /// ParameterList.UpdateFromSetList refers to this same object, so changes to it are seen by
        /// all of them.
        /// </summary>
        public static ParameterSet NichtDefiniert = new ParameterSet() { Bezeichnung = "Standard" };
        #endregion Properties

        #region Constructors
        public ParameterSet()
        {
        }

        /// <summary>
        /// Copies the Id and the content fields. LineExtender keeps its default.
        /// </summary>
        public ParameterSet(ParameterSet ps)
        {
            Id = ps.Id;
            Bezeichnung = ps.Bezeichnung;
            Kommentar = LargeString.Copy(ps.Kommentar);
            Funktion = ElementZuordnung.Copy(ps.Funktion);
            Bauprodukt = ElementZuordnung.Copy(ps.Bauprodukt);
            OrgBezeichnung = ps.OrgBezeichnung;
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Id and OrgBezeichnung are ignored. The comment is compared with the current culture, and
        /// two nulls count as equal.
        /// </summary>
        public static bool IsEqual(ParameterSet ps1, ParameterSet ps2)
        {
            if (ps1 == null && ps2 == null)
                return true;
            if (ps1 == null || ps2 == null)
                return false;

            if (ps1.Bezeichnung == ps2.Bezeichnung &&
                LargeString.IsEqual(ps1.Kommentar, ps2.Kommentar, StringComparison.CurrentCulture) &&
                ElementZuordnung.IsEqual(ps1.Funktion, ps2.Funktion) &&
                ElementZuordnung.IsEqual(ps1.Bauprodukt, ps2.Bauprodukt))
                return true;
            return false;
        }
        #endregion Public Methods

        public override string ToString()
        {
            return Bezeichnung;
        }

        /// <summary>
        /// The set's name is its key, so two sets with the same Bezeichnung collide in a
        /// ParameterSetCol.
        /// </summary>
        public string Index
        {
            get
            {
                return Bezeichnung;
            }
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            return IsEqual(this, item as ParameterSet);
        }

        /// <summary>
        /// A set counts as empty when it is missing or has no name.
        /// </summary>
        public static bool IsEmpty(ParameterSet ps)
        {
            return ps == null || string.IsNullOrEmpty(ps.Bezeichnung);
        }

        #region IManageableAvaCollectionItem Members

        public string ManagerUiKeyCol
        {
            get { return Bezeichnung; }
            set { Bezeichnung = value; }
        }

        /// <summary>
        /// A plain stored value, not tied to Bezeichnung or any other field.
        /// </summary>
        public string ManagerUiDataCol
        {
            get;
            set;
        }

        #endregion


    }

    public class ParameterSetCol : AvaCollection<ParameterSet>
    {
        public ParameterSetCol() : base(true) { }

        protected override AvaCollection<ParameterSet> GetCollectionConstructor()
        {
            return new ParameterSetCol();
        }

        protected override ParameterSet Copy(ParameterSet item)
        {
            return new ParameterSet(item);
        }

        /// <summary>
        /// Assigns Ids 1..n in the order returned by GetListBySortId.
        /// </summary>
        public void RenumberIDs()
        {
            int nextId = 1;
            foreach (var item in GetListBySortId())
            {
                item.Id = nextId;
                nextId++;
            }
        }
    }

    public class ElementZuordnung
    {
        public List<string> ElementLinks;

        public ElementZuordnung()
        {
            ElementLinks = new List<string>();
        }

        public ElementZuordnung(ElementZuordnung ez)
        {
            ElementLinks = ez.ElementLinks.ToList();
        }

        public static bool IsEqual(ElementZuordnung ez1, ElementZuordnung ez2)
        {
            if (ez1 == null && ez2 == null)
                return true;
            if (ez1 == null || ez2 == null)
                return false;
            // The links are compared in order, so the same links in a different order are unequal.
            return ez1.ElementLinks.SequenceEqual(ez2.ElementLinks);
        }

        public static ElementZuordnung Copy(ElementZuordnung ez)
        {
            if (ez == null)
                return null;
            // A null link list in the source becomes an empty list in the copy.
            return new ElementZuordnung { ElementLinks = ez.ElementLinks?.ToList() ?? new List<string>() };
        }
    }
}
