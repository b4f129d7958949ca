/*
 * A Zusatzauftrag is a contract adjustment or additional order identified by Number, whose Index
 * is that number formatted to three digits. Number 0 is the main order and -1 stands for all
 * orders; -2 comes from NichtBeauftragt. Besides its title, applied flag, lock flag and key data,
 * it holds per-position dictionaries for status, kind and price. The collection, manager, sort and
 * calc-group interfaces are served through Index, Title and Applied.
 */
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using static LanbeVio.DataTypes.Pos.ZusatzauftragsInfo;
using LanbeVio.DataTypes.Preis;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;

namespace LanbeVio.DataTypes.Abre;
public class Zusatzauftrag : IManageableAvaCollectionItem, IAvaCollectionItem, IAvaSortOrder, ICalcGroup
{
	public enum Typ : int
	{
		Vertragsanpassung = 0,
		Zusatzauftrag = 1,
	}

	public string Title;
	public Typ ZaTyp;
	public SortedDictionary<string, Status> PosStatusCol;
	public SortedDictionary<string, PosArt> PosArtCol;
	public SortedDictionary<string, PreisClass> PosPreisCol;

	public int Number { get; set; }
	public int LineExtender { get; set; }
	public bool Applied { get; set; }
	public bool LockZusatzauftragMengen { get; set; }
	public string AlternativeSortOrder => this.Index;
	public AuftragsKenndaten Kenndaten { get; set; }

	public string ManagerUiKeyCol
	{
		get => Index;
		// The setter parses the text as an integer, so non-numeric input throws FormatException.
		set => Number = int.Parse(value);
	}

	public string ManagerUiDataCol
	{
		get => Title ?? "";
		set => this.Title = value;
	}

	/// <summary>
	/// The "000" format turns 7 into "007" and -1 into "-001".
	/// </summary>
	public string Index => GetIndex(Number);
	public static string GetIndex(int number)
	{
		return number.ToString("000");
	}
	public Zusatzauftrag() : this(0) { }
	/// <summary>
	/// The default title is chosen from the number.
	/// </summary>
	public Zusatzauftrag(int number, AbreKenndaten ak = null)
	{
		Number = number;
		if (number == 0)
		{
			Title = Resources.Zusatzauftrag_Hauptauftrag;
		}
		else if (number == -1)
		{
			Title = Resources.Zusatzauftrag_AlleAuftraege;
		}
		else
		{
			Title = "Zusatzauftrag " + number.ToString();
		}
#pragma warning disable RLD01 // Reason: Meanwhile constructing new initial AuftragsKenndaten. Beacause of nullReference lateron.
		// Kenndaten is never left null after construction.
		Kenndaten = new AuftragsKenndaten("");
#pragma warning restore RLD01 // Reason: Meanwhile constructing new initial AuftragsKenndaten. Beacause of nullReference lateron.
		ZaTyp = Typ.Vertragsanpassung;
		PosStatusCol = new SortedDictionary<string, Status>();
		PosArtCol = new SortedDictionary<string, PosArt>();
		PosPreisCol = new SortedDictionary<string, PreisClass>();
	}
	/// <summary>
	/// Each access returns a new instance.
	/// </summary>
	public static Zusatzauftrag TypeAll => new(-1);

	public static Zusatzauftrag NichtBeauftragt => new(-2);

	/// <summary>
	/// Update copies the scalar fields and key data, but the per-position dictionaries start empty,
	/// and LineExtender is not copied.
	/// </summary>
	public Zusatzauftrag(Zusatzauftrag zusatzauftrag)
	{
		Update(zusatzauftrag);
		PosStatusCol = new SortedDictionary<string, Status>();
		PosArtCol = new SortedDictionary<string, PosArt>();
		PosPreisCol = new SortedDictionary<string, PreisClass>();
	}

	public string GetIndex() => Index;
	public string GetBezeichnung() => Title;
	public bool IsActive() => Applied;

	public void Update(Zusatzauftrag zusatzauftrag)
	{
		Number = zusatzauftrag.Number;
		Title = zusatzauftrag.Title;
		Applied = zusatzauftrag.Applied;
		LockZusatzauftragMengen = zusatzauftrag.LockZusatzauftragMengen;
#pragma warning disable RLD01 // Reason: AuftragsKenndaten: Not exists for each ZA, their using HauptAuftrag.
		// Builds new key data from the source's, so the two objects do not share one
		// AuftragsKenndaten instance.
		Kenndaten = new AuftragsKenndaten(zusatzauftrag.Kenndaten);
#pragma warning restore RLD01 // Reason: AuftragsKenndaten: Not exists for each ZA, their using HauptAuftrag.
		ZaTyp = zusatzauftrag.ZaTyp;
	}

	/// <summary>
	/// Equality ignores LineExtender and the per-position dictionaries.
	/// </summary>
	public bool IsEqual(IAvaCollectionItem item)
	{
		return item is Zusatzauftrag zus
			   && zus.Number == this.Number
			   && zus.Title == this.Title
			   && zus.Applied == this.Applied
			   && zus.LockZusatzauftragMengen == this.LockZusatzauftragMengen
			   && zus.Kenndaten.IsEqual(this.Kenndaten)
			   && zus.ZaTyp == this.ZaTyp;
	}

	/// <summary>
	/// The all-orders title and number 0 get fixed texts; every other order shows "Index - Title".
	/// </summary>
	public override string ToString()
	{
		if (Title == Resources.Zusatzauftrag_AlleAuftraege)
		{
			return Title;
		}
		return Number == 0 ? Resources.Zusatzauftrag_Hauptauftrag : $"{Index} - {Title}";
	}
}
