/*
 * Keeps a calculation's Bm items in four lists, one for each BmType (Lohn, Material, Geraet,
 * Nachunternehmer). Add, update, remove and lookup each pick the list by the item's type. A lookup
 * key is a string whose first '|'-separated part names the type. The reference methods collect the
 * K2, K3, K4 and K6 objects that the items point to, skipping repeats. CanAddBmItem and the
 * refresh methods work over All, the four lists joined in that order.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class BmData
{
    public string Name = null!;
    public BmCol LohnList = null!;
    public BmCol MaterialList = null!;
    public BmCol GeraetList = null!;
    public BmCol NachunternehmerList = null!;

    public BmData()
    {
        LohnList = [];
        MaterialList = [];
        GeraetList = [];
        NachunternehmerList = [];
    }

    /// <summary>
    /// Lohn items add only their K2RefLohn and Material items only their K2RefSonstiges, while
    /// Geraet and Nachunternehmer items add both. Result order follows first appearance.
    /// </summary>
    public K2LineCol GetReferencedK2Lines()
    {
        var k2LinesCol = new K2LineCol();
        foreach (var bm in LohnList)
        {
            // The Contains check stops a K2 line shared by several items from being added more
            // than once.
            if (bm.K2RefLohn is not null && !k2LinesCol.Contains(bm.K2RefLohn))
                k2LinesCol.Add(bm.K2RefLohn);
        }
        foreach (var bm in MaterialList)
        {
            if (bm.K2RefSonstiges is not null && !k2LinesCol.Contains(bm.K2RefSonstiges))
                k2LinesCol.Add(bm.K2RefSonstiges);
        }
        foreach (var bm in GeraetList)
        {
            if (bm.K2RefLohn is not null && !k2LinesCol.Contains(bm.K2RefLohn))
                k2LinesCol.Add(bm.K2RefLohn);
            if (bm.K2RefSonstiges is not null && !k2LinesCol.Contains(bm.K2RefSonstiges))
                k2LinesCol.Add(bm.K2RefSonstiges);
        }
        foreach (var bm in NachunternehmerList)
        {
            if (bm.K2RefLohn is not null && !k2LinesCol.Contains(bm.K2RefLohn))
                k2LinesCol.Add(bm.K2RefLohn);
            if (bm.K2RefSonstiges is not null && !k2LinesCol.Contains(bm.K2RefSonstiges))
                k2LinesCol.Add(bm.K2RefSonstiges);
        }
        return k2LinesCol;
    }

    public K3DataCol GetReferencedK3Data()
    {
        var k3Col = new K3DataCol();
        foreach (var bm in LohnList)
        {
            // LohnList is typed as base Bm, so the pattern match is needed to reach K3Ref, which
            // only BmLohn has.
            if (bm is BmLohn bLohn && bLohn.K3Ref is not null && !k3Col.Contains(bLohn.K3Ref))
                k3Col.Add(bLohn.K3Ref);
        }
        return k3Col;
    }

    public K4LineCol GetReferencedK4Lines()
    {
        var k4Col = new K4LineCol();
        foreach (var bm in MaterialList)
        {
            if (bm is BmMaterial bMaterial && bMaterial.K4Ref is not null && !k4Col.Contains(bMaterial.K4Ref))
                k4Col.Add(bMaterial.K4Ref);
        }
        return k4Col;
    }

    public K6LineCol GetReferencedK6Lines()
    {
        var k6Col = new K6LineCol();
        foreach (var bm in GeraetList)
        {
            if (bm is BmGeraet bGeraet && bGeraet.K6Ref is not null && !k6Col.Contains(bGeraet.K6Ref))
                k6Col.Add(bGeraet.K6Ref);
        }
        return k6Col;
    }

    /// <summary>
    /// The full index string is the key, not just the part after '|'. If the first part does not
    /// parse as a BmType, or the key is not in that type's list, the result is null.
    /// </summary>
    public Bm? GetBm(string index)
    {
        var indexes = index.Split('|');
        if (Enum.TryParse(indexes[0], out BmType typ))
        {
            switch (typ)
            {
                case BmType.Lohn:
                    if (LohnList.Contains(index))
                        return LohnList[index];
                    break;
                case BmType.Material:
                    if (MaterialList.Contains(index))
                        return MaterialList[index];
                    break;
                case BmType.Geraet:
                    if (GeraetList.Contains(index))
                        return GeraetList[index];
                    break;
                case BmType.Nachunternehmer:
                    if (NachunternehmerList.Contains(index))
                        return NachunternehmerList[index];
                    break;
            }
        }
        return null;
    }

    /// <summary>
    /// The item goes to the list matching its Typ, and a Typ outside the four cases adds nothing.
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
    /// Shared fields are copied first, then the subtype fields, so bmNew must be the same subtype
    /// as bmOrg. UpdateIndex runs after the copy because the item's Index, the key GetBm uses, can
    /// change with its name.
    /// </summary>
    public void UpdateItem(Bm bmOrg, Bm bmNew)
    {
        bmOrg.UpdateBase(bmNew);
        switch (bmOrg.Typ)
        {
            case BmType.Lohn:
                (bmOrg as BmLohn)!.Update((bmNew as BmLohn)!);
                LohnList.UpdateIndex();
                break;
            case BmType.Material:
                (bmOrg as BmMaterial)!.Update((bmNew as BmMaterial)!);
                MaterialList.UpdateIndex();
                break;
            case BmType.Geraet:
                (bmOrg as BmGeraet)!.Update((bmNew as BmGeraet)!);
                GeraetList.UpdateIndex();
                break;
            case BmType.Nachunternehmer:
                (bmOrg as BmNachunternehmer)!.Update((bmNew as BmNachunternehmer)!);
                NachunternehmerList.UpdateIndex();
                break;
        }
    }
    
    public void RemoveItem(Bm bmRem)
    {
        switch (bmRem.Typ)
        {
            case BmType.Lohn:
                LohnList.Remove(bmRem);
                break;
            case BmType.Material:
                MaterialList.Remove(bmRem);
                break;
            case BmType.Geraet:
                GeraetList.Remove(bmRem);
                break;
            case BmType.Nachunternehmer:
                NachunternehmerList.Remove(bmRem);
                break;
        }
    }
    
    /// <summary>
    /// Errors are reported through ae, not returned. A blank name is reported and ends the check.
    /// Otherwise an Index matching any item in all four lists, ignoring letter case, counts as a
    /// duplicate. Original is skipped so that an edited item is not flagged against itself.
    /// </summary>
    public void CanAddBmItem(Bm bm, Error.AvaError ae, Bm? original = null)
    {
        if (String.IsNullOrWhiteSpace(bm.Name))
        {
            ae.OnError("Name", Error.ErrorType.Error, Properties.Resources.BmNameRequired);
        }
        else if (All.Any(item => item != original && String.Equals(item.Index, bm.Index, StringComparison.InvariantCultureIgnoreCase)))
        {
            ae.OnError("Name", Error.ErrorType.Error, Properties.Resources.BmNameDuplicate);
        }
    }

    public bool IsEmpty()
    {
        return LohnList.Count == 0 && MaterialList.Count == 0 && GeraetList.Count == 0 && NachunternehmerList.Count == 0;
    }

    /// <summary>
    /// The concatenation is lazy, so each enumeration reflects the lists' current contents.
    /// </summary>
    public IEnumerable<Bm> All => LohnList.Concat(MaterialList).Concat(GeraetList).Concat(NachunternehmerList);

    public void RefreshAllRefs(KalkulationData cd, Error.AvaError ae)
    {
        foreach (Bm bm in All)
        {
            KalkulationReferences.Refresh(bm, cd, ae, false);
        }
    }

    /// <summary>
    /// Each property is assigned its own value so that its setter runs again. Each K2 reference is
    /// then replaced by whatever KalkulationReferences.K2 returns for it.
    /// </summary>
    public void RefreshAllK2Refs(KalkulationData cd, Error.AvaError ae)
    {
        foreach (Bm bm in All)
        {
            //Update Bm-Prozent-Vars
            bm.ZuschlagLohn = bm.ZuschlagLohn;
            bm.ZuschlagSonstiges = bm.ZuschlagSonstiges;
            //Refresh K2
            bm.K2RefLohn = KalkulationReferences.K2(bm.K2RefLohn, cd, ae, false);
            bm.K2RefSonstiges = KalkulationReferences.K2(bm.K2RefSonstiges, cd, ae, false);
        }
    }
}
