/*
 * Describes a variant group: number, label, nullable active flag, type, a map from assignment
 * characters to strings, and a note. GetVariantenItems selects a project's variant groups by type
 * and, for comparison-sheet groups, by active state. VariantengruppeCollection indexes groups by
 * Nummer and merges a new list into itself with Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.DataTypes.Project.Spiegel
{

	using LanbeVio.DataTypes.Pos.Text;
	using LanbeVio.Properties;

	[Serializable]
	public class Variantengruppe : IManageableAvaCollectionItem, IAvaCollectionItem, LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup
	{
		///<summary>Die Bezeichnung der variante (z.B.: Spülen,Paneelen, etc.)</summary>
		public string Bezeichnung;
		public string Nummer { get; set; }

		/// <summary>
		/// Null counts as inactive in IsActive.
		/// </summary>
		public bool? Active;

		public VarType VarType;

		public SortedDictionary<string, string> ZzVarDictionary;
		public LargeString Notiz;

		public Variantengruppe()
		{
			Nummer = "";
			ZzVarDictionary = new SortedDictionary<string, string>();
			Active = true; //Neue Varianten sollen standartmäßig aktiv sein
		}

		public bool IsActive() => Active ?? false;

		/// <summary>
		/// Chains through the number-and-label constructor, which sets VarType to Spiegel; this
		/// body then overwrites it with VarZusammenstellung.
		/// </summary>
		public Variantengruppe(string nummer, string bezeichnung, ZuordnungsZeichenCollection zzList)
			: this(nummer, bezeichnung)
		{
			VarType = VarType.VarZusammenstellung;
			AddZzList(zzList);
		}

		/// <summary>
		/// Each character becomes a key with an empty value. A character already present makes
		/// SortedDictionary.Add throw.
		/// </summary>
		public void AddZzList(ZuordnungsZeichenCollection zzList)
		{
			if (zzList == null)
				return;
			foreach (var zz in zzList)
			{
				ZzVarDictionary.Add(zz.Zeichen, "");
			}
		}

		public Variantengruppe(string nummer, string bezeichnung)
			: this()
		{
			Nummer = nummer;
			Bezeichnung = bezeichnung;
			VarType = VarType.Spiegel;
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, so the dictionary exists only because
		/// Update creates it.
		/// </summary>
		public Variantengruppe(Variantengruppe vg)
		{
			Update(vg);
		}

		/// <summary>
		/// The dictionary is rebuilt pair by pair, while the note is assigned by reference.
		/// </summary>
		public void Update(Variantengruppe vg)
		{
			Nummer = vg.Nummer;
			Bezeichnung = vg.Bezeichnung;
			VarType = vg.VarType;
			Active = vg.Active;
			ZzVarDictionary = new SortedDictionary<string, string>();
			foreach (var pair in vg.ZzVarDictionary)
			{
				ZzVarDictionary.Add(pair.Key, pair.Value);
			}
			Notiz = vg.Notiz;
		}

		#region IManageableAvaCollectionItem

		public string Index => Nummer;

		public string GetIndex() => this.Index;

		public string GetBezeichnung() => this.Bezeichnung;

		/// <summary>
		/// Editing the key column changes Nummer and with it the collection Index.
		/// </summary>
		public string ManagerUiKeyCol { get => Nummer; set => Nummer = value; }

		public string ManagerUiDataCol { get => Bezeichnung; set => Bezeichnung = value; }
		/// <summary>
		/// Compares all fields, including the assignment map by content and the nullable Active
		/// value.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
		{
			if (item is not Variantengruppe vg) { return false; }

			return Nummer == vg.Nummer && Bezeichnung == vg.Bezeichnung && VarType == vg.VarType
				&& ZzVarDictionaryIsEqual(vg.ZzVarDictionary)
				&& Active == vg.Active
				&& LargeString.IsEqual(Notiz, vg.Notiz);
		}

		/// <summary>
		/// Unlike IsEqual, only the Index (Nummer) is compared, so groups with the same number but
		/// different labels match here.
		/// </summary>
		public static bool VariantengruppeIsEqual(Variantengruppe vg1, Variantengruppe vg2)
		{
			if (vg1 == null && vg2 == null)
			{
				return true;
			}

			return vg1 != null && vg2 != null && vg1.Index == vg2.Index;
		}

		/// <summary>
		/// Equal counts plus every key found with the same value. Example: {A:"", B:"x"} against
		/// {A:"", B:"y"} fails on B.
		/// </summary>
		private bool ZzVarDictionaryIsEqual(SortedDictionary<string, string> zzVarCompare)
		{
			if (ZzVarDictionary.Count != zzVarCompare.Count) { return false; }

			foreach (var pair in ZzVarDictionary)
			{
				if (zzVarCompare.TryGetValue(pair.Key, out string keyvalue))
				{
					if (keyvalue != pair.Value)
					{
						return false;
					}
				}
				else
				{
					return false;
				}

			}
			return true;
		}

		#endregion

		/// <summary>
		/// Gets the variant items by type from a given LvProjectData parameter
		/// </summary>
		/// <param name="project"></param>
		/// <param name="vt"></param>
		/// <returns></returns>
		public static VariantengruppeCollection GetVariantenItems(LvProjectData project,
			VarType vt, bool showEmptyKey, bool showInactive)
		{
			VariantengruppeCollection vgList = new VariantengruppeCollection();

			if (showEmptyKey)
			{
				vgList.Add(new Variantengruppe("", Resources.Varianten_Normalausfuehrung));
			}

			if (vt == VarType.All || vt == VarType.VarZusammenstellung)
			{
				foreach (var item in project.Varianten.Where(vg => vg.VarType == VarType.VarZusammenstellung))
				{
					vgList.Add(item);
				}
			}
			if (vt == VarType.All || vt == VarType.Spiegel)
			{
				foreach (var item in project.Varianten.Where(vg => vg.VarType == VarType.Spiegel && (showInactive || vg.IsActive())))
				{
					vgList.Add(item);
				}
			}
			return vgList;
		}

		/// <summary>
		/// Tendering and bid preparation map to assembly variants, bid checking maps to comparison
		/// variants, and any other module maps to All.
		/// </summary>
		public static VarType GetVarTypeFromModule(ProgramModule pm)
		{
			if (pm == ProgramModule.Anbotlegung || pm == ProgramModule.Ausschreibung)
				return VarType.VarZusammenstellung;
			if (pm == ProgramModule.Angebotspruefung)
				return VarType.Spiegel;
			return VarType.All;
		}

		public override string ToString()
		{
			if (string.IsNullOrEmpty(Nummer)) return Bezeichnung;
			return Nummer + " - " + Bezeichnung;
		}

		public static bool IsEqual(Variantengruppe vg1, Variantengruppe vg2)
		{
			if (vg1 == null && vg2 == null) return true;
			if (vg1 == null || vg2 == null) return false;
			return vg1.IsEqual(vg2);
		}


	}

	[Serializable]
	public class VariantengruppeCollection : AvaCollection<Variantengruppe>
	{
		public VariantengruppeCollection() : base(true) { }
		public VariantengruppeCollection(AvaCollection<Variantengruppe> vgList) : base(vgList) { }
		public VariantengruppeCollection(List<Variantengruppe> vgList)
			: base(true)
		{
			foreach (var item in vgList)
			{
				Add(item);
			}
		}

		#region AvaCollection<Variantengruppe>

		protected override AvaCollection<Variantengruppe> GetCollectionConstructor() => new VariantengruppeCollection();

		protected override Variantengruppe Copy(Variantengruppe item) => new Variantengruppe(item);

		#endregion

		/// <summary>
		/// Keys come from Index, so two items with the same Nummer make Dictionary.Add throw.
		/// </summary>
		public Dictionary<string, ICalcGroup> ToDictionary()
		{
			Dictionary<string, ICalcGroup> d = new Dictionary<string, ICalcGroup>();
			foreach (var item in this)
			{
				d.Add(item.Index, item);
			}
			return d;
		}

		/// <summary>
		/// Items of newCol that Contains matches are updated in place through their Index. The
		/// others are added, and any old index not met again is removed. Example: old indexes A and
		/// B with a new list of B (matched) and C: B is updated, C is added and A is removed.
		/// </summary>
		public void Update(VariantengruppeCollection newCol)
		{
			var oldIndizes = this.Select(x => x.Index).ToList();
			foreach (var item in newCol)
			{
				if (Contains(item))
				{
					this[item.Index].Update(item);
					if (oldIndizes.Contains(item.Index))
					{
						oldIndizes.Remove(item.Index);
					}
				}
				else
				{
					Add(item);
				}
			}
			foreach (var key in oldIndizes)
			{
				Remove(key);
			}
		}
	}
}
