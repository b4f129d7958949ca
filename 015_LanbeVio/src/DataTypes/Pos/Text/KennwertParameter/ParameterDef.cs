/*
 * Describes one parameter of a parameter list, addressed by a string index built from its list id
 * and its Kennung, such as "L1|K5". Its category decides how Info renders it, and the nested
 * SelectionRestriction and MathRestriction narrow the values it accepts. The copy constructor and
 * Update build separate copies of the restrictions, IFC references and texts, but keep a shared
 * reference to the Set. IsEqual compares field by field through each nested type's static IsEqual
 * helper. GetParameterFromLvManagement looks up an index in the Leistungsbuch's list, then in the
 * local lists, and otherwise returns a new multi-line placeholder.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    [Serializable]
    public class ParameterDef : IManageableAvaCollectionItem, IAvaCollectionItem, IAvaSortOrderManagement
    {
        #region Properties
        /// <summary>
        /// Kennung of the owning ParameterList. Together with Kennung it forms Index, so changing
        /// it changes the key under which the parameter is found.
        /// </summary>
        public string ListId;
        /// <summary>
        /// Shared reference to a set, not a copy. ParameterList.UpdateSets rebinds it by name to
        /// the matching instance in the list's own ParameterSets.
        /// </summary>
        public ParameterSet Set;
        public string Kennung;
        public string Bezeichnung;
        public KpKategorie Kategorie;
        public LargeString Kommentar;
        public Piktogramm Piktogramm;
        public List<A2063IfcPropertyReference> IfcReferences;


        public SelectionRestriction SelRes;
        public MathRestriction MathRes;
        public int MaxLength;
        /// <summary>
        /// Only parameters with this flag are reconciled, renamed or dropped by
        /// ParameterList.UpdateFromList. Update does not copy it.
        /// </summary>
        public bool AddParam;
        /// <summary>
        /// Snapshot of Kennung taken by ParameterDefCol.SetOriginal. When it differs from Kennung,
        /// ParameterList.UpdateFromList treats the parameter as renamed from this value.
        /// </summary>
        public string KennungOriginal;
        public int? ExportSortOrder;

        /// <summary>
        /// Headertext, der bei der Formularerstellung im Excel VOR dem Parameter angezeigt werden soll
        /// </summary>
        public LargeString PrecedingHeaderText;

        /// <summary>
        /// Kommentar zum Headertext, wird in der Zelle in einem gelben Hinweisfeld angezeigt
        /// Nur in Zwischenzeilen relevant
        /// </summary>
        public LargeString PrecedingHeaderKommentar;

        /// <summary>
        /// Numbered 1..n by ParameterDefCol.RenumberIDs in sort order. It is copied by Update but
        /// ignored by IsEqual.
        /// </summary>
        public int Id { get; set; }

        public int LineExtender { get; set; }

        #endregion Properties

        #region Lückenprameter GridView

        /// <summary>
        /// Gibt einen Gliederungsparameter mit der Kategorie Stichwortlücke zurück.
        /// Gliederungsparameter müssen im GridView im Bereich Kategorie/Kommentar/Einheit die Gridzellen verbinden
        /// </summary>
        public static ParameterDef Stichwortluecke
        {
            // Each read returns a new instance, so callers may change the result without affecting
            // other callers.
            get
            {
                return new ParameterDef
                {
                    Kategorie = KpKategorie.Einzeilig
                };
            }
        }

        /// <summary>
        /// Gibt einen Gliederungsparameter mit der Kategorie Langtextlücke zurück.
        /// Gliederungsparameter müssen im GridView im Bereich Kategorie/Kommentar/Einheit die Gridzellen verbinden
        /// </summary>
        public static ParameterDef Langtextluecke
        {
            get
            {
                return new ParameterDef
                {
                    Kategorie = KpKategorie.Mehrzeilig
                };
            }
        }

        /// <summary>
        /// Gibt einen Gliederungsparameter mit der Kategorie keine Lücke zurück.
        /// Gliederungsparameter müssen im GridView im Bereich Kategorie/Kommentar/Einheit die Gridzellen verbinden.
        /// In Formularen wird die ganze Zeile, die einen Gliederungsparameter der Kategorie Keine Lücke enthält, ignoriert
        /// </summary>
        public static ParameterDef None
        {
            get
            {
                return new ParameterDef
                {
                    Kategorie = KpKategorie.None
                };
            }
        }
        #endregion Lückenprameter GridView

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDef"/> class.
        /// </summary>
        public ParameterDef()
        {
            // New definitions default to the multi-line category, the same category as the
            // Langtextluecke placeholder.
            Kategorie = KpKategorie.Mehrzeilig;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDef"/> class.
        /// </summary>
        /// <param name="kp">The kp.</param>
        public ParameterDef(ParameterDef kp)
        {
            // The copy is made entirely by Update, so a field that Update skips keeps its default
            // value in the copy.
            Update(kp);
        }
        /// <summary>
        /// Updates the specified kp.
        /// </summary>
        /// <param name="kp">The kp.</param>
        public void Update(ParameterDef kp)
        {
            // Copies every field from kp except AddParam and LineExtender. Kommentar, Piktogramm,
            // the IFC references, both restrictions and the header texts go through their Copy
            // helpers or copy constructors, so the two parameters can then change them separately.
            Id = kp.Id;
            ListId = kp.ListId;
            Set = kp.Set;
            Kennung = kp.Kennung;
            Bezeichnung = kp.Bezeichnung;
            Kategorie = kp.Kategorie;
            Kommentar = LargeString.Copy(kp.Kommentar);
            Piktogramm = LanbeVio.DataTypes.Pos.Text.KennwertParameter.Piktogramm.Copy(kp.Piktogramm);
            // When kp has no IFC references, the current list is left as it is rather than set to
            // null.
            if(kp.IfcReferences != null)
            {
                IfcReferences = new List<A2063IfcPropertyReference>();
                foreach(var ipr in kp.IfcReferences) 
                {
                    IfcReferences.Add(A2063IfcPropertyReference.Copy(ipr));
                }
            }
            // A null restriction on kp leaves this instance's restriction untouched. In a new copy
            // it therefore stays null.
            if (kp.MathRes != null)
                MathRes = new MathRestriction(kp.MathRes);
            if (kp.SelRes != null)
                SelRes = new SelectionRestriction(kp.SelRes);
            MaxLength = kp.MaxLength;
            KennungOriginal = kp.KennungOriginal;
            ExportSortOrder = kp.ExportSortOrder;
            PrecedingHeaderText = LargeString.Copy(kp.PrecedingHeaderText);
            PrecedingHeaderKommentar = LargeString.Copy(kp.PrecedingHeaderKommentar);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the Bezeichnung when one is set, otherwise the bare Kennung, which may itself be
        /// null.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Bezeichnung))
                return Bezeichnung;
            return Kennung;
        }

        /// <summary>
        /// Key used by the collections and by the lookups in ParameterList. See GetIndex for how it
        /// is formed.
        /// </summary>
        public string Index
        {
            get
            {
                return GetIndex(ListId, Kennung);
            }
        }

        /// <summary>
        /// Reverses GetIndex. "L1|K5" gives listId "L1" and kennung "K5". "K5" gives listId "" and
        /// kennung "K5".
        /// </summary>
        public static void GetListAndKennungFromIndex(string index, out string listId, out string kennung)
        {
            listId = "";
            var values = index.Split('|');

            // When there are more than two parts, the parts after the second are dropped, so a
            // Kennung that contains '|' does not survive a round trip.
            if (values.Length > 1)
            {
                listId = values[0];
                kennung = values[1];
            }
            else
            {
                kennung = values[0];
            }
        }

        /// <summary>
        /// Joins the two parts with '|' only when listId adds text. ("L1","K5") gives "L1|K5",
        /// while ("","K5") and (null,"K5") both give "K5", because appending null adds nothing.
        /// </summary>
        public static string GetIndex(string listId, string kennung)
        {
            var sb = new StringBuilder();
            sb.Append(listId);
            if (sb.Length > 0)
                sb.Append('|');
            sb.Append(kennung);
            return sb.ToString();
        }

        public string SetName
        {
            get
            {
                // Null when no set is assigned. ParameterList uses this name as the key into its
                // ParameterSets.
                return Set?.Bezeichnung;
            }
        }

        /// <summary>
        /// Content comparison, as opposed to reference comparison. It returns false for null and
        /// for items of any other type.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            var p = item as ParameterDef;
            if (p == null)
                return false;

            // Id, LineExtender, MaxLength, AddParam and KennungOriginal are not part of the
            // comparison. The texts are compared with the current culture.
            if (ListId == p.ListId &&
                ParameterSet.IsEqual(Set, p.Set) &&
                Kennung == p.Kennung &&
                Bezeichnung == p.Bezeichnung &&
                Kategorie == p.Kategorie &&
                LargeString.IsEqual(Kommentar, p.Kommentar, StringComparison.CurrentCulture) &&
                LanbeVio.DataTypes.Pos.Text.KennwertParameter.Piktogramm.IsEqual(Piktogramm, p.Piktogramm) &&
                IfcReferencesAreEqual(IfcReferences, p.IfcReferences) &&
                MathRestriction.IsEqual(MathRes, p.MathRes) &&
                SelectionRestriction.IsEqual(SelRes, p.SelRes) &&
                ExportSortOrder == p.ExportSortOrder &&
                LargeString.IsEqual(PrecedingHeaderText, p.PrecedingHeaderText, StringComparison.CurrentCulture) &&
                LargeString.IsEqual(PrecedingHeaderKommentar, p.PrecedingHeaderKommentar, StringComparison.CurrentCulture))
                return true;
            return false;
        }

        /// <summary>
        /// Two null lists count as equal, and a null list never equals an empty one. Elements are
        /// compared by position, so the same references in a different order are unequal.
        /// </summary>
        private static bool IfcReferencesAreEqual(List<A2063IfcPropertyReference> list1, List<A2063IfcPropertyReference> list2)
        {
            if (list1 == null && list2 == null)
                return true;
            if (list1 == null || list2 == null)
                return false;
            if (list1.Count != list2.Count)
                return false;
            for (int i = 0; i < list1.Count; i++)
            {
                if (!A2063IfcPropertyReference.IsEqual(list1[i], list2[i]))
                    return false;
            }
            return true;
        }
        #endregion Public Methods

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

        /// <summary>
        /// Combines key and label, for example Kennung "K5" with Bezeichnung "Dicke" gives "K5 -
        /// Dicke". Without a Bezeichnung only the Kennung is returned.
        /// </summary>
        public string Name
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(Kennung);
                if (!string.IsNullOrEmpty(Bezeichnung))
                {
                    sb.Append(" - ");
                    sb.Append(Bezeichnung);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// One-line summary of the value rules. It starts from the category's display text and
        /// appends the selection choices, or for numbers it is rebuilt from the MathRestriction.
        /// </summary>
        public virtual string Info
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Kategorie.FullDisplay);

                // Number parameters expect MathRes to be set, because its members are read here
                // without a null check.
                if (Kategorie == KpKategorie.Zahl)
                {
                    sb.Clear();
                    // When a formula exists, only "Formel", the formula and the unit appear, and
                    // the range and selection details are left out.
                    if (!LargeString.IsEmpty(MathRes.Rechenansatz))
                    {
                        sb.Append("Formel ");
                        sb.Append((string)MathRes.Rechenansatz);
                        if (!String.IsNullOrEmpty(MathRes.Einheit))
                        {
                            sb.Append(" [");
                            sb.Append(MathRes.Einheit);
                            sb.Append(']');
                        }
                    }
                    else
                    {
                        // Brackets the category text with the limits. MinValue 0, MaxValue 100 and
                        // Einheit "m" give "0< {category} [m] <100".
                        if (MathRes.MinValue.HasValue)
                            sb.Append($"{MathRes.MinValue}< ");
                        sb.Append(Kategorie.FullDisplay);
                        if (!String.IsNullOrEmpty(MathRes.Einheit))
                        {
                            sb.Append(" [");
                            sb.Append(MathRes.Einheit);
                            sb.Append(']');
                        }
                        if (MathRes.MaxValue.HasValue)
                            sb.Append($" <{MathRes.MaxValue}");
                        if (MathRes.MengenDepended)
                            sb.Append(" x Menge");
                        if (MathRes.SumUpForEvaluation)
                            sb.Append(", Summe bilden");
                        if (SelRes != null)
                        {
                            // Each allowed value is cast to decimal and formatted with
                            // MathRes.DecimalDigits, so numeric selections must hold decimal
                            // values.
                            sb.Append($" (Auswahl : {String.Join(",", SelRes.AllowedValues.Select(d => ConvertUtils.DecimalToString((decimal)d.Value, Globals.NfpMengen, MathRes.DecimalDigits)))}");
                            if (SelRes.CustomValueAllowed)
                                sb.Append(" - Eigene erlaubt");
                            sb.Append(')');
                        }
                    }
                }
                else if (Kategorie == KpKategorie.Janein)
                {
                    // Yes/no choices are listed only when at least one exists. Boolean values
                    // appear as "Ja" or "Nein", and any other value appears as its text.
                    if (SelRes != null && SelRes.AllowedValues.Count > 0)
                    {
                        var entries = SelRes.AllowedValues.Select(se =>
                        {
                            if (se.Value is bool b)
                            {
                                return b ? "Ja" : "Nein";
                            }
                            else
                            {
                                return se.Value?.ToString() ?? "";
                            }
                        });

                        sb.Append($" (Auswahl : {String.Join(",", entries)}");

                        if (SelRes.CustomValueAllowed)
                            sb.Append(" - Eigene erlaubt");
                        sb.Append(')');
                    }
                }
                else
                {
                    // Every other category lists the raw values of its selection. A null value
                    // shows as an empty entry.
                    if (SelRes != null)
                    {
                        sb.Append($" (Auswahl : {String.Join(",", SelRes.AllowedValues.Select(se => se.Value?.ToString() ?? ""))}");
                        if (SelRes.CustomValueAllowed)
                            sb.Append("- Eigene erlaubt");
                        sb.Append(')');
                    }
                }
                return sb.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Gets the parameter def from the Leistungsbuch or the lv management.
        /// </summary>
        /// <param name="lvm">The lvm.</param>
        /// <param name="lb">The Leistungsbuch.</param>
        /// <param name="listId">The list id.</param>
        /// <param name="kennung">The kennung.</param>
        /// <returns></returns>
        public static ParameterDef GetParameterFromLvManagement(ILvManagement lvm, Leistungsbuch lb, string listId, string kennung)
        {
            // Builds the same "listId|kennung" key that Index produces for stored parameters.
            var index = GetIndex(listId, kennung);
            // The Leistungsbuch's own list takes priority, but only when its Kennung matches
            // listId.
            if (lb?.ParameterList != null && lb.ParameterList.Kennung == listId && lb.ParameterList.Parameters.Contains(index))
                return lb.ParameterList.Parameters[index];
            // Local lists are searched in order, and the first list whose Kennung and index both
            // match wins.
            if (lvm?.LocalParameterLists != null)
                foreach (var parameterList in lvm.LocalParameterLists)
                    if (parameterList.Kennung == listId && parameterList.Parameters.Contains(index))
                        return parameterList.Parameters[index];

            // When the parameter is not found, a new multi-line placeholder is returned instead of
            // null, so callers always get a usable definition.
            return Langtextluecke;
        }

        /// <summary>
        /// One allowed value in a SelectionRestriction, with an optional label.
        /// </summary>
        [Serializable]
        public class SelectionEntry
        {
            public object Value;
            public string Bezeichnung;

            public SelectionEntry()
            {
                // An empty string rather than null, so ToString and the comparisons work on a new
                // entry.
                Value = "";
                Bezeichnung = "";
            }

            public SelectionEntry(object value, string bezeichnung = null)
            {
                Value = value;
                // A null label is stored as "", which keeps the label comparison in IsEqual
                // consistent.
                Bezeichnung = bezeichnung ?? "";
            }

            public SelectionEntry(SelectionEntry se)
            {
                Value = se.Value;
                Bezeichnung = se.Bezeichnung;
            }

            public static bool IsEqual(SelectionEntry se1, SelectionEntry se2)
            {
                if (se1 == null && se2 == null)
                    return true;
                if (se1 == null || se2 == null)
                    return false;

                // Beide Values sind null - prüfe nur Bezeichnung
                if (se1.Value == null && se2.Value == null)
                    return se1.Bezeichnung == se2.Bezeichnung;

                // Einer ist null, der andere nicht
                if (se1.Value == null || se2.Value == null)
                    return false;

                // Values are compared with object.Equals, so a boxed 1.0m equals 1m, but the
                // decimal 1 does not equal the string "1".
                if (se1.Value.Equals(se2.Value) && se1.Bezeichnung == se2.Bezeichnung)
                    return true;
                return false;
            }

            /// <summary>
            /// Shows "value - label" when there is a label, for example "5 - groß", otherwise only
            /// the value.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Bezeichnung))
                    return $"{Value} - {Bezeichnung}";
                return Value?.ToString() ?? "";
            }
        }

        /// <summary>
        /// Beschreibt die Beschränkung auf einen Pool von Eingabewerten bei der Dropdownauswahl im GridView
        /// </summary>
        [Serializable]
        public class SelectionRestriction
        {
            /// <summary>
            /// Ordered list of permitted values. Order matters to IsEqual.
            /// </summary>
            public List<SelectionEntry> AllowedValues;

            /// <summary>
            /// Whether a value outside AllowedValues may be entered in addition to the listed ones.
            /// </summary>
            public bool CustomValueAllowed;

            public SelectionRestriction()
            {
                AllowedValues = new List<SelectionEntry>();
            }

            public SelectionRestriction(SelectionRestriction sr)
            {
                AllowedValues = new List<SelectionEntry>();
                foreach (var item in sr.AllowedValues)
                    AllowedValues.Add(new SelectionEntry(item));
                CustomValueAllowed = sr.CustomValueAllowed;
            }

            /// <summary>
            /// Without a MathRestriction the values are returned as text. With one, each value must
            /// be a decimal and is formatted with mr.DecimalDigits.
            /// </summary>
            public List<string> GetEntries(MathRestriction mr)
            {
                if (mr == null)
                    return AllowedValues.Select(x => x.Value?.ToString() ?? "").ToList();
                return AllowedValues.Select(x => ConvertUtils.DecimalToString((decimal)x.Value, NumberFormatParams.DefaultMengenParams(), mr.DecimalDigits)).ToList();
            }

            /// <summary>
            /// Appends to AllowedValues without clearing it first, so callers that want a
            /// replacement must start from an empty restriction.
            /// </summary>
            public void StoreList(List<string> listFromGrid, MathRestriction mathRes)
            {
                foreach (var item in listFromGrid)
                {
                    if (mathRes == null)
                    {
                        AllowedValues.Add(new SelectionEntry(item));
                    }
                    else
                    {
                        // The conversion result flag is not checked, so whatever StringToDecimal
                        // returns for unparsable text is stored as the value.
                        var value = ConvertUtils.StringToDecimal(item, out var conv, null);
                        AllowedValues.Add(new SelectionEntry(value));
                    }
                }
            }

            /// <summary>
            /// Equal only when both flags match and the entries match position by position. Two
            /// nulls count as equal.
            /// </summary>
            public static bool IsEqual(SelectionRestriction sr1, SelectionRestriction sr2)
            {
                if (sr1 == null && sr2 == null)
                    return true;
                if (sr1 == null || sr2 == null)
                    return false;
                if (sr1.CustomValueAllowed != sr2.CustomValueAllowed)
                    return false;

                if (sr1.AllowedValues.Count != sr2.AllowedValues.Count)
                    return false;

                for (int i = 0; i < sr1.AllowedValues.Count; i++)
                {
                    if (!SelectionEntry.IsEqual(sr1.AllowedValues[i], sr2.AllowedValues[i]))
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Beschreibt die Beschränkung bei der Dropdownauswahl im GridView
        /// </summary>
        [Serializable]
        public class MathRestriction
        {
            /// <summary>
            /// Defaults to two decimal places, which are used when numeric selection values are
            /// displayed.
            /// </summary>
            public int DecimalDigits = 2;
            public decimal? MaxValue;
            public decimal? MinValue;
            public string Einheit;

            /// <summary>
            /// Gibt an ob die Werte in einer Spalte aufsummiert werden sollen oder nicht (Mittelwert)
            /// </summary>
            public bool SumUpForEvaluation;

            /// <summary>
            /// Gibt an ob es separate Spalten für den Eigenschaftswert und
            /// eine separate Spalte für die Menge dazu geben soll
            /// </summary>
            public bool MengenDepended;

            /// <summary>
            /// Enthält einen Rechenansatz oder ist leer
            /// </summary>
            public LargeString Rechenansatz;

            /// <summary>
            /// Leaves DecimalDigits at 2 and all other limits unset.
            /// </summary>
            public MathRestriction()
            {
            }

            /// <summary>
            /// Copies every field. Rechenansatz goes through LargeString.Copy.
            /// </summary>
            public MathRestriction(MathRestriction mr)
            {
                MaxValue = mr.MaxValue;
                MinValue = mr.MinValue;
                DecimalDigits = mr.DecimalDigits;
                Einheit = mr.Einheit;
                SumUpForEvaluation = mr.SumUpForEvaluation;
                MengenDepended = mr.MengenDepended;
                Rechenansatz = LargeString.Copy(mr.Rechenansatz);
            }

            /// <summary>
            /// Compares every field, including the formula, which is compared with the current
            /// culture. Two nulls count as equal.
            /// </summary>
            public static bool IsEqual(MathRestriction mr1, MathRestriction mr2)
            {
                if (mr1 == null && mr2 == null)
                    return true;
                if (mr1 == null || mr2 == null)
                    return false;
                if (mr1.MaxValue == mr2.MaxValue && mr1.MinValue == mr2.MinValue &&
                    mr1.DecimalDigits == mr2.DecimalDigits && mr1.Einheit == mr2.Einheit &&
                    mr1.SumUpForEvaluation == mr2.SumUpForEvaluation && mr1.MengenDepended == mr2.MengenDepended &&
                    LargeString.IsEqual(mr1.Rechenansatz, mr2.Rechenansatz, StringComparison.CurrentCulture))
                    return true;
                return false;
            }
        }
    }
}
