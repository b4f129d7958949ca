// Stands in for Keyoti RapidSpell: a checker that loads the word lists handed to it (one word a
// line; the user dictionary too), finds unknown and doubled words in a text and proposes known
// words of about the same spelling; a dialog that checks the text of its components.
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Keyoti.RapidSpell.Event;

namespace Keyoti.RapidSpell.Event
{
	public class SpellCheckEventArgs : EventArgs { }
	public delegate void SpellCheckEventHandler(object sender, SpellCheckEventArgs e);
}

namespace Keyoti.RapidSpell
{
	/// <summary>A word the checker found wrong, and where.</summary>
	public class BadWord
	{
		public const int REASON_SPELLING = 0, REASON_DUPLICATE = 1;
		readonly int _start;
		public BadWord(string word, int start, int reason) { Word = word; _start = start; Reason = reason; }
		public string Word { get; }
		public int Reason { get; }
		public int GetStartPosition() => _start;
		public int GetEndPosition() => _start + Word.Length;
	}

	/// <summary>The user's own words, kept in dictFile.</summary>
	public class UserDictionary
	{
		internal readonly HashSet<string> Words = new HashSet<string>(StringComparer.Ordinal);
		public string dictFile { get; set; } = "";

		internal void Load()
		{
			Words.Clear();
			if (File.Exists(dictFile))
				foreach (string w in File.ReadAllLines(dictFile, Encoding.UTF8)) if (w.Trim().Length > 0) Words.Add(w.Trim());
		}

		internal void Add(string word)
		{
			Words.Add(word);
			if (!string.IsNullOrEmpty(dictFile)) File.WriteAllLines(dictFile, Words.OrderBy(w => w, StringComparer.Ordinal), Encoding.UTF8);
		}
	}

	/// <summary>Checks texts against its dictionary files.</summary>
	public class RapidSpellChecker
	{
		static readonly Regex WordPattern = new Regex(@"\b[\p{L}][\p{L}\p{Mn}'-]*\b");
		readonly HashSet<string> _words = new HashSet<string>(StringComparer.Ordinal);
		string _dictFilePath = "";
		List<BadWord> _bad = new List<BadWord>();
		int _next;

		public UserDictionary userDictionary { get; } = new UserDictionary();

		/// <summary>The main dictionary: a word list (a Hunspell .dic file serves, its flags are dropped).</summary>
		public string DictFilePath
		{
			get => _dictFilePath;
			set
			{
				_dictFilePath = value ?? "";
				_words.Clear();
				if (File.Exists(_dictFilePath))
					foreach (string line in File.ReadLines(_dictFilePath, Encoding.UTF8))
					{
						string w = line.Split('/', '\t')[0].Trim();
						if (w.Length > 0 && !w.All(char.IsDigit)) _words.Add(w);
					}
			}
		}

		public string UserDictionaryFile { get => userDictionary.dictFile; set { userDictionary.dictFile = value ?? ""; userDictionary.Load(); } }
		public bool IgnoreCapitalizedWords { get; set; }
		public bool CheckDuplicates { get; set; } = true;

		bool Known(string w) => _words.Count == 0 && userDictionary.Words.Count == 0 || _words.Contains(w) || _words.Contains(w.ToLower()) || userDictionary.Words.Contains(w);

		public void AddWord(string word) => userDictionary.Add(word);

		/// <summary>Finds the bad words of the text; NextBadWord hands them out in order.</summary>
		public void Check(string text)
		{
			_bad = new List<BadWord>();
			_next = 0;
			string last = null;
			foreach (Match m in WordPattern.Matches(text ?? ""))
			{
				if (CheckDuplicates && last != null && string.Equals(last, m.Value, StringComparison.OrdinalIgnoreCase))
					_bad.Add(new BadWord(m.Value, m.Index, BadWord.REASON_DUPLICATE));
				else if (!(IgnoreCapitalizedWords && char.IsUpper(m.Value[0])) && !Known(m.Value))
					_bad.Add(new BadWord(m.Value, m.Index, BadWord.REASON_SPELLING));
				last = m.Value;
			}
		}

		public BadWord CurrentBadWord { get; private set; }
		public BadWord NextBadWord() => CurrentBadWord = _next < _bad.Count ? _bad[_next++] : null;

		/// <summary>Known words within two edits of the word, closest first.</summary>
		public ArrayList FindSuggestions(string word)
		{
			string lower = (word ?? "").ToLower();
			return new ArrayList(_words.Concat(userDictionary.Words).Where(w => Math.Abs(w.Length - lower.Length) <= 2)
				.Select(w => (w, d: Distance(lower, w.ToLower()))).Where(x => x.d <= 2).OrderBy(x => x.d).ThenBy(x => x.w).Select(x => x.w).Distinct().Take(10).ToList());
		}

		static int Distance(string a, string b)
		{
			var d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
			for (int j = 0; j <= b.Length; j++) d[0, j] = j;
			for (int i = 1; i <= a.Length; i++)
				for (int j = 1; j <= b.Length; j++)
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
			return d[a.Length, b.Length];
		}
	}

	/// <summary>Checks the text of its components with its checker and lists the bad words with suggestions.</summary>
	public class RapidSpellDialog
	{
		readonly List<object> _components = new List<object>();
		public RapidSpellChecker Checker { get; set; } = new RapidSpellChecker();
		public bool AlwaysShowDialog { get; set; }
		public event SpellCheckEventHandler SpellCheckStarted;
		public event SpellCheckEventHandler SpellCheckFinished;

		public void AddTextComponent(object component) => _components.Add(component);

		public void Check()
		{
			SpellCheckStarted?.Invoke(this, new SpellCheckEventArgs());
			var lines = new List<string>();
			foreach (object c in _components)
			{
				Checker.Check(c is Control control ? control.Text : Convert.ToString(c));
				for (BadWord bw = Checker.NextBadWord(); bw != null; bw = Checker.NextBadWord())
					lines.Add(bw.Word + (bw.Reason == BadWord.REASON_DUPLICATE ? " (doppelt)" : " → " + string.Join(", ", Checker.FindSuggestions(bw.Word).Cast<string>().Take(5))));
			}
			if (lines.Count > 0 || AlwaysShowDialog)
				MessageBox.Show(lines.Count == 0 ? "Keine Fehler gefunden." : string.Join(Environment.NewLine, lines), "Rechtschreibprüfung");
			SpellCheckFinished?.Invoke(this, new SpellCheckEventArgs());
		}
	}
}
