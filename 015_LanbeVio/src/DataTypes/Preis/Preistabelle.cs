/*
 * Abstract base for a named table of calculated or estimated prices, stored in a prices folder.
 * The file path joins the folder, the name and the extension the subclass gives. The lock path
 * joins the folder, the name, the table type and ".lock". Until IsLoaded is set, the price-share
 * mode is the default passed to InitLbInfoValues. After that it is the highest mode among the
 * stored prices. Equality checks the name and the type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;

namespace LanbeVio.DataTypes.Preis
{
	public abstract class Preistabelle : IManageableAvaCollectionItem, IAvaCollectionItem
	{
		#region public members
		public enum Type
		{
			KalkuliertePreise,
			Schaetzpreise
		}
		#endregion

		#region protected members
		public bool IsLoaded;
		public string Name;
		protected int DefCount = 0;
		protected List<Leistungsbuch> DefUsedLbs;
		protected PreisanteileMode DefPreisanteile;

		#endregion

		#region public methods
		public Type PrtType;
		protected string PathPrices;

		abstract public string GetFileExtension();
		public string FilePath => Path.Combine(PathPrices, Name + GetFileExtension());

		/// <summary>
		/// For example, name "A" with type KalkuliertePreise gives "AKalkuliertePreise.lock" in the
		/// prices folder.
		/// </summary>
		public string LockPath => Path.Combine(PathPrices, Name + PrtType + ".lock");

		abstract public int PreisCount { get; }
		abstract public List<Leistungsbuch> UsedLbs { get; }

		protected Preistabelle(string pathPrices, string preisTabelleName, Type prtType)
		{
			PathPrices = pathPrices;
			Name = preisTabelleName;
			PrtType = prtType;

			IsLoaded = false;
			DefCount = 0;
			DefUsedLbs = new List<Leistungsbuch>();
		}

		protected Preistabelle(Preistabelle prt)
		{
			PathPrices = prt.PathPrices;
			Name = prt.Name;
			PrtType = prt.PrtType;

			IsLoaded = prt.IsLoaded;
			DefCount = prt.DefCount;
			DefPreisanteile = prt.DefPreisanteile;
			// The copy fills its list from the source's UsedLbs, the subclass property, not from
			// DefUsedLbs, and puts it in a new list.
			DefUsedLbs = prt.UsedLbs.ToList();
		}

		public void InitLbInfoValues(int defCount, List<Leistungsbuch> defUsedLbs, PreisanteileMode defPreisanteile)
		{
			DefCount = defCount;
			DefUsedLbs = defUsedLbs;
			DefPreisanteile = defPreisanteile;
		}

		/// <summary>
		/// Each read of a loaded table scans every stored price. The result is the largest Mode
		/// found, so prices in two and three shares give DreiPreisanteile.
		/// </summary>
		public PreisanteileMode Preisanteile
		{
			get
			{
				if (!IsLoaded)
					return DefPreisanteile;
				var preisanteile = PreisanteileMode.NichtGesetzt;
				// Tables that are neither calculated nor estimated stay at NichtGesetzt.
				if (this as PreistabelleCalc != null)
				{
					foreach (var preis in (this as PreistabelleCalc).PreisDictionary.ToList().Cast<PreisClass>().ToList())
					{
						if (preisanteile < preis.Mode)
							preisanteile = preis.Mode;
					}
				}
				else if (this as PreistabelleEst != null)
				{
					foreach (var preis in (this as PreistabelleEst).PreisDictionary)
					{
						if (preisanteile < preis.Mode)
							preisanteile = preis.Mode;
					}
				}

				return preisanteile;
			}
		}
		#endregion

		#region protected methods
		abstract public bool IsEmpty();
		#endregion

		/// <summary>
		/// Shares 1 and 2 show whenever shouldShow is true. Share 3 shows only when the table mode
		/// is exactly DreiPreisanteile, and any other number gives false. The check reads
		/// Preisanteile, which scans all prices of a loaded table.
		/// </summary>
		public bool ShowPreisanteil(bool shouldShow, int nr)
		{
			if (!shouldShow)
				return false;

			if (nr == 3 && Preisanteile == PreisanteileMode.DreiPreisanteile)
				return true;

			return nr == 1 || nr == 2;
		}

		#region Nf - Implementation of IAvaCollectionItem

		public string Index => Name;

		public virtual bool IsEqual(IAvaCollectionItem item)
		{
			if (!(item is Preistabelle prt))
				return false;

			return Name == prt.Name && PrtType == prt.PrtType;
		}

		#endregion

		#region Nf - Implementation of IManageableAvaCollectionItem

		public string ManagerUiKeyCol
		{
			get => Name;
            set => Name = value;
        }

		public string ManagerUiDataCol { get; set; }

		public override string ToString()
		{
			return Name;
		}
		#endregion


	}
}
