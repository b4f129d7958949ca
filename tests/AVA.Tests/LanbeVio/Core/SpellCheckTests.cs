/*
 * Builds the spell checker from a small Hunspell dictionary written into a temporary folder and a
 * shared user dictionary file, then checks that words the user adds are kept from one start to the
 * next. Each Start opens a fresh checker on the same files, so a second Start acts as the next
 * program start. Two checkers opened on one user file show that saving over a file changed in the
 * meantime fails and keeps the other checker's words.
 */
using System;
using System.Globalization;
using System.IO;
using DevExpress.XtraSpellChecker;
using LanbeVio.FileOperations.Access;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// The spell check as the program sets it up at its start: the Hunspell dictionary of the
    /// program folder and the user's dictionary, which is shared between the users of one office.
    /// </summary>
    public class SpellCheckTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "spell-" + Guid.NewGuid().ToString("N"));
        private string UserDictionary => Path.Combine(_dir, "user.dic");

        public SpellCheckTests()
        {
            Directory.CreateDirectory(_dir);
            // The first .dic line is the word count, and flag S on "Beton" makes "Betons" known
            // through the affix rule written below.
            File.WriteAllLines(Path.Combine(_dir, "de_DE.dic"), new[] { "2", "Beton/S", "liefern" });
            File.WriteAllLines(Path.Combine(_dir, "de_DE.aff"), new[] { "SET UTF-8", "SFX S Y 1", "SFX S 0 s ." });
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private SpellChecker Start()
        {
            var checker = new SpellChecker();
            checker.Dictionaries.Add(new SpellCheckerOpenOfficeDictionary
            {
                DictionaryPath = Path.Combine(_dir, "de_DE.dic"),
                GrammarPath = Path.Combine(_dir, "de_DE.aff")
            });
            checker.Dictionaries.Add(new SharedSpellCheckerDictionary(UserDictionary));
            return checker;
        }

        /// <summary>
        /// Success means the checker found no unknown word in the whole text, so every word of a
        /// text with several words must be known.
        /// </summary>
        private static bool Known(SpellChecker checker, string word) =>
            checker.CheckText(null, word, 0, CultureInfo.CurrentCulture).Result == CheckSpellingResultType.Success;

        [Fact]
        public void WordAddedToTheUserDictionaryIsKnownAtTheNextStart()
        {
            var checker = Start();
            Assert.True(Known(checker, "Betons liefern"));
            Assert.False(Known(checker, "Ortbeton"));

            checker.AddToDictionary("Ortbeton", CultureInfo.CurrentCulture);

            Assert.True(Known(Start(), "Ortbeton"));
        }

        [Fact]
        public void WordsAnotherUserAddedMeanwhileAreNotOverwritten()
        {
            var mine = Start();
            Assert.False(Known(mine, "Ortbeton"));
            Start().AddToDictionary("Ortbeton", CultureInfo.CurrentCulture);

            // The older checker's save must throw instead of writing its out-of-date list, and the
            // file keeps the other checker's word.
            Assert.Throws<IOException>(() => mine.AddToDictionary("Sichtbeton", CultureInfo.CurrentCulture));
            Assert.Contains("Ortbeton", File.ReadAllText(UserDictionary));
        }
    }
}
