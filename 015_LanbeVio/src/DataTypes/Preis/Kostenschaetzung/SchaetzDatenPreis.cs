using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using LanbeVio.DataTypes.Pos;
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    /// <summary>
    /// Base for estimate prices of one text: subclasses supply the Mittelpreis, its PreisIndex and
    /// mode, and this class rescales them to another index.
    /// </summary>
    public abstract class SchaetzDatenPreis : SchaetzPreis
    {
        /// <summary>
        ///     returns the PreisanteileMode with wich the Preis of the Price was created.
        ///     NichtGesetzt for empty prices.
        /// </summary>
        public virtual PreisanteileMode Mode => PreisanteileMode.NichtGesetzt;

        /// <summary>
        ///     returns the PreisIndex for which the Preis of the Price was determined.
        /// </summary>
        public virtual PreisIndex? PreisIndex => new PreisIndex();

        /// <summary>
        ///     Returns the complete Preis for one unit: Mittelpreis of the Repositoryprice, which can be a calculation of prices.
        /// </summary>
        public virtual PreisClass MittelPreis => new PreisClass();
        /// <summary>
        ///     gets the Mittelpreis with the currently set Index
        /// </summary>
        /// <param name="alternateIndex">if set to a non-null PreisIndex, the Preis gets uptaded accordingly</param>
        /// <returns></returns>
        public PreisClass GetMittelPreis(PreisIndex? alternateIndex = null)
            => GetIndexedPreis(MittelPreis, PreisIndex, alternateIndex);

        /// <summary>
        ///     gets the complete summed up Preis of the quantity menge.
        /// </summary>
        /// <param name="alternateIndex">if set to a non-null PreisIndex, the Preis gets uptaded accordingly</param>
        public PreisClass GetMittelPreisGesamt(PreisIndex? alternateIndex = null, decimal menge = decimal.One)
            => PreisClass.MultiplyPreis(GetMittelPreis(alternateIndex), menge, false);

        /// <summary>
        ///     like GetMittelPreis but for the MinPreis.
        ///     Returns the value even thou for this price is no MinPreis is saved.
        /// </summary>
        /// <param name="alternateIndex">if set to a non-null PreisIndex, the Preis gets uptaded accordingly</param>
        public decimal GetMinPreis(PreisIndex? alternateIndex = null)
        {
            // A zero base Mittelpreis returns zero so the scaling below never divides by zero.
            if (GetMittelPreis().Gesamtpreis == decimal.Zero)
                return decimal.Zero;
            // Scales the stored MinPreis by the same ratio the index change applies to the
            // Mittelpreis, e.g. MinPreis 80, Mittelpreis 100 rising to 110 gives 88.
            return MinPreis * GetMittelPreis(alternateIndex).Gesamtpreis / GetMittelPreis().Gesamtpreis;
        }

        /// <summary>
        ///     like GetMittelPreis but for the Preisstreuung.
        ///     Returns the value even thou for this price is no Preisstreuung is saved.
        /// </summary>
        /// <param name="alternateIndex">if set to a non-null PreisIndex, the Preis gets uptaded accordingly</param>
        public decimal GetPreisstreuung(PreisIndex? alternateIndex = null)
        {
            if (GetMittelPreis().Gesamtpreis == decimal.Zero)
                return decimal.Zero;
            // Same ratio scaling as GetMinPreis, so the spread keeps its proportion to the
            // Mittelpreis under a new index.
            return PreisStreuung * GetMittelPreis(alternateIndex).Gesamtpreis / GetMittelPreis().Gesamtpreis;
        }

        /// <summary>
        ///     GetGesamtpreis still used SchaetzBerechnungsDaten Entries with the PreisIndex[2] as MittelPreisIndex.
        /// </summary>
        public decimal GetMittelIndexForOldSave()
            => (PreisIndex![0] + PreisIndex![1]) / 2;


        /// <summary>
        /// Counts as empty only when both the Mittelpreis and the MinPreis carry nothing.
        /// </summary>
        public virtual bool IsEmpty()
            => MittelPreis.IsEmpty() && MinPreis == decimal.Zero;

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not SchaetzDatenPreis datenPreis)
                return false;
            // Compares the Mittelpreis and PreisIndex besides the base's MinPreis and
            // Preisstreuung; PreisIndex is assumed non-null here.
            return base.IsEqual(datenPreis)
                   && MittelPreis.IsEqual(datenPreis.MittelPreis)
                   && PreisIndex!.IsEqual(datenPreis.PreisIndex);
        }

        /// <summary>
        ///     Gets a new non-zero preis with the given PreisIndex set as preisIndexSource.
        ///     Uptades the Preis with the preisIndexTarget.
        ///     If this is given as null, then no uptade is performed.
        /// </summary>
        public static PreisClass GetIndexedPreis(PreisClass pr, PreisIndex preisIndexSource, PreisIndex? preisIndexTarget = null)
        {
            // Copying first means the caller's PreisClass is never changed, even when no index
            // change applies.
            var result = new PreisClass(pr);
            if (preisIndexTarget != null && !preisIndexSource.IsEqual(preisIndexTarget))
            {
                var indexTarget = new PreisIndex(preisIndexTarget);
                var indexSource = new PreisIndex(preisIndexSource);
                // Starts from an empty PreisClass, so only the shares up to the mode's count are
                // carried over.
                result = new PreisClass();
                // Without Preisanteile the single share is indexed by the average of the first two
                // index values, e.g. 100 and 120 give 110.
                if (pr.Mode == PreisanteileMode.KeinePreisanteile)
                {
                    indexTarget[0] = (preisIndexTarget[0] + preisIndexTarget[1]) / 2;
                    indexSource[0] = (preisIndexSource[0] + preisIndexSource[1]) / 2;
                }
                // The mode's numeric value is the number of shares to index; shares are numbered
                // from 1 while index slots are numbered from 0.
                for (var i = 0; i < (int) pr.Mode; i++)
                {
                    // A zero source index is treated as 100 so the division stays defined.
                    if (indexSource[i] == decimal.Zero)
                        indexSource[i] = new decimal(100);
                    // Each share is scaled by target over source, e.g. 50 at index 100 moved to
                    // 110 becomes 55.
                    result.SetPreisanteil(i + 1, pr.GetPreisanteil(i + 1, 2)
                                                 * indexTarget[i] / indexSource[i]);
                }
            }
            return result;
        }

        /// <summary>
        ///     Types of SchaetzDatenPreis which are relevant at runtime.
        /// </summary>
        public enum Typ
        {
            /// <summary>
            ///     empty Preis
            /// </summary>
            None,

            /// <summary>
            ///     Preis stored in ProjektPreise
            /// </summary>
            Projekt,

            /// <summary>
            ///     Preis entered manually in ProjektPreise, with Vorlage repositoryText
            /// </summary>
            ProjektOverride,

            /// <summary>
            ///     Commercial Repository price
            /// </summary>
            Vorlage,

            /// <summary>
            ///     Repository repositoryText entered manually
            /// </summary>
            VorlageManual
        }

        /// <summary>
        ///     gets the Typ of this Preis
        /// </summary>
        public Typ Type
        {
            get
            {
                // Any instance with a zero Mittelpreis counts as None whatever its class.
                if (MittelPreis.Gesamtpreis == decimal.Zero)
                    return Typ.None;
                if (this is SchaetzDatenPreisVorlage)
                    return Typ.Vorlage;
                if (this is SchaetzDatenPreisProjekt)
                    return Typ.Projekt;
                return Typ.None;
            }
        }

        /// <summary>
        ///     Gets the Type of this Price compared to the corresponding Vorlage Price.
        ///     Specific Type of SchaetzDatenPreisProjekt is Typ.ProjektOverride
        ///     if the Vorlage is of type Typ.Vorlage or Typ.VorlageManual
        ///     Specific Type of SchaetzDatenPreisVorlage is Typ.VorlageManual
        ///     if the Preis was not priced commercially.
        /// </summary>
        public Typ GetType(SchaetzDatenPreisCollection? preisDic, TextIndexClass ti)
        {
            var baseType = Type;
            // Only a non-empty entry under the same text index can refine the type; otherwise the
            // plain Type is kept.
            if (preisDic != null && preisDic.Contains(ti.TextIndex)
                                 && !preisDic[ti.TextIndex].MittelPreis.IsEmpty())
            {
                if (preisDic[ti.TextIndex] is not SchaetzDatenPreisVorlage vor)
                {
                    return baseType;
                }
                // A project price that differs from the Vorlage Mittelpreis counts as overridden;
                // an equal one falls through to the Vorlage classification below.
                if (baseType == Typ.Projekt && vor.MittelPreis.Gesamtpreis != MittelPreis.Gesamtpreis)
                {
                    return Typ.ProjektOverride;
                }
                // All() is true on an empty set, so a Vorlage with no active history entries is
                // classed as VorlageManual.
                var allManualInput = vor.History.Where(h => h.Active).All(h => h.DataType == PreisHistory.Type.ManualInput);
                if (allManualInput)
                {
                    return Typ.VorlageManual;
                }
                return Typ.Vorlage;
            }
            return baseType;
        }

        /// <summary>
        ///     Gets a string representation of the total GesamtPreis.
        /// </summary>
        public override string ToString()
        {
            return MittelPreis.GetGesamtpreisString(Config.Output.NumberFormatParams.DefaultPreiseParams(),
                decimal.One, 2);
        }
    }

    /// <summary>
    /// Dictionary of the SchaetzDatenPreis for the texts in Projektdatenbank
    /// </summary>
    public sealed class SchaetzDatenPreisCollection : AvaCollection<SchaetzDatenPreis>
    {
        public SchaetzDatenPreisCollection() : base(true)
        {
        }

        protected override AvaCollection<SchaetzDatenPreis> GetCollectionConstructor()
            => new SchaetzDatenPreisCollection();

        /// <summary>
        /// Copies keep their concrete subclass so Vorlage history and project positions survive a
        /// collection copy.
        /// </summary>
        protected override SchaetzDatenPreis? Copy(SchaetzDatenPreis item)
        {
            if (item is SchaetzDatenPreisVorlage vor)
                return new SchaetzDatenPreisVorlage(vor);
            if (item is SchaetzDatenPreisProjekt proj)
                return new SchaetzDatenPreisProjekt(proj);
            // ReSharper disable once HeuristicUnreachableCode
            return null;
        }
        
        /// <summary>
        /// Builds a collection of Vorlage prices: existing Vorlage items are kept and project
        /// prices are converted using the Positionstext of their position.
        /// </summary>
        public SchaetzDatenPreisCollection GetAllPreisesAsVorlage(DataControl dc, AvaError ae)
        {
            var result = new SchaetzDatenPreisCollection();
            foreach (var preis in Dictionary.Values)
            {
                if (preis is SchaetzDatenPreisVorlage vor && !result.Contains(vor.Index))
                    result.Add(vor);
                if (preis is not SchaetzDatenPreisProjekt proj) continue;
                // Project prices whose position text cannot be found are skipped rather than
                // converted.
                var pt = dc.Ptm.GetPositionstext(dc.Project, proj.ParentPos!, ae,false);
                if (pt == null) continue;
                var convertedPreis = new SchaetzDatenPreisVorlage();
                // The converted price gets a history seeded from the project's MinPreis,
                // Mittelpreis and PreisIndex, so its derived values match the project price.
                convertedPreis.History.InitFromOld(proj.MinPreis, proj.MittelPreis, proj.PreisIndex!);
                convertedPreis.ParentPt = pt;
                if (!result.Contains(convertedPreis))
                    result.Add(convertedPreis);

            }
            return result;
        }

        /// <summary>
        /// Reassigns the index of project prices only, leaving their Mittelpreis unchanged; Vorlage
        /// prices take their index from their history.
        /// </summary>
        public void SetNewIndex(PreisIndex pi)
        {
            foreach (var item in Dictionary.Values)
            {
                if (item is SchaetzDatenPreisProjekt proj)
                    proj.SetPreis(proj.MittelPreis, pi);
            }
        }

        /// <summary>
        /// Adds under a caller-given key instead of the item's own Index, so the key may differ
        /// from the position index.
        /// </summary>
        public void AddUnitedCol(SchaetzDatenPreisProjekt item, string index)
        {
            Dictionary.Add(index, item);
        }
    }

    /// <summary>
    ///     Price of an item from the ProjectDatabase
    /// </summary>
    public sealed class SchaetzDatenPreisProjekt : SchaetzDatenPreis
    {
        public Position? ParentPos;
        private PreisClass _preis;
        private PreisIndex? _preisIndex;

        /// <summary>
        ///     Minimum of Prices offered for the Position.
        /// </summary>
        public override decimal MinPreis => _preis.Gesamtpreis;

        /// <summary>
        ///    Standarddeviation of the prices of the Positions.
        /// </summary>
        public override decimal PreisStreuung => decimal.Zero;

        /// <summary>
        ///     returns the PreisanteileMode with wich the Preis of the Price was created.
        /// </summary>
        public override PreisanteileMode Mode => _preis.Mode;

        /// <summary>
        ///     returns the PreisIndex for which the Preis of the Price was determined.
        /// </summary>
        public override PreisIndex? PreisIndex => _preisIndex;


        /// <summary>
        ///     Returns the complete Preis for one unit: Mittelpreis, which can be a calculation of prices.
        /// </summary>
        public override PreisClass MittelPreis => _preis;

        public override string Index => ParentPos == null ? string.Empty : ParentPos.Index;

        public SchaetzDatenPreisProjekt(Position? pos = null)
        {
            ParentPos = pos;
            _preis = new PreisClass();
            _preisIndex = new PreisIndex();
        }

        /// <summary>
        /// Copies the price and index, so later changes to the source price do not reach this
        /// instance.
        /// </summary>
        public SchaetzDatenPreisProjekt(SchaetzDatenPreis sdp, Position pos)
        {
            ParentPos = pos;
            _preis = new PreisClass(sdp.MittelPreis);
            _preisIndex = new PreisIndex(sdp.PreisIndex);
        }

        public SchaetzDatenPreisProjekt(SchaetzDatenPreisProjekt sdp) : this(sdp, sdp.ParentPos!)
        {
        }

        /// <summary>
        /// Stores the given objects without copying, so later changes made by the caller show
        /// through here.
        /// </summary>
        public void SetPreis(PreisClass p, PreisIndex preisIndex)
        {
            _preis = p;
            _preisIndex = preisIndex;
        }
    }

    /// <summary>
    ///     Price of an Repositorytext item.
    /// </summary>
    public sealed class SchaetzDatenPreisVorlage : SchaetzDatenPreis
    {
        public PreisHistoryCollection History;

        /// <summary>
        ///     the Positionstext from the repository the item is stored with.
        /// </summary>
        public Positionstext? ParentPt;

        /// <summary>
        ///     The standard deviation (only relevant for prices with flag IsBestandsdaten set to true.
        /// </summary>
        public decimal PreisStreuungOld;


        public SchaetzDatenPreisVorlage(Positionstext? parentPt = null)
        {
            History = new PreisHistoryCollection();
            ParentPt = parentPt;
        }

        public override string Index => ParentPt?.Index ?? string.Empty;

        /// <summary>
        ///     Returns the complete Preis for one unit: Mittelpreis, which can be a calculation of prices.
        /// </summary>
        public override PreisClass MittelPreis => History.GetMittelpreis();

        /// <summary>
        ///     Minimum of Prices offered for the Position.
        /// </summary>
        public override decimal MinPreis => History.GetMinPreis();

        /// <summary>
        ///     returns the PreisIndex for which the Preis of the Price was determined.
        /// </summary>
        public override PreisIndex PreisIndex => History.GetPreisIndex();

        /// <summary>
        ///     returns the PreisanteileMode with wich the Preis of the Price was created.
        /// </summary>
        public override PreisanteileMode Mode => History.GetMode();

        /// <summary>
        ///     Standarddeviation of the prices of the Positions.
        /// </summary>
        public override decimal PreisStreuung
            => History.Count == 0 ? PreisStreuungOld : History.OnlyBestandsdaten ? PreisStreuungOld : History.GetPreisstreuung();

        /// <summary>
        /// A Vorlage with two or more history entries is never empty, even when its derived prices
        /// are zero.
        /// </summary>
        public override bool IsEmpty()
            => base.IsEmpty() && History.Count < 2;

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not SchaetzDatenPreisVorlage pro)
                return false;
            return base.IsEqual(pro) && History.IsEqual(pro.History);
        }

        /// <summary>
        ///     copy contructor
        /// </summary>
        public SchaetzDatenPreisVorlage(SchaetzDatenPreisVorlage sdp) : this(sdp.ParentPt)
        {
            History = (PreisHistoryCollection)sdp.History.ItemCopy();
            PreisStreuungOld = sdp.PreisStreuungOld;
        }

        public void AddHistory(PreisHistoryCollection history, bool considerExistingPrices, bool allowDuplicates = true)
            => AddHistory(history, considerExistingPrices, allowDuplicates, null);

        public void AddHistory(PreisHistoryCollection history, bool considerExistingPrices, bool allowDuplicates, [AllowNull] AvaError ae)
        {
            // Collects incoming entries whose origin appears twice in either history, or whose
            // origin already exists with a different price.
            var morePreisProHerkunft = history.Where(h => history.Count(x => x.HasSameOrigin(h)) > 1
                                                      || History.Count(x => x.HasSameOrigin(h)) > 1
                                                      || History.Any(x => x.HasSameOrigin(h) && !x.Preis.IsEqual(h.Preis))).ToList();
            foreach (var h in morePreisProHerkunft)
            {
                var msg = history.Count(x => x.HasSameOrigin(h)) > 1 || History.Count(x => x.HasSameOrigin(h)) > 1 ? 
                    PreisHistoryCollection.GetOriginConflictMessage(h) : PreisHistoryCollection.GetDifferentPriceMessage(h);
                // Without an error sink a conflict aborts with an exception before anything is
                // changed; with one, each conflict becomes a warning and processing goes on.
                if (ae is null) 
                    throw new InvalidOperationException(msg);
                ae.OnError(Index, ErrorType.Warning, msg);
            }

            // Unless existing prices are considered, old entries whose origin is not in the new
            // history are deactivated, not removed.
            foreach (var h in History)
            {
                if (!considerExistingPrices && !history.Any(x => x.HasSameOrigin(h)))
                    h.Active = false;
            }
            foreach (var h in history)
            {
                // Conflicting entries are left out; the rest are added as copies with Mfv cleared.
                if (!morePreisProHerkunft.Contains(h))
                    History.AddSafe(new PreisHistory(h) {Mfv = string.Empty}, allowDuplicates);
            }
        }
    }
}
