/*
 * Stores spell-check options as DefaultBoolean values that all start at Default, and raises
 * OptionChanged when any of them is set. BeginUpdate and EndUpdate bracket a batch of changes:
 * while the nesting counter is above zero, setters only mark that something changed, and the
 * EndUpdate that brings the counter back to zero raises a single OptionChanged if anything did.
 * BeginUpdate and EndUpdate are expected in pairs.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker;

namespace LanbeVio.UiControls.RichEdit.SpellCheckerImplementation
{
    public class CustomOptionsSpelling : IOptionsSpellings
    {
        #region Private Members

        private DefaultBoolean _checkFromCursorPos = DefaultBoolean.Default;
        private DefaultBoolean _checkSelectedTextFirst = DefaultBoolean.Default;
        private DefaultBoolean _ignoreEmails = DefaultBoolean.Default;
        private DefaultBoolean _ignoreMarkupTags = DefaultBoolean.Default;
        private DefaultBoolean _ignoreMixedCaseWords = DefaultBoolean.Default;
        private DefaultBoolean _ignoreRepeatedWords = DefaultBoolean.Default;
        private DefaultBoolean _ignoreUpperCaseWords = DefaultBoolean.Default;
        private DefaultBoolean _ignoreUrls = DefaultBoolean.Default;
        private DefaultBoolean _ignoreWordsWithNumbers = DefaultBoolean.Default;

        /// <summary>
        /// Set by a setter while updates are suspended, and cleared by the outermost EndUpdate
        /// whether or not an event was raised.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Nesting depth of BeginUpdate calls still waiting for their EndUpdate.
        /// </summary>
        private int _suspendCount;

        #endregion Private Members

        #region IOptionSpelling Members

        /// <summary>
        /// Raised once per set when no update batch is open, or once per batch otherwise.
        /// </summary>
        public event EventHandler OptionChanged;

        public DefaultBoolean CheckFromCursorPos
        {
            get { return _checkFromCursorPos; }
            set
            {
                // The setter does not compare values, so assigning the current value still
                // notifies.
                _checkFromCursorPos = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean CheckSelectedTextFirst
        {
            get { return _checkSelectedTextFirst; }
            set
            {
                _checkSelectedTextFirst = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreEmails
        {
            get { return _ignoreEmails; }
            set
            {
                _ignoreEmails = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreMarkupTags
        {
            get { return _ignoreMarkupTags; }
            set
            {
                _ignoreMarkupTags = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreMixedCaseWords
        {
            get { return _ignoreMixedCaseWords; }
            set
            {
                _ignoreMixedCaseWords = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreRepeatedWords
        {
            get { return _ignoreRepeatedWords; }
            set
            {
                _ignoreRepeatedWords = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreUpperCaseWords
        {
            get { return _ignoreUpperCaseWords; }
            set
            {
                _ignoreUpperCaseWords = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreUrls
        {
            get { return _ignoreUrls; }
            set
            {
                _ignoreUrls = value;
                OnOptionsChanged();
            }
        }

        public DefaultBoolean IgnoreWordsWithNumbers
        {
            get { return _ignoreWordsWithNumbers; }
            set
            {
                _ignoreWordsWithNumbers = value;
                OnOptionsChanged();
            }
        }

        /// <summary>
        /// Opens or nests an update batch; nested calls just deepen the counter.
        /// </summary>
        public void BeginUpdate()
        {
            _suspendCount++;
        }

        public void EndUpdate()
        {
            // For Begin, Begin, two sets, End, End: the first End leaves the count at 1 and raises
            // nothing, the second reaches 0 and raises one event.
            _suspendCount--;
            if (_suspendCount == 0)
            {
                if (_isChanged)
                    RaiseOptionChanged();
                // Reset here so the next batch starts clean even when no event was raised.
                _isChanged = false;
            }
        }

        #endregion IOptionSpelling Members

        #region Private Voids

        private void RaiseOptionChanged()
        {
            // With no subscribers nothing is invoked.
            OptionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnOptionsChanged()
        {
            // During a batch the change is only recorded, to be reported by the outermost
            // EndUpdate.
            if (_suspendCount > 0)
            {
                _isChanged = true;
                return;
            }
            RaiseOptionChanged();
        }

        #endregion Private Voids
    }
}
