/*
 * Holds one spelling finding for a piece of text: the text, the verdict, and the word's position
 * given as an offset inside that text plus the offset of the text itself.
 */
using DevExpress.XtraSpellChecker;

namespace LanbeVio.UiControls.RichEdit.SpellCheckerImplementation
{
    public class CheckSpellingResult : ICheckSpellingResult
    {
        readonly int _localIndex;
        readonly int _globalIndex;
        readonly int _length;
        private readonly string _text;

        public CheckSpellingResult(string text, CheckSpellingResultType type, int globalIndex, int localIndex,
            int length)
        {
            this._text = text;
            this.Result = type;
            this._globalIndex = globalIndex;
            this._localIndex = localIndex;
            this._length = length;
        }

        /// <summary>
        /// Every verdict other than Correct counts as an error, Duplicate included.
        /// </summary>
        public bool HasError => Result != CheckSpellingResultType.Correct;

        /// <summary>
        /// With globalIndex 100 and localIndex 5, Index is 105.
        /// </summary>
        public int Index => _localIndex + _globalIndex;

        public int Length => _length;

        public CheckSpellingResultType Result { get;}

        public string Text => _text;


        /// <summary>
        /// Empty unless the word lies within Text, so a word running past the end of Text
        /// yields "".
        /// </summary>
        public string Value => _localIndex + _length <= _text.Length ? _text.Substring(_localIndex, _length) : "";


    }
}
