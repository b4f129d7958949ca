/*
 * Adapts a RapidSpell checker and dialog to the DevExpress ISpellChecker interface for an
 * AvaRichEditControl. The Check that takes only a control runs the RapidSpell dialog and pumps
 * Windows messages until its SpellCheckFinished handler sets _exitDialog. The Check that takes a
 * range checks that range's text once, queues the bad words in _results, and returns them one per
 * call as SpellingErrorInfo, raising AfterCheckWord each time. Ignore lists are kept per control
 * in _ignoreListTable, and options come from one CustomOptionsSpelling instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Parser;
using Keyoti.RapidSpell;
using Keyoti.RapidSpell.Event;
using Application = System.Windows.Forms.Application;

namespace LanbeVio.UiControls.RichEdit.SpellCheckerImplementation
{
    public class KeyotiDevXRichEditSpellChecker : ISpellChecker
    {
        private readonly CustomOptionsSpelling _optionsSpelling;
        /// <summary>
        /// Cleared at the start of Check and set by the SpellCheckFinished handler; the wait loop
        /// in Check spins until it is true.
        /// </summary>
        private bool _exitDialog;
        private readonly RapidSpellDialog _rsd;
        private readonly RapidSpellChecker _rsc;
        /// <summary>
        /// Errors still queued from the last range check; entries outside the next requested range
        /// are dropped before reuse.
        /// </summary>
        private List<CheckSpellingResult> _results;
        /// <summary>
        /// Keyed by the control object; Ignore and IgnoreAll act only for controls found here.
        /// </summary>
        private readonly Dictionary<object, IIgnoreList> _ignoreListTable;



        #region ISpellChecker

        /// <summary>
        /// The accessors keep no handlers, so subscribers to these three events are never called.
        /// </summary>
        public event EventHandler CultureChanged
        {
            add { }
            remove { }
        }

        public event EventHandler CustomDictionaryChanged
        {
            add { }
            remove { }
        }

        public event EventHandler SpellCheckModeChanged
        {
            add { }
            remove { }
        }

        public event WordAddedEventHandler WordAdded;

        #endregion

        public KeyotiDevXRichEditSpellChecker(object control, RapidSpellDialog rsd, RapidSpellChecker rsc)
        {
            // The control must be an AvaRichEditControl, or the cast throws.
            var richControl = (AvaRichEditControl)control;
            Culture = CultureInfo.InvariantCulture;



            _rsc = rsc;
            _rsd = rsd;
            _rsd.AlwaysShowDialog = true;
            _rsd.AddTextComponent(richControl);
            _rsd.SpellCheckStarted += (sender, e) => IsChecking = true;
            // Finishing both clears IsChecking and releases the wait loop in Check.
            _rsd.SpellCheckFinished += (a, b) => { IsChecking = false; _exitDialog = true; };
            IsChecking = false;
            _results = new List<CheckSpellingResult>();
            _ignoreListTable = new Dictionary<object, IIgnoreList>();
            _optionsSpelling = new CustomOptionsSpelling();
        }

        #region ISpellChecker Members

        public CultureInfo Culture { get; set; }
        public bool IsChecking { get; private set; }
        public SpellCheckMode SpellCheckMode { get; set; }

        /// <summary>
        /// The culture is not used; the answer depends only on whether the user dictionary file
        /// exists on disk.
        /// </summary>
        public bool CanAddToDictionary(CultureInfo culture)
        {
            return File.Exists(this._rsc.userDictionary.dictFile);
        }
        public void AddToDictionary(string word)
        {
            // The word is added to RapidSpell first, then WordAdded reports it.
            _rsc.AddWord(word);
            WordAdded?.Invoke(this, new WordAddedEventArgs(word));
        }

        public void AddToDictionary(string word, CultureInfo cultureInfo)
        {
            AddToDictionary(word);
        }

        public bool CanAddToDictionary()
        {
            return File.Exists(this._rsc.userDictionary.dictFile);
        }

        public void Check(object control)
        {
            // Reset before the dialog starts so an earlier finish cannot end this wait at once.
            _exitDialog = false;
            if (control is AvaRichEditControl)
            {
                _rsd.Check();
                // Application.DoEvents keeps the dialog and the UI processing messages while this
                // method blocks until SpellCheckFinished; for any other control type the method
                // does nothing.
                while (!this._exitDialog)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Results are computed once for the whole range and then handed out one per call, so each
        /// call returns the next queued error that lies within from and to.
        /// </summary>
        public ISpellingErrorInfo Check(object control, ISpellCheckTextController controller, Position from, Position to)
        {
            // An empty range has nothing to check.
            if (Position.Equals(from, to))
            {
                return null;
            }
            var checkWord = controller.GetWord(from, to);

            // Ranges holding only whitespace produce no error.
            if (string.IsNullOrWhiteSpace(checkWord.Trim()))
            {
                return null;
            }

            // With from 10 and to 20, a queued result at Index 18 with length 4 ends at 22, past
            // 20, so it is dropped.
            _results?.RemoveAll(r => r.Index < from.ToInt() || r.Index + r.Length > to.ToInt());
            if (_results == null || _results.Count == 0)
            {
                // Checking runs to completion here, so the queue is filled before it is read.
                _results = CheckTextCore(checkWord, from.ToInt());
            }

            IsChecking = true;
            var res = _results.FirstOrDefault();

            if (res == null)
            {
                IsChecking = false;
                return null;
            }

            // Taking the result off the queue lets the next call return the next error.
            _results.Remove(res);
            // Every result other than a duplicate is reported as a word not in the dictionary.
            var err = SpellingError.NotInDictionary;
            if (res.Result == CheckSpellingResultType.Duplicate)
            {
                err = SpellingError.Duplication;
            }

            if (from.ToInt() > to.ToInt())
            { //due to bug in devexpress
                return null;
            }

            var startPosition = from;
            var endPosition = to;
            // Start moves forward one position at a time to the word start, for example from 10 to
            // a result at Index 14.
            for (; startPosition.ToInt() < res.Index; startPosition++) { }
            // End moves back until it is at most start plus Length, for example from 20 to 17 for
            // a three-letter word at 14.
            for (; endPosition.ToInt() > startPosition.ToInt() + res.Length; endPosition--) { }

            // res.Value is empty when the word runs past the checked text.
            var inf = new SpellingErrorInfo(res.Value, startPosition, endPosition, err);
            // The same word is passed as both the checked and the result word, and the position
            // given is the range start rather than the word start.
            var args = new AfterCheckWordEventArgs(control, res.Value, res.Value, SpellCheckOperation.ContinueAfterError, from);
            RaiseAfterCheckWord(args);
            IsChecking = false;
            return inf;
        }

        public ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture)
        {
            return null;//DevX does not call it for my implementation
        }

        public IOptionsSpellings GetOptions(object control)
        {
            return _optionsSpelling;
        }

        /// <summary>
        /// Returns at most six suggestions: the array is sized from the count capped at 6 and the
        /// loop breaks once i reaches 6, so ten suggestions give an array of six.
        /// </summary>
        public string[] GetSuggestions(string word, CultureInfo culture)
        {
            var suggestionCnt = _rsc.FindSuggestions(word).Count;
            if (suggestionCnt > 6) suggestionCnt = 6;
            var res = new string[suggestionCnt];
            int i = 0;
            foreach (var s in _rsc.FindSuggestions(word))
            {
                res[i] = (string)s;
                i++;
                if (i > 5) break;
            }

            return res;
        }

        /// <summary>
        /// For a control with no registered list nothing is added and no event is raised.
        /// </summary>
        public void Ignore(object control, string word, Position start, Position end)
        {
            if (_ignoreListTable.TryGetValue(control, out var ignoreList))
            {
                ignoreList.Add(start, end, word);
                var args = new AfterCheckWordEventArgs(control, word, word, SpellCheckOperation.Ignore, start);
                RaiseAfterCheckWord(args);

            }
        }

        public void IgnoreAll(object control, string word)
        {
            if (_ignoreListTable.TryGetValue(control, out var ignoreList))
            {
                ignoreList.Add(word);
                // Ignoring everywhere has no position, so the event carries Position.Undefined.
                var args = new AfterCheckWordEventArgs(control, word, word, SpellCheckOperation.IgnoreAll, Position.Undefined);
                RaiseAfterCheckWord(args);
            }
        }

        /// <summary>
        /// The first list registered for a control stays until UnregisterIgnoreList; later
        /// registrations are ignored.
        /// </summary>
        public void RegisterIgnoreList(object control, IIgnoreList ignoreList)
        {
            if (!_ignoreListTable.ContainsKey(control))
            {
                _ignoreListTable.Add(control, ignoreList);
            }
        }

        public void UnregisterIgnoreList(object control)
        {
            if (_ignoreListTable.ContainsKey(control))
            {
                _ignoreListTable.Remove(control);
            }
        }
        #endregion ISpellChecker Members

        #region private functions

        /// <summary>
        /// Runs RapidSpell over the text and walks NextBadWord until it returns null, recording
        /// each word's start inside the text, its length and the text's global offset.
        /// </summary>
        private List<CheckSpellingResult> CheckTextCore(string text, int globalIndex)
        {
            var resList = new List<CheckSpellingResult>();
            _rsc.Check(text);
            while (_rsc.NextBadWord() != null) //Keep getting the next one whilst it returns one
            {
                Keyoti.RapidSpell.BadWord bw = _rsc.CurrentBadWord;
                var localPos = bw.GetStartPosition();
                resList.Add(new CheckSpellingResult(text, this.ReasonToResultType(bw.Reason), globalIndex, localPos, bw.Word.Length));

            }
            return resList;
        }

        /// <summary>
        /// Only REASON_DUPLICATE becomes Duplicate; every other reason becomes Misspelled.
        /// </summary>
        private CheckSpellingResultType ReasonToResultType(int reason)
        {
            if (reason == BadWord.REASON_DUPLICATE)
            {
                return CheckSpellingResultType.Duplicate;
            }
            return CheckSpellingResultType.Misspelled;
        }

        #endregion

        #region AfterChecking

        /// <summary>
        /// Raised by the range Check, Ignore and IgnoreAll after each handled word.
        /// </summary>
        public event AfterCheckWordEventHandler AfterCheckWord;

        private void RaiseAfterCheckWord(AfterCheckWordEventArgs args)
        {
            AfterCheckWord?.Invoke(this, args);
        }

        #endregion

        #region SpellingErrorInfo class
        /// <summary>
        /// Read-only carrier for one error handed back to DevExpress, with the word and its start
        /// and end positions.
        /// </summary>
        private class SpellingErrorInfo : ISpellingErrorInfo
        {
            public SpellingErrorInfo(string word, Position start, Position to, SpellingError error)
            {
                Error = error;
                WordStartPosition = start;
                WordEndPosition = to;
                Word = word;
            }

            public SpellingError Error { get; }
            public Position WordStartPosition { get; }
            public Position WordEndPosition { get;  }
            public string Word { get;  }
        }
        #endregion
    }
}
