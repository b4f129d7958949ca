using System;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Übersetzung eines Positionstext
/// </summary>
[System.Serializable]
public class TranslationPostext : Translation
{
	/// <summary>
	/// Kurztext
	/// Datenbanktabelle: t_translate, Feld: kurztext
	/// </summary>
	public string Kurztext;

	/// <summary>
	/// Langtext
	/// Datenbanktabelle: t_translate, Feld: content
	/// </summary>
	public LargeString Langtext;

	/// <summary>
	/// Kommentar zur Position
	/// Datenbanktabelle: t_translate, Feld: kommentar
	/// </summary>
	public Kommentar Kommentar;

	/// <summary>
	/// Einheit nach Übersetzung
	/// Datenbanktabelle: t_translate, Feld: einheitKurzbez und einheitLangbez
	/// </summary>
	public EinheitClass Einheit;

	/// <summary>
	/// Konstruktor zur Erstellung einer Instanz
	/// </summary>
	public TranslationPostext()
	{
		Kurztext = "";
		Langtext = new LargeString("");
		Kommentar = new Kommentar();
		Einheit = new EinheitClass();
	}

	/// <summary>
	/// Copykonstruktor
	/// </summary>
	/// <param name="tl"></param>
	public TranslationPostext(TranslationPostext tl) : base(tl)
	{
		Kurztext = tl.Kurztext;
		// Langtext is rebuilt from its string value so the copy does not share the source's
		// LargeString.
		Langtext = new LargeString((string)tl.Langtext);
		Kommentar = new Kommentar(tl.Kommentar);
		Einheit = EinheitClass.Copy(tl.Einheit);
	}

	public bool IsEmpty()
	{
		// Einheit is ignored here, so an item that only carries a unit still counts as empty.
		return string.IsNullOrEmpty(Kurztext) && string.IsNullOrEmpty(Langtext) && Kommentar.IsEmpty();
	}

	/// <summary>
	/// Not reached through TranslationWithPosIndex; this type carries no PosIndex and its key is
	/// SprachId alone.
	/// </summary>
	public new bool IsEqual(IAvaCollectionItem item)
	{
		if(item is not TranslationPostext tl)
		{
			return false;
		}


		return base.IsEqual(tl) &&
		       Kurztext == tl.Kurztext &&
		       LargeString.IsEqual(Langtext, tl.Langtext, StringComparison.CurrentCulture) &&
		       Kommentar.IsEqual(tl.Kommentar, Kommentar.Mode.Full) &&
		       EinheitClass.IsEqual(Einheit, tl.Einheit);
	}


}
