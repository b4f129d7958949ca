// Stands in for DevExpress (DevExpress.XtraSpellChecker and its Parser/Native namespaces): a spell
// checker that loads the dictionaries handed to it (Hunspell .dic/.aff files with their suffix and
// prefix rules, and a plain word list for the user's own words) and checks words against them.
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker.Parser
{
	/// <summary>A place in a checked text.</summary>
	public class Position
	{
		readonly int _pos;
		public Position(int pos) { _pos = pos; }
		public static readonly Position Undefined = new Position(-1);
		public int ToInt() => _pos;
		public static Position operator ++(Position p) => new Position(p._pos + 1);
		public static Position operator --(Position p) => new Position(p._pos - 1);
		public override bool Equals(object obj) => obj is Position p && p._pos == _pos;
		public override int GetHashCode() => _pos;
		public override string ToString() => _pos.ToString();
	}
}

namespace DevExpress.XtraSpellChecker.Native
{
	public static class SpellCheckerNativeHelper { }
}

namespace DevExpress.XtraSpellChecker
{
	public enum SpellCheckMode { OnDemand, AsYouType }
	public enum SpellingError { Unknown, NotInDictionary, Duplication, Syntax }
	public enum SpellCheckOperation { Cancel, Change, ChangeAll, Delete, Ignore, IgnoreAll, AddToDictionary, ContinueAfterError, Recheck, SilentChange, SilentIgnore, Undo, Complete }
	public enum CheckSpellingResultType { Success, Correct = Success, Misspelled, Duplicate, Repeating = Duplicate }

	public interface ICheckSpellingResult
	{
		bool HasError { get; }
		int Index { get; }
		int Length { get; }
		CheckSpellingResultType Result { get; }
		string Text { get; }
		string Value { get; }
	}

	public interface ISpellingErrorInfo
	{
		SpellingError Error { get; }
		Position WordStartPosition { get; }
		Position WordEndPosition { get; }
		string Word { get; }
	}

	public interface IIgnoreList
	{
		void Add(Position start, Position end, string word);
		void Add(string word);
	}

	public interface ISpellCheckTextController
	{
		string GetWord(Position start, Position end);
	}

	public interface IOptionsSpellings
	{
		event EventHandler OptionChanged;
		DefaultBoolean CheckFromCursorPos { get; set; }
		DefaultBoolean CheckSelectedTextFirst { get; set; }
		DefaultBoolean IgnoreEmails { get; set; }
		DefaultBoolean IgnoreMarkupTags { get; set; }
		DefaultBoolean IgnoreMixedCaseWords { get; set; }
		DefaultBoolean IgnoreRepeatedWords { get; set; }
		DefaultBoolean IgnoreUpperCaseWords { get; set; }
		DefaultBoolean IgnoreUrls { get; set; }
		DefaultBoolean IgnoreWordsWithNumbers { get; set; }
		void BeginUpdate();
		void EndUpdate();
	}

	public class WordAddedEventArgs : EventArgs { public WordAddedEventArgs(string word) { Word = word; } public string Word { get; } }
	public delegate void WordAddedEventHandler(object sender, WordAddedEventArgs e);

	public class AfterCheckWordEventArgs : EventArgs
	{
		public AfterCheckWordEventArgs(object editControl, string originalWord, string word, SpellCheckOperation result, Position startPosition)
		{ EditControl = editControl; OriginalWord = originalWord; Word = word; Operation = result; StartPosition = startPosition; }
		public object EditControl { get; }
		public string OriginalWord { get; }
		public string Word { get; }
		public SpellCheckOperation Operation { get; }
		public Position StartPosition { get; }
	}
	public delegate void AfterCheckWordEventHandler(object sender, AfterCheckWordEventArgs e);

	/// <summary>What an editor needs from a spell checker.</summary>
	public interface ISpellChecker
	{
		event EventHandler CultureChanged;
		event EventHandler CustomDictionaryChanged;
		event EventHandler SpellCheckModeChanged;
		event WordAddedEventHandler WordAdded;
		event AfterCheckWordEventHandler AfterCheckWord;
		CultureInfo Culture { get; set; }
		bool IsChecking { get; }
		SpellCheckMode SpellCheckMode { get; set; }
		bool CanAddToDictionary();
		bool CanAddToDictionary(CultureInfo culture);
		void AddToDictionary(string word);
		void AddToDictionary(string word, CultureInfo culture);
		void Check(object control);
		ISpellingErrorInfo Check(object control, ISpellCheckTextController controller, Position from, Position to);
		ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture);
		IOptionsSpellings GetOptions(object control);
		string[] GetSuggestions(string word, CultureInfo culture);
		void Ignore(object control, string word, Position start, Position end);
		void IgnoreAll(object control, string word);
		void RegisterIgnoreList(object control, IIgnoreList ignoreList);
		void UnregisterIgnoreList(object control);
	}

	/// <summary>A dictionary of words; loaded on first use.</summary>
	public abstract class DictionaryBase
	{
		protected readonly HashSet<string> Words = new HashSet<string>(StringComparer.Ordinal);
		public string DictionaryPath { get; set; }
		public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
		public bool Loaded { get; protected set; }
		public bool Enabled { get; set; } = true;
		public int WordCount => Words.Count;
		public event EventHandler DictionaryLoaded;

		public void Load()
		{
			lock (Words)
			{
				Words.Clear();
				LoadCore();
				Loaded = true;
			}
			DictionaryLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected abstract void LoadCore();

		public virtual bool Contains(string word)
		{
			if (!Loaded) Load();
			lock (Words) return Words.Contains(word) || Words.Contains(word.ToLower(Culture));
		}

		internal IEnumerable<string> AllWords() { if (!Loaded) Load(); lock (Words) return Words.ToList(); }
	}

	/// <summary>A Hunspell dictionary: .dic with the stems and flags, .aff with the affix rules.</summary>
	public class SpellCheckerOpenOfficeDictionary : DictionaryBase
	{
		readonly Dictionary<string, string> _flags = new Dictionary<string, string>(StringComparer.Ordinal);
		readonly List<(bool suffix, char flag, string strip, string add, Regex condition)> _rules = new List<(bool, char, string, string, Regex)>();
		public string GrammarPath { get; set; }

		protected override void LoadCore()
		{
			_flags.Clear(); _rules.Clear();
			Encoding enc = Encoding.GetEncoding(28591);
			if (File.Exists(GrammarPath))
			{
				string[] aff = File.ReadAllLines(GrammarPath, enc);
				string set = aff.Select(l => l.Split(' ', '\t')).FirstOrDefault(p => p.Length > 1 && p[0] == "SET")?[1];
				if (set != null) { try { enc = Encoding.GetEncoding(set); aff = File.ReadAllLines(GrammarPath, enc); } catch (ArgumentException) { } }
				foreach (string line in aff)
				{
					string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (p.Length < 5 || (p[0] != "SFX" && p[0] != "PFX") || p[1].Length != 1) continue;
					bool sfx = p[0] == "SFX";
					string strip = p[2] == "0" ? "" : p[2];
					string add = p[3] == "0" ? "" : p[3].Split('/')[0];
					string cond = p[4] == "." ? "" : p[4];
					Regex rx;
					try { rx = new Regex(sfx ? cond + "$" : "^" + cond, RegexOptions.CultureInvariant); } catch (ArgumentException) { continue; }
					_rules.Add((sfx, p[1][0], strip, add, rx));
				}
			}
			if (!File.Exists(DictionaryPath)) return;
			foreach (string line in File.ReadLines(DictionaryPath, enc).Skip(1))
			{
				string entry = line.Split('\t')[0].Trim();
				if (entry.Length == 0) continue;
				int slash = entry.IndexOf('/');
				string word = slash >= 0 ? entry.Substring(0, slash) : entry;
				Words.Add(word);
				if (slash >= 0) _flags[word] = entry.Substring(slash + 1);
			}
		}

		/// <summary>A word is known as a stem or as a stem with one of its affixes.</summary>
		public override bool Contains(string word)
		{
			if (base.Contains(word)) return true;
			foreach (string w in new[] { word, word.ToLower(Culture) }.Distinct())
			{
				foreach (var r in _rules)
				{
					string stem;
					if (r.suffix) { if (!w.EndsWith(r.add, StringComparison.Ordinal)) continue; stem = w.Substring(0, w.Length - r.add.Length) + r.strip; }
					else { if (!w.StartsWith(r.add, StringComparison.Ordinal)) continue; stem = r.strip + w.Substring(r.add.Length); }
					if (stem.Length == 0 || !r.condition.IsMatch(stem)) continue;
					if (_flags.TryGetValue(stem, out string f) && f.IndexOf(r.flag) >= 0) return true;
				}
			}
			return false;
		}
	}

	public class SpellCheckerISpellDictionary : SpellCheckerOpenOfficeDictionary { }

	/// <summary>The user's own words, one a line in a text file.</summary>
	public class SpellCheckerCustomDictionary : DictionaryBase
	{
		protected override void LoadCore()
		{
			if (File.Exists(DictionaryPath))
				foreach (string w in File.ReadAllLines(DictionaryPath, Encoding.UTF8)) if (w.Trim().Length > 0) Words.Add(w.Trim());
		}

		public void AddWord(string word) { if (!Loaded) Load(); lock (Words) Words.Add(word); Save(); }
		public void RemoveWord(string word) { lock (Words) Words.Remove(word); Save(); }
		public virtual void Save() { if (!string.IsNullOrEmpty(DictionaryPath)) SaveAs(DictionaryPath); }
		public virtual void SaveAs(string fileName)
		{
			DictionaryPath = fileName;
			lock (Words) File.WriteAllLines(fileName, Words.OrderBy(w => w, StringComparer.Ordinal), Encoding.UTF8);
		}
	}

	public class DictionaryCollection : List<DictionaryBase> { }

	public class OptionsSpelling : IOptionsSpellings
	{
		/// <summary>
		/// The OptionChanged event drops every handler, so it never fires, and BeginUpdate and
		/// EndUpdate do nothing here. DevExpress raises OptionChanged when an option changes.
		/// </summary>
		public event EventHandler OptionChanged { add { } remove { } }
		public DefaultBoolean CheckFromCursorPos { get; set; }
		public DefaultBoolean CheckSelectedTextFirst { get; set; }
		public DefaultBoolean IgnoreEmails { get; set; }
		public DefaultBoolean IgnoreMarkupTags { get; set; }
		public DefaultBoolean IgnoreMixedCaseWords { get; set; }
		public DefaultBoolean IgnoreRepeatedWords { get; set; }
		public DefaultBoolean IgnoreUpperCaseWords { get; set; }
		public DefaultBoolean IgnoreUrls { get; set; }
		public DefaultBoolean IgnoreWordsWithNumbers { get; set; }
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}

	public class CheckSpellingResult : ICheckSpellingResult
	{
		internal CheckSpellingResult(string text, int index, int length, CheckSpellingResultType result) { Text = text; Index = index; Length = length; Result = result; }
		public bool HasError => Result != CheckSpellingResultType.Success;
		public int Index { get; }
		public int Length { get; }
		public CheckSpellingResultType Result { get; }
		public string Text { get; }
		public string Value => Index >= 0 && Index + Length <= Text.Length ? Text.Substring(Index, Length) : "";
	}

	/// <summary>Checks words against its dictionaries; words found in none are misspelled.</summary>
	public class SpellChecker : Component, ISpellChecker
	{
		static readonly Regex WordPattern = new Regex(@"\b[\p{L}][\p{L}\p{Mn}'-]*\b", RegexOptions.CultureInvariant);
		readonly HashSet<string> _ignored = new HashSet<string>();
		readonly Dictionary<object, IIgnoreList> _ignoreLists = new Dictionary<object, IIgnoreList>();
		SpellCheckMode _mode;

		public event EventHandler CultureChanged;
		public event EventHandler CustomDictionaryChanged;
		public event EventHandler SpellCheckModeChanged;
		public event WordAddedEventHandler WordAdded;
		public event AfterCheckWordEventHandler AfterCheckWord;

		public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
		public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
		public bool IsChecking { get; private set; }
		public SpellCheckMode SpellCheckMode { get => _mode; set { _mode = value; SpellCheckModeChanged?.Invoke(this, EventArgs.Empty); } }
		public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();
		public object ParentContainer { get; set; }
		public bool UseSharedDictionaries { get; set; }

		/// <summary>A word is right when a dictionary knows it, or it holds no letters, or it was ignored.</summary>
		public bool IsCorrect(string word)
		{
			if (string.IsNullOrWhiteSpace(word) || !word.Any(char.IsLetter) || _ignored.Contains(word)) return true;
			var active = Dictionaries.Where(d => d.Enabled).ToList();
			return active.Count == 0 || active.Any(d => d.Contains(word));
		}

		SpellCheckerCustomDictionary CustomDictionary => Dictionaries.OfType<SpellCheckerCustomDictionary>().FirstOrDefault();
		public bool CanAddToDictionary() => CustomDictionary != null;
		/// <summary>
		/// The culture argument is ignored here. The first custom dictionary in Dictionaries takes
		/// any word, whatever its culture.
		/// </summary>
		public bool CanAddToDictionary(CultureInfo culture) => CanAddToDictionary();
		public void AddToDictionary(string word) { CustomDictionary?.AddWord(word); WordAdded?.Invoke(this, new WordAddedEventArgs(word)); CustomDictionaryChanged?.Invoke(this, EventArgs.Empty); }
		public void AddToDictionary(string word, CultureInfo culture) => AddToDictionary(word);

		/// <summary>
		/// Checks the text of an editor word by word: for each unknown word a dialog offers the known
		/// words of about the same spelling; the word can be changed, ignored (once or always) or
		/// added to the user's dictionary.
		/// </summary>
		public void Check(object control)
		{
			// DevExpress opens its own spelling form here. This stub asks in a small dialog built
			// by AskWord and always ends with a German message box. Only a TextBoxBase is selected
			// and changed; other controls are only read, so a Change there leaves the text as it
			// was.
			var box = control as TextBoxBase;
			(control as DevExpress.XtraRichEdit.RichEditControl)?.PushPending();
			string Text() => box?.Text ?? (control as Control)?.Text ?? control as string ?? "";
			var skipped = new HashSet<int>();
			IsChecking = true;
			try
			{
				for (int from = 0; ;)
				{
					Match m = WordPattern.Matches(Text()).Cast<Match>().FirstOrDefault(x => x.Index >= from && !skipped.Contains(x.Index) && !IsCorrect(x.Value));
					if (m == null) break;
					box?.Select(m.Index, m.Length);
					box?.ScrollToCaret();
					var op = AskWord(m.Value, GetSuggestions(m.Value, Culture), out string replacement);
					AfterCheckWord?.Invoke(this, new AfterCheckWordEventArgs(control, m.Value, replacement ?? m.Value, op, new Position(m.Index)));
					switch (op)
					{
						case SpellCheckOperation.Cancel: return;
						case SpellCheckOperation.Change:
							if (box != null) { box.Select(m.Index, m.Length); box.SelectedText = replacement; }
							from = m.Index + (replacement ?? "").Length;
							break;
						case SpellCheckOperation.IgnoreAll: IgnoreAll(control, m.Value); from = m.Index; break;
						case SpellCheckOperation.AddToDictionary: AddToDictionary(m.Value); _ignored.Add(m.Value); from = m.Index; break;
						default: skipped.Add(m.Index); from = m.Index; break;
					}
				}
			}
			finally { IsChecking = false; }
			MessageBox.Show("Die Rechtschreibprüfung ist abgeschlossen.", "Rechtschreibprüfung");
		}

		static SpellCheckOperation AskWord(string word, string[] suggestions, out string replacement)
		{
			using var form = new Form { Text = "Rechtschreibprüfung", Width = 420, Height = 300, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false };
			var label = new Label { Text = "Nicht im Wörterbuch: " + word, Left = 10, Top = 10, Width = 390 };
			var edit = new TextBox { Text = suggestions.FirstOrDefault() ?? word, Left = 10, Top = 35, Width = 250 };
			var list = new ListBox { Left = 10, Top = 65, Width = 250, Height = 180 };
			list.Items.AddRange(suggestions);
			list.SelectedIndexChanged += (s, e) => { if (list.SelectedItem != null) edit.Text = (string)list.SelectedItem; };
			var result = SpellCheckOperation.Cancel;
			int top = 35;
			Button Add(string text, SpellCheckOperation op)
			{
				var b = new Button { Text = text, Left = 275, Top = top, Width = 125 };
				top += 35;
				b.Click += (s, e) => { result = op; form.Close(); };
				form.Controls.Add(b);
				return b;
			}
			form.AcceptButton = Add("Ändern", SpellCheckOperation.Change);
			Add("Ignorieren", SpellCheckOperation.Ignore);
			Add("Alle ignorieren", SpellCheckOperation.IgnoreAll);
			Add("Hinzufügen", SpellCheckOperation.AddToDictionary);
			form.CancelButton = Add("Abbrechen", SpellCheckOperation.Cancel);
			form.Controls.AddRange(new Control[] { label, edit, list });
			form.ShowDialog();
			replacement = edit.Text;
			return result;
		}

		public ISpellingErrorInfo Check(object control, ISpellCheckTextController controller, Position from, Position to)
		{
			string word = controller.GetWord(from, to);
			return IsCorrect(word) ? null : new ErrorInfo(word, from, to);
		}

		/// <summary>The first unknown word of the text from index on.</summary>
		public ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture)
		{
			foreach (Match m in WordPattern.Matches(text ?? "", Math.Max(0, Math.Min(index, (text ?? "").Length))))
				if (!IsCorrect(m.Value)) return new CheckSpellingResult(text, m.Index, m.Length, CheckSpellingResultType.Misspelled);
			return new CheckSpellingResult(text ?? "", index, 0, CheckSpellingResultType.Success);
		}

		public ICheckSpellingResult CheckText(string text) => CheckText(null, text, 0, Culture);
		public IOptionsSpellings GetOptions(object control) => OptionsSpelling;

		/// <summary>Known words of about the same spelling, closest first.</summary>
		public string[] GetSuggestions(string word, CultureInfo culture)
		{
			// The culture is ignored here. Suggestions are words from all dictionaries within an
			// edit distance of 2, compared in lower case, with at most 6 returned.
			if (string.IsNullOrEmpty(word)) return new string[0];
			string lower = word.ToLowerInvariant();
			return Dictionaries.SelectMany(d => d.AllWords()).Where(w => Math.Abs(w.Length - word.Length) <= 2)
				.Select(w => (w, d: Distance(lower, w.ToLowerInvariant()))).Where(x => x.d <= 2).OrderBy(x => x.d).ThenBy(x => x.w)
				.Select(x => x.w).Distinct().Take(6).ToArray();
		}

		public string[] GetSuggestions(string word) => GetSuggestions(word, Culture);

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

		public void Ignore(object control, string word, Position start, Position end) { if (_ignoreLists.TryGetValue(control, out var l)) l.Add(start, end, word); }
		public void IgnoreAll(object control, string word) { _ignored.Add(word); if (control != null && _ignoreLists.TryGetValue(control, out var l)) l.Add(word); }
		public void RegisterIgnoreList(object control, IIgnoreList ignoreList) => _ignoreLists[control] = ignoreList;
		public void UnregisterIgnoreList(object control) => _ignoreLists.Remove(control);
		/// <summary>
		/// These two setters do nothing in this stub. In DevExpress they turn the spelling menu and
		/// the checking on or off for a control.
		/// </summary>
		public void SetShowSpellCheckMenu(Control control, bool show) { }
		public void SetCanCheckText(Control control, bool canCheck) { }

		sealed class ErrorInfo : ISpellingErrorInfo
		{
			public ErrorInfo(string word, Position start, Position end) { Word = word; WordStartPosition = start; WordEndPosition = end; }
			public SpellingError Error => SpellingError.NotInDictionary;
			public Position WordStartPosition { get; }
			public Position WordEndPosition { get; }
			public string Word { get; }
		}
	}
}
