/*
 * Holds a two-part comment, a part before and a part after, each as a LargeString. Callers set,
 * read, test for emptiness or compare either part or both together, chosen by Mode. Reads go
 * through LargeString's implicit string conversion, so a null part reads as an empty string.
 */
using System;

namespace LanbeVio.DataTypes.Pos.Text
{
    [Serializable]
    public class Kommentar
    {
        public enum Mode
        {
            Pre = 1,
            Post = 0,
            Full = 2
        }

        private LargeString _valuePre;
        private LargeString _valuePost;

        public Kommentar()
        {
            _valuePre = new LargeString("");
            _valuePost = new LargeString("");
        }

        public Kommentar(Kommentar k)
        {
            // k's parts convert implicitly to string and back, so each copy gets its own
            // LargeString, and a null part in k becomes an empty string.
            _valuePre = new LargeString(k._valuePre);
            _valuePost = new LargeString(k._valuePost);
        }

        public void SetKommentar(LargeString content, Mode m)
        {
            switch (m)
            {
                case Mode.Pre: _valuePre = content; break;
                case Mode.Post:
                // Full writes the post part only; the pre part keeps its old value.
                case Mode.Full: _valuePost = content; break;
            }
        }

        /// <summary>
        /// Full returns the pre part directly followed by the post part, with no separator; an
        /// unknown mode yields an empty string.
        /// </summary>
        public string GetKommentar(Mode m) => m switch
        {
            Mode.Pre => _valuePre,
            Mode.Post => _valuePost,
            Mode.Full => _valuePre + _valuePost,
            _ => string.Empty
        };

        public bool IsEmpty(Mode m) => m switch
        {
            Mode.Pre => string.IsNullOrEmpty(_valuePre),
            Mode.Post => string.IsNullOrEmpty(_valuePost),
            Mode.Full => IsEmpty(),
            _ => IsEmpty()
        };

        public bool IsEmpty()
        {
            return (string.IsNullOrEmpty(_valuePre) && string.IsNullOrEmpty(_valuePost));
        }

        /// <summary>
        /// Compares the raw stored values through the static LargeString.IsEqual with
        /// current-culture comparison; a part that is null on one side and empty on the other
        /// counts as different.
        /// </summary>
        public bool IsEqual(Kommentar kommentar, Mode m) => m switch
        {
            Mode.Pre => LargeString.IsEqual(_valuePre, kommentar._valuePre, StringComparison.CurrentCulture),
            Mode.Post => LargeString.IsEqual(_valuePost, kommentar._valuePost, StringComparison.CurrentCulture),
            Mode.Full => LargeString.IsEqual(_valuePre, kommentar._valuePre, StringComparison.CurrentCulture) &&
                        LargeString.IsEqual(_valuePost, kommentar._valuePost, StringComparison.CurrentCulture),
            _ => LargeString.IsEqual(_valuePre, kommentar._valuePre, StringComparison.CurrentCulture) &&
                LargeString.IsEqual(_valuePost, kommentar._valuePost, StringComparison.CurrentCulture)
        };
    }
}
