

/*
 * Defines ZuordnungsZeichen, a sign with a name and a list of variants that each carry a number
 * and a name, and a collection of them keyed by the sign for the collection manager UI. A copy
 * duplicates each variant, yet equality looks only at the sign and the name.
 */
namespace LanbeVio.DataTypes.Pos.Attributes;

public class ZuordnungsZeichen : IManageableAvaCollectionItem
{
    public string Bezeichnung;
    public List<ZzVariante> Varianten;
    public string Zeichen;

    public ZuordnungsZeichen()
    {
        Zeichen = "";
        Bezeichnung = "";
        Varianten = new List<ZzVariante>();
    }

    public ZuordnungsZeichen(string zeichen, string bezeichnung) : this()
    {
        Zeichen = zeichen;
        Bezeichnung = bezeichnung;
        Varianten = new List<ZzVariante>();
    }

    /// <summary>
    /// Builds a new ZzVariante for each source variant, so adding to or editing the copy's list
    /// leaves the source's list unchanged.
    /// </summary>
    public ZuordnungsZeichen(ZuordnungsZeichen zz)
    {
        Zeichen = zz.Zeichen;
        Bezeichnung = zz.Bezeichnung;
        Varianten = new List<ZzVariante>();
        foreach (var varianten in zz.Varianten)
        {
            Varianten.Add(new ZzVariante(varianten));
        }
    }

    /// <summary>
    /// A null or empty sign marks the entry as empty, whatever its name or variants.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(Zeichen);
    }

    /// <summary>
    /// The sign is the collection key, so editing ManagerUiKeyCol changes it.
    /// </summary>
    public string Index => Zeichen;

    #region Interface

    /// <summary>
    /// Variants are not compared, so two signs that differ only in their variants count as equal.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        return item is ZuordnungsZeichen zz
               && Zeichen == zz.Zeichen
               && Bezeichnung == zz.Bezeichnung;
    }

    public string ManagerUiKeyCol
    {
        get => Zeichen;
        set => Zeichen = value;
    }

    public string ManagerUiDataCol
    {
        get => Bezeichnung;
        set => Bezeichnung = value;
    }

    #endregion
}

public class ZuordnungsZeichenCollection : AvaCollection<ZuordnungsZeichen>
{
    public ZuordnungsZeichenCollection() : base(true)
    {
    }

    public ZuordnungsZeichenCollection(AvaCollection<ZuordnungsZeichen> zzcol) : base(zzcol)
    {
    }

    protected override AvaCollection<ZuordnungsZeichen> GetCollectionConstructor()
    {
        return new ZuordnungsZeichenCollection();
    }

    protected override ZuordnungsZeichen Copy(ZuordnungsZeichen item)
    {
        return new ZuordnungsZeichen(item);
    }
}

public class ZzVariante
{
    public string Bezeichnung;
    public string Number;


    /// <summary>
    /// Leaves both fields null.
    /// </summary>
    public ZzVariante()
    {
    }


    public ZzVariante(ZzVariante zzvar)
    {
        Bezeichnung = zzvar.Bezeichnung;
        Number = zzvar.Number;
    }
}
