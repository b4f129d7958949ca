/*
 * Groups Bm items into four typed collections, one per BmType (Lohn, Material, Geraet,
 * Nachunternehmer), and sends lookups, additions, updates and removals to the collection that
 * matches an item's type. GetBm assumes an item's Index begins with its BmType name followed by
 * '|', and it looks the whole Index up as the key. BmData also collects the distinct K2, K3, K4
 * and K6 objects that its items point to. After loading, RefreshAllRefs rebinds those references
 * by Index to the instances held in a CalcData and reports problems through AvaError. BmCol is the
 * collection used for each type and also measures how wide its keys are when drawn.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using AVAKalkulation.FileOperations;
using AVAKalkulation.Logics;
using AVAKalkulation.MainForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Collection of Bm items keyed by Index; the two overrides let the base class create empty
    /// BmCol instances and deep-copy items through Bm's copy constructor.
    /// </summary>
    public class BmCol : AvaCollection<Bm>
    {
        protected override AvaCollection<Bm> GetCollectionConstructor()
        {
            return new BmCol();
        }

        protected override Bm Copy(Bm item)
        {
            return new Bm(item);
        }

        /// <summary>
        /// Returns the drawn width of the widest key in font f, but never less than the width of
        /// the sample "M000000", so an empty or short-keyed list still reserves a minimum column.
        /// </summary>
        public int GetDisplayLength(Font f)
        {
            var minLength = PrintUtils.GetStringLengthDisplay("M000000", f);
            var maxLength = PrintUtils.GetMaxLengthFromListOfString(GetKeys(), f);
            return maxLength > minLength ? maxLength : minLength;
        }

        public BmCol() : base(true)
        {
            
        }
    }

    public class BmData
    {
        public string Name;
        public BmCol LohnList;
        public BmCol MaterialList;
        public BmCol GeraetList;
        public BmCol NachunternehmerList;

        public BmData()
        {
            LohnList = new BmCol();
            MaterialList = new BmCol();
            GeraetList = new BmCol();
            NachunternehmerList = new BmCol();
        }

        /// <summary>
        /// Collects each distinct K2 line referenced by any item, in order of first appearance.
        /// Lohn items contribute only K2RefLohn and Material items only K2RefSonstiges, while
        /// Geraet and Nachunternehmer items contribute both. Null references are skipped, and
        /// Contains keeps a line shared by several items from appearing twice.
        /// </summary>
        public K2LineCol GetReferencedK2Lines()
        {
            var lines = new K2LineCol();

            foreach (var bm in LohnList)
            {
                if ((bm.K2RefLohn != null) && (!lines.Contains(bm.K2RefLohn)))
                {
                    lines.Add(bm.K2RefLohn);
                }
            }
            foreach (var bm in MaterialList)
            {
                if ((bm.K2RefSonstiges != null) && (!lines.Contains(bm.K2RefSonstiges)))
                {
                    lines.Add(bm.K2RefSonstiges);
                }
            }
            foreach (var bm in GeraetList)
            {
                if ((bm.K2RefLohn != null) && (!lines.Contains(bm.K2RefLohn)))
                {
                    lines.Add(bm.K2RefLohn);
                }
                if ((bm.K2RefSonstiges != null) && (!lines.Contains(bm.K2RefSonstiges)))
                {
                    lines.Add(bm.K2RefSonstiges);
                }
            }
            foreach (var bm in NachunternehmerList)
            {
                if ((bm.K2RefLohn != null) && (!lines.Contains(bm.K2RefLohn)))
                {
                    lines.Add(bm.K2RefLohn);
                }
                if ((bm.K2RefSonstiges != null) && (!lines.Contains(bm.K2RefSonstiges)))
                {
                    lines.Add(bm.K2RefSonstiges);
                }
            }

            return lines;
        }

        /// <summary>
        /// Only BmLohn entries in LohnList carry a K3 reference; the distinct non-null ones are
        /// returned, and an empty list gives an empty collection.
        /// </summary>
        public K3DataCol GetReferencedK3Data()
        {
            var dataCol = new K3DataCol();

            foreach (var bm in LohnList)
            {
                if (bm is BmLohn lohn)
                {
                    if ((lohn.K3Ref != null) && (!dataCol.Contains(lohn.K3Ref)))
                    {
                        dataCol.Add(lohn.K3Ref);
                    }
                }
            }

            return dataCol;
        }

        /// <summary>
        /// Same pattern as the K3 method: distinct non-null K4Ref values of the BmMaterial entries
        /// in MaterialList.
        /// </summary>
        public K4LineCol GetReferencedK4Lines()
        {
            var k4Cols = new K4LineCol();

            foreach (var bm in MaterialList)
            {
                if (bm is BmMaterial mat)
                {
                    if ((mat.K4Ref != null) && (!k4Cols.Contains(mat.K4Ref)))
                    {
                        k4Cols.Add(mat.K4Ref);
                    }
                }
            }

            return k4Cols;
        }

        /// <summary>
        /// Distinct non-null K6Ref values of the BmGeraet entries in GeraetList.
        /// </summary>
        public K6LineCol GetReferencedK6Lines()
        {
            var k6Cols = new K6LineCol();

            foreach (var bm in GeraetList)
            {
                if (bm is BmGeraet tf)
                {
                    if ((tf.K6Ref != null) && (!k6Cols.Contains(tf.K6Ref)))
                    {
                        k6Cols.Add(tf.K6Ref);
                    }
                }
            }

            return k6Cols;
        }

        /// <summary>
        /// Finds an item by its full Index. For example, "Material|X" parses to BmType.Material, so
        /// only MaterialList is searched for the key "Material|X". Returns null when the key is
        /// absent from that list.
        /// </summary>
        public Bm GetBm(string index)
        {
            // The parse result is discarded. If the prefix is not a BmType name, type keeps the
            // enum's default value, so the search goes to whichever case has that value, if any.
            // An index without '|' is parsed whole.
            _ = Enum.TryParse(index.Split('|')[0], out BmType type);
            switch (type)
            {
                case BmType.Lohn:
                    if (LohnList.Contains(index))
                    {
                        return LohnList[index];
                    }
                    break;

                case BmType.Material:
                    if (MaterialList.Contains(index))
                    {
                        return MaterialList[index];
                    }
                    break;

                case BmType.Geraet:
                    if (GeraetList.Contains(index))
                    {
                        return GeraetList[index];
                    }
                    break;

                case BmType.Nachunternehmer:
                    if (NachunternehmerList.Contains(index))
                    {
                        return NachunternehmerList[index];
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Adds to the list chosen by Typ without checking for duplicates, so callers run
        /// CanAddBmItem first. A Typ with no matching case is silently ignored.
        /// </summary>
        public void AddItem(Bm bmNew)
        {
            switch (bmNew.Typ)
            {
                case BmType.Lohn:
                    LohnList.Add(bmNew);
                    break;

                case BmType.Material:
                    MaterialList.Add(bmNew);
                    break;

                case BmType.Geraet:
                    GeraetList.Add(bmNew);
                    break;

                case BmType.Nachunternehmer:
                    NachunternehmerList.Add(bmNew);
                    break;
            }
        }

        /// <summary>
        /// bmOrg's Typ picks the branch, and bmNew is cast to the same subtype. A bmNew of another
        /// subtype throws InvalidCastException after UpdateBase has already changed bmOrg.
        /// </summary>
        public void UpdateItem(Bm bmOrg, Bm bmNew)
        {   //We need to update Base values like Groupping, so we do it here
            bmOrg.UpdateBase(bmNew);

            switch (bmOrg.Typ)
            {
                case BmType.Lohn:
                    ((BmLohn)bmOrg).Update((BmLohn)bmNew);
                    // UpdateIndex runs after the values are copied, since the update may have
                    // changed the key the list stores bmOrg under.
                    LohnList.UpdateIndex();
                    break;

                case BmType.Material:
                    ((BmMaterial)bmOrg).Update((BmMaterial)bmNew);
                    MaterialList.UpdateIndex();
                    break;

                case BmType.Geraet:
                    ((BmGeraet)bmOrg).Update((BmGeraet)bmNew);
                    GeraetList.UpdateIndex();
                    break;
                case BmType.Nachunternehmer:
                    ((BmNachunternehmer)bmOrg).Update((BmNachunternehmer)bmNew);
                    NachunternehmerList.UpdateIndex();
                    break;
            }
        }

        /// <summary>
        /// Removes the item only if its list contains it, so removing an absent item does nothing.
        /// </summary>
        public void RemoveItem(Bm bmRem)
        {
            switch (bmRem.Typ)
            {
                case BmType.Lohn:
                    if (LohnList.Contains(bmRem))
                        LohnList.Remove(bmRem);
                    break;

                case BmType.Material:
                    if (MaterialList.Contains(bmRem))
                        MaterialList.Remove(bmRem);
                    break;

                case BmType.Geraet:
                    if (GeraetList.Contains(bmRem))
                        GeraetList.Remove(bmRem);
                    break;
                case BmType.Nachunternehmer:
                    if (NachunternehmerList.Contains(bmRem))
                        NachunternehmerList.Remove(bmRem);
                    break;
                // Unlike AddItem, an unknown Typ here throws instead of being ignored.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Reports nothing when the Index is free. If an item with the same Index already exists,
        /// it raises an Abort error on the "Name" field through ae rather than returning a result.
        /// </summary>
        public void CanAddBmItem(Bm bm, AvaError ae)
        {
            if (this.GetBm(bm.Index) != null)
            {
                ae.OnError("Name", ErrorType.Abort, "Ein Betriebsmittel mit diesem Namen existiert bereits!");
            }
        }

        /// <summary>
        /// True when all four lists are empty or when Name is null or empty. An unnamed set that
        /// still has items therefore also counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return (((((((LohnList.Count == 0) && (MaterialList.Count == 0)) && (GeraetList.Count == 0)) && (NachunternehmerList.Count == 0))) ||
                    (string.IsNullOrEmpty(Name))));
        }

        /// <summary>
        /// Rebinds K2 references first, then K3, K4 and K6. Each non-null reference is replaced by
        /// the object RestoreKRef finds in cd for the old reference's Index, and the label
        /// identifies the item in any error.
        /// </summary>
        public void RefreshAllRefs(CalcData cd, AvaError ae)
        {
            RefreshAllK2Refs(cd, ae);

            foreach (var bm in LohnList)
            {
                if ((bm is BmLohn l) && (l.K3Ref != null))
                {
                    // The result goes through an "as" cast, so a null or differently typed result
                    // leaves K3Ref null.
                    l.K3Ref = FileHandlerCalc.RestoreKRef<K3Data>(l.K3Ref.Index, cd, ae, "K3 Blatt " + l.K3Ref.Bezeichnung) as K3Data;
                }
            }

            foreach (var bm in MaterialList)
            {
                if ((bm is BmMaterial l) && (l.K4Ref != null))
                {
                    l.K4Ref = FileHandlerCalc.RestoreKRef<K4Line>(l.K4Ref.Index, cd, ae, "K4 Zeile " + l.K4Ref.ZbName) as K4Line;
                }
            }

            foreach (var bm in GeraetList)
            {
                if ((bm is BmGeraet l) && (l.K6Ref != null))
                {
                    l.K6Ref = FileHandlerCalc.RestoreKRef<K6Line>(l.K6Ref.Index, cd, ae, "K6 Zeile " + l.K6Ref.ZbBezeichnung) as K6Line;
                }
            }
        }

        /// <summary>
        /// Covers the same type-to-field split as GetReferencedK2Lines, with labels that name the
        /// price kind for error messages.
        /// </summary>
        public void RefreshAllK2Refs(CalcData cd, AvaError ae)
        {
            foreach (var bm in LohnList)
            {
                if (bm.K2RefLohn != null)
                {
                    // The Index is read from the old reference before the property is overwritten
                    // by the restored line.
                    var index = bm.K2RefLohn.Index;
                    bm.K2RefLohn = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Lohnpreis " + bm.Bezeichnung) as K2Line;
                }
            }
            foreach (var bm in MaterialList)
            {
                if (bm.K2RefSonstiges != null)
                {
                    var index = bm.K2RefSonstiges.Index;
                    bm.K2RefSonstiges = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Materalpreis " + bm.Bezeichnung) as K2Line;
                }
            }
            foreach (var bm in GeraetList)
            {
                if (bm.K2RefLohn != null)
                {
                    var index = bm.K2RefLohn.Index;
                    bm.K2RefLohn = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Gerätepreis Lohn " + bm.Bezeichnung) as K2Line;
                }
                if (bm.K2RefSonstiges != null)
                {
                    var index = bm.K2RefSonstiges.Index;
                    bm.K2RefSonstiges = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Gerätepreis Sonstiges " + bm.Bezeichnung) as K2Line;
                }
            }
            foreach (var bm in NachunternehmerList)
            {
                if (bm.K2RefLohn != null)
                {
                    var index = bm.K2RefLohn.Index;
                    bm.K2RefLohn = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Nachunternehmer Lohn " + bm.Bezeichnung) as K2Line;
                }
                if (bm.K2RefSonstiges != null)
                {
                    var index = bm.K2RefSonstiges.Index;
                    bm.K2RefSonstiges = FileHandlerCalc.RestoreKRef<K2Line>(index, cd, ae, "BM Nachunternehmer Sonstiges " + bm.Bezeichnung) as K2Line;
                }
            }
        }
    }
}
