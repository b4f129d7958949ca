/*
 * Searches a list of positions and their texts by number filters, keyword or long text, and moves
 * a data grid's current cell through the hits. The constructor takes a snapshot of the positions
 * and builds the text pool. That pool comes either from each position's stamm text or from the
 * whole selected book, and the additional positions are then written into it. Each public search
 * fills PosSearchResult and PtSearchResults, maps them to grid rows through SetMatchingRows, and
 * ApplySearchResults selects the next hit or reports that nothing was found. The last key of each
 * search kind is remembered and _rowCount marks the next hit, so repeating a text-index, long-text
 * or keyword search with the same key only steps to the following row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.Logics
{
    public class LogicSearch
    {
        /// <summary>
        /// Text pool that every text search scans; which texts it holds depends on lpSearch.
        /// </summary>
        private readonly PositionstextCollection _ptSource;
        private readonly PositionCollection _positions;
        /// <summary>
        /// Every filter step assigns a new collection here rather than changing the old one, so a
        /// caller holding an earlier reference keeps the old result.
        /// </summary>
        public PositionCollection PosSearchResult;
        public PositionstextCollection PtSearchResults;
        /// <summary>
        /// Index, within the current match list, of the hit to select next; it is reset to 0
        /// whenever a search is rerun.
        /// </summary>
        private int _rowCount;
        /// <summary>
        /// These hold the last key of each search kind. A repeat call with the same key skips the
        /// search and only advances to the next hit. Each public search clears the other kinds'
        /// keys, so switching kinds and back reruns the search.
        /// </summary>
        private string _previousTextIndex;
        private string _previousLangtext;
        private string _previousStichwort;
        /// <summary>
        /// True means texts come from the project's positions and grid rows are matched by
        /// PosIndex. False means texts come from the whole selected book and rows are matched by
        /// TextIndex.
        /// </summary>
        private readonly bool _lpSearch;
        /// <summary>
        /// Deferred query built by SetMatchingRows; it reads the result fields when it is
        /// enumerated, not when it is built.
        /// </summary>
        private IEnumerable<DataRow> _matchingRows;
        private readonly AvaError _ae;
        private readonly bool _caseSensitive;
        private readonly bool _onlyWholeWords;

        public LogicSearch(DataControl dc, ILvManagement lvm, bool lpSearch, bool caseSensitive, bool onlyWholeWords, AvaError ae)
        {
            _ae = ae;
            _lpSearch = lpSearch;
            _caseSensitive = caseSensitive;
            _onlyWholeWords = onlyWholeWords;

            _positions = (PositionCollection)lvm.Positions.ShallowCopy();
            // In project mode a position whose stamm text comes back null gets no entry in the
            // text pool.
            if (lpSearch)
            {
                _ptSource = new PositionstextCollection();
                foreach (Position position in _positions)
                {
                    Positionstext item = dc.Ptm.GetPositionstextStamm(position, ae, true);
                    if (item != null)
                        _ptSource.Add(item);
                }
            }
            else
            {
                PositionstextCollection ptTemp = new PositionstextCollection();
                foreach (Positionstext item in dc.Ptm.LoadFullLeistungsbuch(lvm.SelectedLb, _ae, false))
                {
                    ptTemp.Add(item);
                }
                _ptSource = ptTemp;
            }

            // Runs after either branch, so in both modes the additional positions are written into
            // the pool under their TextIndex.
            foreach (Positionstext zp in lvm.Zusatzpositionen)
                _ptSource[zp.TextIndex] = zp;

            // Both start empty, so reading the results before any search yields no hits.
            PosSearchResult = new PositionCollection();
            PtSearchResults = new PositionstextCollection();
        }

        /// <summary>
        /// Always reruns. Every key is cleared and both results restart from the full sets, then
        /// each filter narrows them, and an empty argument leaves its level unrestricted. The Hg
        /// and Og filters narrow only positions, while Lg, Ulg and Pos also narrow the texts.
        /// </summary>
        public void FindRecordsByNumber(List<Hauptgruppe> hgs, List<Obergruppe> ogs, string lg, string ulg, string pos, AvaDataGridView dataGridView)
        {
            _previousStichwort = null;
            _previousLangtext = null;
            _previousTextIndex = null;
            _rowCount = 0;
            PosSearchResult = (PositionCollection)_positions.ShallowCopy();
            PtSearchResults = new PositionstextCollection(_ptSource);

            TryFindRecordsByHg(hgs);
            TryFindRecordsByOg(ogs);
            TryFindRecordsByLg(lg);
            TryFindRecordsByUlg(ulg);
            TryFindRecordsByPos(pos);

            // Both grid steps need the grid; without one only the result fields change and no
            // error is reported.
            if (dataGridView != null)
                this.SetMatchingRows(dataGridView);

            if (dataGridView != null)
                this.ApplySearchResults(_ae, dataGridView);
        }

        /// <summary>
        /// Reruns only when the text index differs from the last one. Otherwise the results and
        /// _rowCount are kept, so each repeat call selects the following hit. No Hg or Og filter is
        /// applied on this path.
        /// </summary>
        public void FindRecordsByNumber(TextIndexClass textIndex, string pos, AvaDataGridView dataGridView)
        {
            _previousStichwort = null;
            _previousLangtext = null;
            if (_previousTextIndex != textIndex.TextIndex)
            {
                PtSearchResults = new PositionstextCollection();
                foreach (Positionstext item in _ptSource)
                {
                    PtSearchResults.Add(item);
                }
                PosSearchResult = (PositionCollection)_positions.ShallowCopy();
                _rowCount = 0;
                _previousTextIndex = textIndex.TextIndex;

                TryFindRecordsByLg(textIndex.Leistungsgruppe);
                TryFindRecordsByUlg(textIndex.Unterleistungsgruppe);
                TryFindRecordsByPos(pos);

                if (dataGridView != null)
                    this.SetMatchingRows(dataGridView);
            }
            if (dataGridView != null)
                this.ApplySearchResults(_ae, dataGridView);
        }

        /// <summary>
        /// An empty list means no filter. Candidates come from the full snapshot and Intersect
        /// keeps the current result's order, so running the filters in another order gives the same
        /// members.
        /// </summary>
        private void TryFindRecordsByHg(List<Hauptgruppe> hg)
        {
            if (hg.Count == 0)
                return;
            PositionCollection tempCollection = new PositionCollection(_positions.Where(r => hg.Contains(r.Hauptgruppe)).ToList());
            PosSearchResult = new PositionCollection(PosSearchResult.Intersect(tempCollection).ToList());
        }

        /// <summary>
        /// Works like the Hg filter, except that positions of type Hg are left out even when their
        /// Obergruppe is listed.
        /// </summary>
        private void TryFindRecordsByOg(List<Obergruppe> og)
        {
            if (og.Count == 0)
                return;
            PositionCollection tempCollection = new PositionCollection(_positions.Where(r => og.Contains(r.Obergruppe) && r.Typ != PosTyp.Hg).ToList());
            PosSearchResult = new PositionCollection(PosSearchResult.Intersect(tempCollection).ToList());
        }

        private void TryFindRecordsByLg(string lg)
        {
            // The value "##" is treated like an empty one and applies no filter.
            if (string.IsNullOrEmpty(lg) || lg == "##")
                return;
            PositionCollection tempCollection = new PositionCollection(_positions.Where(r => r.Leistungsgruppe == lg).ToList());
            PosSearchResult = new PositionCollection(PosSearchResult.Intersect(tempCollection).ToList());
            PositionstextCollection ptTemp = new PositionstextCollection();
            foreach (Positionstext t in _ptSource.Where(r => r.Leistungsgruppe == lg).ToList())
                ptTemp.Add(t);
            PositionstextCollection ptTempColl = ptTemp;
            ptTemp = new PositionstextCollection();
            // Intersecting with the current text results keeps the source order and drops
            // duplicates, so each text filter narrows the earlier ones.
            foreach (Positionstext t in PtSearchResults.Intersect(ptTempColl).ToList())
                ptTemp.Add(t);
            PtSearchResults = ptTemp;
        }

        /// <summary>
        /// Same two-sided narrowing as the Lg filter, keyed on Unterleistungsgruppe; only a null or
        /// empty value skips it.
        /// </summary>
        private void TryFindRecordsByUlg(string ulg)
        {
            if (string.IsNullOrEmpty(ulg))
                return;
            PositionCollection tempCollection =
                new PositionCollection(_positions.Where(r => r.Unterleistungsgruppe == ulg).ToList());
            PosSearchResult = new PositionCollection(PosSearchResult.Intersect(tempCollection).ToList());
            PositionstextCollection ptTemp = new PositionstextCollection();
            foreach (Positionstext t in _ptSource.Where(r => r.Unterleistungsgruppe == ulg).ToList())
                ptTemp.Add(t);
            PositionstextCollection ptTempColl = ptTemp;
            ptTemp = new PositionstextCollection();
            foreach (Positionstext t in PtSearchResults.Intersect(ptTempColl).ToList())
                ptTemp.Add(t);
            PtSearchResults = ptTemp;
        }

        private void TryFindRecordsByPos(string pos)
        {
            if (string.IsNullOrEmpty(pos))
                return;
            // The three sub-group fields and both position numbers are joined and searched as a
            // substring, so the input need not start at the front. For example, fields "01", "",
            // "", "23", "" join to "0123", which both "12" and "0123" match.
            PositionCollection tempCollection = new PositionCollection(_positions.Where(r =>
                string.Concat(r.UUnterleistungsgruppe, r.UuUnterleistungsgruppe,
                    r.UuuUnterleistungsgruppe, r.Grundpositionsnummer, r.Folgepositionsnummer).Contains(pos)).ToList());
            PosSearchResult = new PositionCollection(PosSearchResult.Intersect(tempCollection).ToList());
            PositionstextCollection ptTemp = new PositionstextCollection();
            foreach (Positionstext t in _ptSource.Where(r => string.Concat(r.UUnterleistungsgruppe, r.UuUnterleistungsgruppe,
                    r.UuuUnterleistungsgruppe, r.Grundpositionsnummer, r.Folgepositionsnummer).Contains(pos)).ToList())
                ptTemp.Add(t);
            PositionstextCollection ptTempColl = ptTemp;
            ptTemp = new PositionstextCollection();
            foreach (Positionstext t in PtSearchResults.Intersect(ptTempColl).ToList())
                ptTemp.Add(t);
            PtSearchResults = ptTemp;
        }

        /// <summary>
        /// Texts and positions are matched separately. A text hits if its first content's Kurztext
        /// or any alternative's Kurztext matches, while a position hits by its own Stichwort, so
        /// the two results need not correspond.
        /// </summary>
        private void FindRecordsByStichwort(string currentStichwort)
        {
            PtSearchResults = new PositionstextCollection();
            foreach (Positionstext pt in _ptSource)
            {
                if (IsMatch(pt.GetContentObject(0).Kurztext, currentStichwort, _caseSensitive, _onlyWholeWords))
                {
                    PtSearchResults.Add(pt);
                }
                else
                {
                    // Alternatives are checked only when the first content missed, and the break
                    // stops at the first matching one, so each text is added at most once.
                    foreach (PositionstextContent ptContent in pt.GetContentAlternatives())
                    {
                        if (IsMatch(ptContent.Kurztext, currentStichwort, _caseSensitive, _onlyWholeWords))
                        {
                            PtSearchResults.Add(pt);
                            break;
                        }
                    }
                }
            }
            PosSearchResult = new PositionCollection();
            foreach (var source in _positions.Where(lp => IsMatch(lp.Stichwort, currentStichwort, _caseSensitive, _onlyWholeWords)))
                PosSearchResult.Add(source);
        }

        /// <summary>
        /// Whole-word mode puts the escaped term between \b boundaries; otherwise a current-culture
        /// substring test is used. For example, "Wand" matches "Wandputz" only in substring mode
        /// but matches "die Wand." in both modes. The text must not be null, since both calls throw
        /// on it.
        /// </summary>
        private static bool IsMatch(string text, string searchTerm, bool caseSensitive, bool onlyWholeWords)
        {
            if (onlyWholeWords)
            {
                string pattern = $@"\b{Regex.Escape(searchTerm)}\b";
                RegexOptions options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
                return Regex.IsMatch(text, pattern, options);
            }
            else
            {
                return text.Contains(searchTerm, caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Unlike the keyword search, the positions here come from the text hits: a position is
        /// kept when the text results contain its TextIndex.
        /// </summary>
        private void FindRecordsByLangtext(string currentLangtext)
        {
            PtSearchResults = new PositionstextCollection();
            foreach (Positionstext pt in _ptSource)
            {
                // Langtext is held as an object and cast to string here, and the pattern runs over
                // that whole markup string.
                if (IsMatchXml((string)pt.GetContentObject(0).Langtext, currentLangtext, _caseSensitive, _onlyWholeWords))
                {
                    PtSearchResults.Add(pt);
                }
                else
                {
                    foreach (PositionstextContent ptContent in pt.GetContentAlternatives())
                    {
                        if (IsMatchXml((string)ptContent.Langtext, currentLangtext, _caseSensitive, _onlyWholeWords))
                        {
                            PtSearchResults.Add(pt);
                            break;
                        }
                    }
                }
            }
            PosSearchResult = new PositionCollection();
            foreach (var source in _positions.Where(lp => PtSearchResults.Contains(lp.TextIndex)))
                PosSearchResult.Add(source);
        }

        /// <summary>
        /// The term is escaped so its regex characters match literally. Plain mode finds it
        /// anywhere in the markup string. Whole-word mode puts it between \b boundaries inside
        /// lookarounds that test for tags.
        /// </summary>
        private static bool IsMatchXml(string xml, string searchTerm, bool caseSensitive, bool onlyWholeWords)
        {
            string pattern;

            if (onlyWholeWords)
            {
                pattern = string.Format(@"(?<=((?!<[^>]*>).)*\b){0}(?=\b(?!<[^>]*>).*)", Regex.Escape(searchTerm));
            }
            else
            {
                pattern = Regex.Escape(searchTerm);
            }

            RegexOptions options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
            return Regex.IsMatch(xml, pattern, options);
        }

        /// <summary>
        /// A new or changed key reruns the search and resets the hit position. The same key again
        /// keeps both, so each call selects the next matching row.
        /// </summary>
        public void FindRecordsByLangtext(string currentLangTextKey, AvaDataGridView dataGridView)
        {
            _previousTextIndex = null;
            _previousStichwort = null;
            if (_previousLangtext == null || !_previousLangtext.Equals(currentLangTextKey))
            {
                _rowCount = 0;
                _previousLangtext = currentLangTextKey;
                FindRecordsByLangtext(currentLangTextKey);

                if (dataGridView != null)
                    this.SetMatchingRows(dataGridView);
            }

            if (dataGridView != null)
                this.ApplySearchResults(_ae, dataGridView);
        }

        /// <summary>
        /// Same caching and stepping as the long-text entry point, using the keyword search
        /// instead.
        /// </summary>
        public void FindRecordsByStichwort(string currentStichwort, AvaDataGridView dataGridView)
        {
            _previousTextIndex = null;
            _previousLangtext = null;
            if (_previousStichwort == null || !_previousStichwort.Equals(currentStichwort))
            {
                _rowCount = 0;
                _previousStichwort = currentStichwort;
                FindRecordsByStichwort(currentStichwort);

                if (dataGridView != null)
                    this.SetMatchingRows(dataGridView);
            }

            if (dataGridView != null)
                this.ApplySearchResults(_ae, dataGridView);
        }

        /// <summary>
        /// The lambdas read the result fields when the query is enumerated. Each enumeration
        /// rescans the whole table, and for every row the result list.
        /// </summary>
        private void SetMatchingRows(AvaDataGridView dgv) =>
            this._matchingRows = this._lpSearch ? dgv.DataTable.AsEnumerable().Where(r => this.PosSearchResult.Any(x => x.PosIndex == r.Field<string>("PosIndex"))) : dgv.DataTable.AsEnumerable().Where(r => this.PtSearchResults.Any(y => y.TextIndex == r.Field<string>("TextIndex")));

        /// <summary>
        /// A null query means no grid search has been mapped yet. It is reported the same way as an
        /// empty one, through the error sink rather than by an exception.
        /// </summary>
        private void ApplySearchResults(AvaError ae, AvaDataGridView dgv)
        {
            if (this._matchingRows != null && this._matchingRows.Any())
                this.ChangeCurrentCell(this._matchingRows, dgv);
            else
                ae.OnError(Properties.Resources.LogicSearch_Search, ErrorType.Error, Properties.Resources.LogicSearch_NothingFound);
        }

        /// <summary>
        /// Cycles through the hits. With three matches, successive calls select matches 0, 1 and 2;
        /// after the third, _rowCount equals 3 and wraps to 0. The match's position in the table's
        /// Rows picks the grid row, and that row's first column becomes the current cell.
        /// </summary>
        private void ChangeCurrentCell(IEnumerable<DataRow> searchedRows, AvaDataGridView dataGridView)
        {
            DataRowCollection rows = dataGridView.DataTable.Rows;
            // Materializes the deferred query once, so Length and ElementAt work on the same set
            // of rows.
            DataRow[] matches = searchedRows as DataRow[] ?? searchedRows.ToArray();
            int index = rows.IndexOf(matches.ElementAt(_rowCount++));
            if (_rowCount == matches.Length)
                _rowCount = 0;
            dataGridView.CurrentCell = dataGridView[0, index];
            dataGridView.CurrentCell.Selected = true;
        }
    }
}
