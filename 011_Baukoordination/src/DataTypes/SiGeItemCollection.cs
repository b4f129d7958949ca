/*
 * Models one row of a three-level catalogue. Up to three group keywords (Leistung, Gefaehrdung,
 * Massnahme) are filled, and which of them are filled decides the item's content type, Level and
 * composite Index. Index strings join the non-empty keywords and the Mfv suffix with the control
 * character 0x1C, and collections look items up by that key. The copy constructor and Update move
 * keywords and reference lists between items, and clear Unterlagen, Hinweise and LvPosList unless
 * the result is a Massnahme. SiGeItemCollection holds template items and turns them into Main or
 * Zukunft project items.
 */
using System;
using System.Text;

using LanbeVio.DataTypes;

namespace Baukoordination.DataTypes
{
    public class SiGeItem : IAvaCollectionItem, IAvaSortOrderManagement
    {
        public int Id { get; set; }
        public int LineExtender { get; set; }

        #region Properties
        public enum ContentType { None, Bauteil, Leistung, Gefaehrdung, Massnahme }
        public enum DataType { None, Main, Future }

        /// <summary>
        /// Returns the keyword of the deepest filled level. For a Bauteil-type project item it
        /// returns the Bauteil's Bezeichnung, and for ContentType.None it returns an empty string.
        /// </summary>
        public string Text
        {
            get
            {
                switch (CTyp)
                {
                    case ContentType.Leistung: return Leistung.Stichwort;
                    case ContentType.Gefaehrdung: return Gefaehrdung.Stichwort;
                    case ContentType.Massnahme: return Massnahme.Stichwort;
                    case ContentType.Bauteil:
                        var pro = this as SiGeItemProjekt;
                        if (pro != null && pro.Bauteil != null) return pro.Bauteil.Bezeichnung;
                        break;
                }
                return "";
            }
        }

        /// <summary>
        /// Virtual so project items can append their Bauteil number. Plain items use the template
        /// key.
        /// </summary>
        public virtual string Index { get { return IndexTemplate; } }

        public string IndexTemplate { get { return GetIndexTemplate(Leistung.Stichwort, Gefaehrdung.Stichwort, Massnahme.Stichwort, Mfv); } }

        /// <summary>
        /// Starts with l and appends each further non-empty part after a 0x1C separator, so empty
        /// parts leave no separator. Example: l "A", g "B", m "", mfv "002" gives A, 0x1C, B, 0x1C,
        /// 002.
        /// </summary>
        public static string GetIndexTemplate(string l, string g = "", string m = "", string mfv = "")
        {
            var idxTemp = new StringBuilder(l);
            if (!string.IsNullOrEmpty(g)) idxTemp.Append("\x1C" + g);
            if (!string.IsNullOrEmpty(m)) idxTemp.Append("\x1C" + m);
            if (!string.IsNullOrEmpty(mfv)) idxTemp.Append("\x1C" + mfv);
            return idxTemp.ToString();
        }
        public static string GetIndexTemplate(SiGeItem si)
        {
            return GetIndexTemplate(si.Leistung.Stichwort, si.Gefaehrdung.Stichwort, si.Massnahme.Stichwort, si.Mfv);
        }
        /// <summary>
        /// Wraps a template item in a project item of the requested kind. DataType.None yields
        /// null.
        /// </summary>
        public static SiGeItemProjekt InitConstructor(SiGeItem si, DataType dt)
        {
            if (dt == DataType.Future) return new SiGeItemProjektZukunft(si);
            if (dt == DataType.Main) return new SiGeItemProjektMain(si);
            return null;
        }
        /// <summary>
        /// Checked top down. An empty Leistung gives None, or Bauteil when this is a project item
        /// with a Bauteil. Otherwise the first empty level below names the type, e.g. Leistung and
        /// Gefaehrdung filled with Massnahme empty gives Gefaehrdung.
        /// </summary>
        public ContentType CTyp
        {
            get
            {
                if (Leistung.IsEmpty())
                {
                    if (this as SiGeItemProjekt is { Bauteil: not null }) return ContentType.Bauteil;
                    return ContentType.None;
                }
                if (Gefaehrdung.IsEmpty()) return ContentType.Leistung;
                if (Massnahme.IsEmpty()) return ContentType.Gefaehrdung;
                return ContentType.Massnahme;
            }
        }
        public virtual DataType DTyp { get { return DataType.None; } }
        /// <summary>
        /// Counts filled keywords independently, giving 0 to 3. Project items add one for a
        /// Bauteil.
        /// </summary>
        public virtual int Level
        {
            get
            {
                var level = 0;
                if (Leistung != null && !string.IsNullOrEmpty(Leistung.Stichwort)) level++;
                if (Gefaehrdung != null && !string.IsNullOrEmpty(Gefaehrdung.Stichwort)) level++;
                if (Massnahme != null && !string.IsNullOrEmpty(Massnahme.Stichwort)) level++;
                return level;
            }
        }
        #endregion

        #region Number
        public class Number : IComparable
        {
            public int? Bauteil;
            public int? Leistung;
            public int? Gefaehrdung;
            public int? Massnahme;
            public Number() { }
            public Number(Number n)
            {
                Bauteil = n.Bauteil;
                Leistung = n.Leistung;
                Gefaehrdung = n.Gefaehrdung;
                Massnahme = n.Massnahme;
            }
            /// <summary>
            /// Prints each set level as two digits joined by dots and skips unset ones. Leistung 1,
            /// Gefaehrdung 2 and Massnahme 3 give "01.02.03".
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();
                if (Leistung.HasValue) sb.Append(Leistung.Value.ToString("00"));
                if (Gefaehrdung.HasValue) sb.Append(".")
                            .Append(Gefaehrdung.Value.ToString("00"));
                if (Massnahme.HasValue) sb.Append(".")
                            .Append(Massnahme.Value.ToString("00"));
                return sb.ToString();
            }
            /// <summary>
            /// Orders by the printed text, so "100" sorts before "99". obj must be a Number or the
            /// cast throws.
            /// </summary>
            public int CompareTo(object obj)
            {
                return StringComparer.OrdinalIgnoreCase.Compare(ToString(), ((Number)obj).ToString());
            }
            public string ToString(bool showBauteil)
            {
                // With showBauteil and a Bauteil set, prefixes its two-digit number and a space,
                // e.g. "03 01.02".
                return (showBauteil && Bauteil != null ? Bauteil.Value.ToString("00") + " " : "") + ToString();
            }
        }
        #endregion

        #region Members
        public SiGeGroupId Leistung;
        public SiGeGroupId Gefaehrdung;
        public SiGeGroupId Massnahme;
        public string Mfv = "";

        public bool IsGemImport;                //wird für den Gemeinsamen Import verwendet
        public Number HierachicalNumber;        // nur Hilfsvariable für die Nummerierung; wird nicht gespeichert
        public SiGeSourceReferenceCollection PrimaryDataList;
        public SiGeSourceReferenceCollection Unterlagen;
        public SiGePosReferenceCollection LvPosList;
        public LanbeVio.DataTypes.Pos.Text.LargeString LText;
        public LanbeVio.DataTypes.Pos.Text.LargeString Hinweise;
        public LanbeVio.DataTypes.Lb.Leistungsbuch Lb;
        #endregion
        #region Constructors
        public SiGeItem()
        {
            Leistung = new SiGeGroupId();
            Gefaehrdung = new SiGeGroupId();
            Massnahme = new SiGeGroupId();

            HierachicalNumber = new Number();
            PrimaryDataList = new SiGeSourceReferenceCollection();
            Unterlagen = new SiGeSourceReferenceCollection();
            Hinweise = "";
            LText = "";
            LvPosList = new SiGePosReferenceCollection();
        }
        //Item copy constructor
        public SiGeItem(SiGeItem sg)
        {
            // Group ids are copied into new SiGeGroupId objects and lists through ItemCopy, while
            // texts are assigned as they stand. The CTyp check below reads the copied keywords, so
            // it must come after them.
            Id = sg.Id;
            LineExtender = sg.LineExtender;

            Leistung = new SiGeGroupId(sg.Leistung);
            Gefaehrdung = new SiGeGroupId(sg.Gefaehrdung);
            Massnahme = new SiGeGroupId(sg.Massnahme);

            HierachicalNumber = new Number();
            PrimaryDataList = (SiGeSourceReferenceCollection)sg.PrimaryDataList.ItemCopy();
            Unterlagen = (SiGeSourceReferenceCollection)sg.Unterlagen.ItemCopy();
            Hinweise = sg.Hinweise;
            LText = sg.LText;
            LvPosList = (SiGePosReferenceCollection)sg.LvPosList.ItemCopy();
            HierachicalNumber = new Number(sg.HierachicalNumber);
            if (CTyp != ContentType.Massnahme)          // nur die Massnahmen haben AufMass Zeug;  bei einer Update von Leistung-> Gefaehrdung- ->Massnahme muessen die AufMasse zurück gesetzt werden 
            {
                Unterlagen = new SiGeSourceReferenceCollection();
                Hinweise = "";
                LvPosList = new SiGePosReferenceCollection();
            }
        }

        /// <summary>
        /// Takes over only each group's Stichwort, not the group objects, and leaves Id,
        /// LineExtender and Mfv unchanged. HierachicalNumber becomes the same Number instance as
        /// sg's.
        /// </summary>
        public virtual void Update(SiGeItem sg)
        {
            Leistung.Stichwort = sg.Leistung.Stichwort;
            Gefaehrdung.Stichwort = sg.Gefaehrdung.Stichwort;
            Massnahme.Stichwort = sg.Massnahme.Stichwort;

            PrimaryDataList = (SiGeSourceReferenceCollection)sg.PrimaryDataList.ItemCopy();
            Unterlagen = (SiGeSourceReferenceCollection)sg.Unterlagen.ItemCopy();
            Hinweise = sg.Hinweise;
            LText = sg.LText;
            LvPosList = (SiGePosReferenceCollection)sg.LvPosList.ItemCopy();
            HierachicalNumber = sg.HierachicalNumber;
            if (CTyp != ContentType.Massnahme)          // nur die Massnahmen haben AufMass Zeug;  bei einer Update von Leistung-> Gefaehrdung- ->Massnahme muessen die AufMasse zurück gesetzt werden 
            {
                Unterlagen = new SiGeSourceReferenceCollection();
                Hinweise = "";
                LvPosList = new SiGePosReferenceCollection();
            }
        }
        /// <summary>
        /// Compares keywords, Text, the three reference lists and both long texts. Id, Mfv and the
        /// hierarchical number take no part.
        /// </summary>
        public virtual bool IsContentEqual(SiGeItem sg)
        {
            return Leistung.Stichwort == sg.Leistung.Stichwort && Gefaehrdung.Stichwort == sg.Gefaehrdung.Stichwort && Massnahme.Stichwort == sg.Massnahme.Stichwort &&
                    Text == sg.Text &&
                    PrimaryDataList.IsContentEqual(sg.PrimaryDataList) && Unterlagen.IsEqual(sg.Unterlagen) && LvPosList.IsEqual(sg.LvPosList) &&
                    LanbeVio.DataTypes.Pos.Text.PositionstextContent.LangtextComparer(LText, sg.LText) && LanbeVio.DataTypes.Pos.Text.PositionstextContent.LangtextComparer(Hinweise, sg.Hinweise);
        }

        #endregion
        #region Methods
        /// <summary>
        /// Any type other than None counts, including a Bauteil-only project item.
        /// </summary>
        public bool IsValid()
        {
            return CTyp != ContentType.None;
        }
        /// <summary>
        /// Keywords go through SetText with sg's type, so lower levels are blanked, and an sg of
        /// type None or Bauteil leaves them unchanged. Unlike Update, no reset of Unterlagen or
        /// LvPosList follows.
        /// </summary>
        public void UpdateFromProjekt(SiGeItem sg)
        {
            SetText(sg.Leistung.Stichwort, sg.Gefaehrdung.Stichwort, sg.Massnahme.Stichwort, sg.CTyp);

            PrimaryDataList = (SiGeSourceReferenceCollection)sg.PrimaryDataList.ItemCopy();
            Unterlagen = (SiGeSourceReferenceCollection)sg.Unterlagen.ItemCopy();
            Hinweise = sg.Hinweise;
            LText = sg.LText;
            LvPosList = (SiGePosReferenceCollection)sg.LvPosList.ItemCopy();
        }
        /// <summary>
        /// Sets keywords down to ctype and blanks the levels below. Returns false and changes
        /// nothing for None or Bauteil.
        /// </summary>
        public bool SetText(string l, string g, string m, ContentType ctype)
        {
            switch (ctype)
            {
                case ContentType.Leistung:
                    this.Leistung.Stichwort = l;
                    this.Gefaehrdung.Stichwort = "";
                    this.Massnahme.Stichwort = "";
                    return true;
                case ContentType.Gefaehrdung:
                    this.Leistung.Stichwort = l;
                    this.Gefaehrdung.Stichwort = g;
                    this.Massnahme.Stichwort = "";
                    return true;
                case ContentType.Massnahme:
                    this.Leistung.Stichwort = l;
                    this.Gefaehrdung.Stichwort = g;
                    this.Massnahme.Stichwort = m;
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps the keywords, so CTyp and Index stay as they were.
        /// </summary>
        public virtual void ClearContent()
        {
            PrimaryDataList.Clear();
            Unterlagen.Clear();
            Hinweise = "";
            LText = "";
            LvPosList.Clear();
        }
        public override string ToString() { return string.Format("{0}: {1}", Index, Text); }
        #endregion

        /// <summary>
        /// Needs another SiGeItem with equal group ids and equal content. Any other item type gives
        /// false.
        /// </summary>
        public virtual bool IsEqual(IAvaCollectionItem item)
        {
            var si = item as SiGeItem;
            return si != null && Leistung.IsEqual(si.Leistung) && Gefaehrdung.IsEqual(si.Gefaehrdung) && Massnahme.IsEqual(si.Massnahme) && IsContentEqual(si);
        }
    }

    #region SiGeItemCollection
    public class SiGeItemCollection : AvaCollection<SiGeItem>
    {
        public SiGeItemCollection() : base(true) { }

        protected override AvaCollection<SiGeItem> GetCollectionConstructor() { return new SiGeItemCollection(); }
        /// <summary>
        /// Uses the copy constructor, so copies of non-Massnahme items lose Unterlagen, Hinweise
        /// and LvPosList.
        /// </summary>
        protected override SiGeItem Copy(SiGeItem item) { return new SiGeItem(item); }
        /// <summary>
        /// With zukunft every item is wrapped as SiGeItemProjektZukunft. Otherwise an existing
        /// SiGeItemProjektMain is copied as one and any other item is wrapped with itself as
        /// template. The collection's Add clears each Mfv and assigns a new one on key collision.
        /// </summary>
        public SiGeItemProjektCollection ToProjectCollection(bool zukunft = false)
        {
            var sgProList = new SiGeItemProjektCollection();
            foreach (var item in this)
            {
                if (zukunft) sgProList.Add(new SiGeItemProjektZukunft(item));
                else sgProList.Add(item as SiGeItemProjektMain != null ? new SiGeItemProjektMain((SiGeItemProjektMain)item) : new SiGeItemProjektMain(item));
            }
            return sgProList;
        }
    }

    #endregion
}
