/*
 * Models quantity calculations: a list of items, each pairing an AkzNr with a quantity and a
 * calculation made of formula results, subtotals and comments. BerechneteMengeCollection sums the
 * quantities overall and per AkzNr, adds up the formula results taken from elements, and collects
 * the variables defined and used. It can also replace a variable with 0 in free formula text while
 * leaving quoted comments untouched. Copy constructors deep-copy the item kinds they know, and
 * each DoMb override hands its object to the matching IActionMb method.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.ExpressionHandler;
using LanbeVio.Logics.Parser;


namespace LanbeVio.DataTypes.Mb
{
    /// <summary>
    /// One entry of a BerechneteMengeCollection. The copy constructor gives the new entry its own
    /// Bm and Mb, and it turns a null AkzNr into an empty one.
    /// </summary>
    [Serializable]
    public class BmItem
    {
        public string AkzNr;
        public BMengeA2063 Bm;
        public MbA2063 Mb;

        public BmItem()
        {
            AkzNr = "";
            Bm = new BMengeA2063();
            Mb = new MbA2063();
        }
        public BmItem(BmItem bmi)
        {
            AkzNr = bmi.AkzNr ?? "";
            Bm = new BMengeA2063(bmi.Bm);
            Mb = new MbA2063(bmi.Mb);
        }
        /// <summary>
        /// An entry is empty only when all three parts are: no AkzNr, a zero quantity and a
        /// calculation without lines.
        /// </summary>
        public bool IsEmpty()
        {
            return String.IsNullOrEmpty(AkzNr) && Bm.Value == 0 && Mb.IsEmpty();
        }
    }
    [Serializable]
    public class BerechneteMengeCollection
    {
        public PositionsIndexClass PosRef;
        public List<BmItem> Items;
        /// <summary>
        /// Sums Bm.Value per AkzNr, where the first item of a key adds it and later items add to
        /// it. For example, items (A, 2), (A, 3) and (empty, 1) give A = 5 and empty = 1. Items
        /// added through SetGesamt keep the empty AkzNr set by the BmItem constructor, so they fall
        /// under the empty key.
        /// </summary>
        public Dictionary<string, decimal> GetAkzSums()
        {
            Dictionary<string, decimal> akzsums = new();
            foreach (var item in Items)
            {
                if (!akzsums.TryAdd(item.AkzNr, item.Bm.Value))
                {
                    akzsums[item.AkzNr] += item.Bm.Value;
                }
            }
            return akzsums;
        }


        public int Count => Items.Count;


        /// <summary>
        /// Total of all item quantities; items whose Bm is null are skipped.
        /// </summary>
        public decimal BmGesamt
        {
            get
            {
                decimal bm = 0;
                foreach (var item in Items)
                {
                    if (item.Bm != null)
                    {
                        bm += item.Bm.Value;
                    }
                }
                return bm;
            }
        }
        /// <summary>
        /// Adds up the results of the formula lines flagged FromElement in each item's calculation,
        /// not the item quantities. The Bm null check only decides which items are looked at.
        /// </summary>
        public decimal BmElement
        {
            get
            {
                decimal bm = 0;
                foreach (var item in Items)
                {
                    if (item.Bm != null)
                    {
                        foreach (decimal bmi in item.Mb.Berechnung.OfType<MbA2063FormelErgebnis>().Where(x => x.FromElement).Select(x => x.Result.Value))
                        {
                            bm += bmi;
                        }
                    }
                }
                return bm;
            }
        }

        /// <summary>
        /// Deep copy: each item is rebuilt through the BmItem copy constructor, and the result
        /// replaces the list that this() created.
        /// </summary>
        public BerechneteMengeCollection(BerechneteMengeCollection mb) : this()
        {
            PosRef = mb.PosRef;
            Items = new List<BmItem>();
            foreach (BmItem bmi in mb.Items)
            {
                Items.Add(new BmItem(bmi));
            }
        }

        public BerechneteMengeCollection()
        {
            Items = new List<BmItem>();

        }
        /// <summary>
        /// Assigns a fresh list instead of clearing the old one, so code still holding the previous
        /// Items list keeps its entries.
        /// </summary>
        public void Clear()
        {
            Items = new List<BmItem>();
        }
        /// <summary>
        /// Stores the given objects themselves, not copies, so later changes to bmin or mbin show
        /// up in this collection.
        /// </summary>
        public void SetGesamt(BMengeA2063 bmin, MbA2063 mbin)
        {
            Items.Add(new BmItem { Bm = bmin, Mb = mbin });
        }
        public void SetAkz(string akzNummer, BMengeA2063 bmin, MbA2063 mbin)
        {
            Items.Add(new BmItem { AkzNr = akzNummer, Bm = bmin, Mb = mbin });
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }


        public void Merge(BerechneteMengeCollection mb)
        {
            foreach (BmItem bmi in mb.Items)
            {
                Items.Add(new BmItem(bmi));
            }
        }
        /// <summary>
        /// Merges the VariableDictionary of every item, and the earliest item wins when a name
        /// repeats. For example, X = 2 in the first item and X = 5 in the second gives X = 2.
        /// </summary>
        public Dictionary<string, decimal> GetVariablesDefined()
        {
            Dictionary<string, decimal> vars = new();
            foreach (BmItem bmi in Items)
            {
                foreach (KeyValuePair<string, decimal> keyValuePair in bmi.Mb.VariableDictionary)
                {
                    if (!vars.ContainsKey(keyValuePair.Key))
                    {
                        vars.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
            return vars;
        }

        /// <summary>
        /// Names in free formula text that GetVariablesUsed does not report as variables; the
        /// comparison is case-sensitive.
        /// </summary>
        public static IReadOnlyList<string> FreieFormelKeywords { get; } =
            new List<string>()
            {
                "Z",
                "PI",
                "AG",
                "NG",
                "AR",
                "NR",
                "W",
                "SIN",
                "COS",
                "TAN",
                "COT",
                "ARCSIN",
                "ARCCOS",
                "ARCTAN",
                "ARCCOT",
                "EXP",
                "LG",
                "LN",
                "ABS"
            }.AsReadOnly();
        /// <summary>
        /// Scans only the free formulas (FormelFrei) of formula lines and ignores quoted comments.
        /// Each name is returned once, in the order it first appears.
        /// </summary>
        public List<string> GetVariablesUsed()
        {
            List<string> foundVariables = new();

            foreach(BmItem mbi in Items)
            {
                foreach (MbA2063Item bertrag in mbi.Mb.Berechnung)
                {
                    if (bertrag is MbA2063FormelErgebnis mba2063)
                    {
                        if (mba2063.Formula is FormelFrei ff)
                        {
                            ProcessRechenansatz(foundVariables, ff.Rechenansatz);
                        }
                    }
                }
            }

            return foundVariables;
        }

        /// <summary>
        /// Returns whether any free formula contained the name. The call stands before ||, so the
        /// replacement still runs on every formula after an earlier one has matched.
        /// </summary>
        public bool ReplaceVariableWithZero(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            bool anythingChanged = false;

            foreach (var item in Items)
            {
                foreach (var bertrag in item.Mb.Berechnung)
                {
                    if (bertrag is MbA2063FormelErgebnis mb)
                    {
                        if (mb.Formula is FormelFrei ff)
                        {
                            anythingChanged =
                                ReplaceVariableInRechenansatz(ref ff.Rechenansatz, name) || anythingChanged;
                        }
                    }
                }
            }

            return anythingChanged;
        }

        /// <summary>
        /// A word counts as a variable when, after trimming, it is not empty, does not start with a
        /// digit, and is neither a keyword, a reserved constant nor already listed. So 2X is
        /// skipped while X2 is kept.
        /// </summary>
        private static void ProcessRechenansatz(List<string> variables, string rechenansatz)
        {
            foreach (var foundString in GetWordsWithoutComment(rechenansatz))
            {
                var trimmed = foundString.Trim();
                if (!string.IsNullOrEmpty(trimmed) && !char.IsDigit(trimmed[0]) &&
                    !FreieFormelKeywords.Contains(trimmed) &&
                    !A2063ReservedVariables.IsConstant(trimmed) && !variables.Contains(trimmed))
                {
                    variables.Add(trimmed);
                }
            }
        }

        /// <summary>
        /// Rebuilds the text character by character. Quote marks and the text between them are
        /// copied verbatim, and separators are copied and mark the start of a new word. At the
        /// first character of each word the whole word from GetWordsWithoutComment is written once,
        /// or 0 if it equals the name. The word's remaining characters are dropped, because
        /// nextToProcess stays false until the next separator.
        /// </summary>
        private static bool ReplaceVariableInRechenansatz(ref string rechenansatz, string variableToReplace)
        {
            // Both passes toggle on the same quote character and split on the same separators, so
            // index i points at the word currently being walked.
            var words = GetWordsWithoutComment(rechenansatz);

            int i = 0;

            bool anyMatches = false;

            StringBuilder newString = new StringBuilder();

            bool nextToProcess = true;
            bool isInComment = false;
            foreach (char c in rechenansatz)
            {
                if (c == '\'')
                {
                    isInComment = !isInComment;
                    newString.Append(c);
                }
                else if (isInComment)
                {
                    newString.Append(c);
                }
                else if (Handler.Separators.Contains(c))
                {
                    newString.Append(c);
                    nextToProcess = true;
                }
                else if (nextToProcess) // First character after any separator char
                {
                    if (words[i] == variableToReplace)
                    {
                        newString.Append('0');
                        anyMatches = true;
                    }
                    else
                    {
                        newString.Append(words[i]);
                    }

                    nextToProcess = false;

                    i++;
                }
            }

            rechenansatz = newString.ToString();

            return anyMatches;
        }

        /// <summary>
        /// Drops every quote mark and the text between pairs of them, then splits the rest on
        /// Handler.Separators and leaves out empty pieces. An unmatched quote hides everything
        /// after it.
        /// </summary>
        private static string[] GetWordsWithoutComment(string rechenansatz)
        {
            StringBuilder stripped = new StringBuilder();

            bool isInComment = false;
            foreach (char c in rechenansatz)
            {
                if (c == '\'')
                {
                    isInComment = !isInComment;
                    continue;
                }

                if (!isInComment)
                {
                    stripped.Append(c);
                }
            }

            return stripped.ToString()
                .Split(Handler.Separators.ToArray(), StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// A quantity held in a reference type, so holders that share one instance see each other's
    /// changes; the copy constructor makes an independent one.
    /// </summary>
    [Serializable]
    public class BMengeA2063
    {
        public decimal Value;

        public BMengeA2063()
        {
            Value = 0;
        }

        public BMengeA2063(BMengeA2063 bm)
        {
            Value = bm.Value;
        }
    }

    [Serializable]
    public class MbA2063
    {
        public Dictionary<string, decimal> VariableDictionary;
        public KorrekturKennzeichen KorrKz;

        public readonly List<MbA2063Item> Berechnung;

        public MbA2063()
        {
            Berechnung = new List<MbA2063Item>();
            VariableDictionary = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// Builds a calculation with one result line, whose free formula is the value itself
        /// written as text.
        /// </summary>
        public MbA2063(decimal value) : this()
        {
            var a = new MbA2063FormelErgebnis(MbItemType.Ergebnis)
            {
                Result = { Value = value },
                Formula = new FormelFrei(value.DecimalToString(Config.Output.NumberFormatParams
                    .DefaultMengenParams(), 3))
            };
            Berechnung.Add(a);
        }

        /// <summary>
        /// Copies only subtotal, comment and formula result lines, each through its own copy
        /// constructor; lines of other item types are not carried over.
        /// </summary>
        public MbA2063(MbA2063 mb)
        {
            Berechnung = new List<MbA2063Item>();
            foreach (var item in mb.Berechnung)
            {
                if (item is MbA2063TeilErgebnis teilergebnis)
                {
                    Berechnung.Add(new MbA2063TeilErgebnis(teilergebnis));
                }
                if (item is MbA2063Kommentar comment)
                {
                    Berechnung.Add(new MbA2063Kommentar(comment));
                }
                if (item is MbA2063FormelErgebnis formel)
                {
                    Berechnung.Add(new MbA2063FormelErgebnis(formel));
                }
            }
            VariableDictionary = new Dictionary<string, decimal>(mb.VariableDictionary);
        }

        /// <summary>
        /// Computed anew on each read as the sum of subtotal and formula results, including those
        /// typed Hilfsergebnis; comments add nothing. For example, a formula result of 4 and a
        /// subtotal of 6 give 10.
        /// </summary>
        public BMengeA2063 Result
        {
            get
            {
                var result = new BMengeA2063();
                foreach (var item in Berechnung)
                {
                    if (item is MbA2063TeilErgebnis teilergebnis)
                    {
                        result.Value += teilergebnis.Result.Value;
                    }
                    if (item is MbA2063FormelErgebnis formel)
                    {
                        result.Value += formel.Result.Value;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Double dispatch: the override chosen by the runtime type picks the IActionMb method,
        /// here DoMengenberechnung.
        /// </summary>
        public virtual void DoMb(IActionMb mb)
        {
            mb.DoMengenberechnung(this);
        }

        public bool IsEmpty()
        {
            return Berechnung.Count < 1;
        }

        public void Clear()
        {
            Berechnung.Clear();
            VariableDictionary.Clear();
            Result.Value = 0;
        }

        public enum KorrekturKennzeichen
        {
            Leer = 0,
            Gefordert = 1,
            Korrigiert = 2,
            /// <summary>No flag given (the name the A2063 export uses for Leer).</summary>
            Undefiniert = Leer
        }
    }
    [Serializable]
    public class MbA2063Hilfsberechnung : MbA2063
    {
        public MbA2063Hilfsberechnung()
        {
            VariableDictionary = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// The base constructor has already created the empty lists. Only comment and formula lines
        /// are copied, so subtotals are left out.
        /// </summary>
        public MbA2063Hilfsberechnung(MbA2063Hilfsberechnung hb)
        {
            foreach (var item in hb.Berechnung)
            {
                if (item is MbA2063Kommentar comment)
                {
                    Berechnung.Add(new MbA2063Kommentar(comment));
                }
                else if (item is MbA2063FormelErgebnis formel)
                {
                    Berechnung.Add(new MbA2063FormelErgebnis(formel));
                }
            }

            VariableDictionary = new Dictionary<string, decimal>(hb.VariableDictionary);
        }

        public override void DoMb(IActionMb mb)
        {
            mb.DoHilfsberechnung(this);
        }
    }
    [Serializable]
    public class MbA2063Item
    {
        public MbItemType Type;
        /// <summary>
        /// Set by the MblElementFormel constructor; BerechneteMengeCollection.BmElement sums only
        /// the lines that carry this flag.
        /// </summary>
        public bool FromElement;
        public bool Corrected2015;

        public string ImportAkz { get; set; }

        protected MbA2063Item()
        {
        }

        protected MbA2063Item(MbA2063Item mbi)
        {
            Type = mbi.Type;
            FromElement = mbi.FromElement;
        }

        public virtual void DoMb(IActionMb mb) { }

        /// <summary>
        /// Converts a line into its display line with the given number. Subtotals and comments are
        /// chosen by type, while Ergebnis and Hilfsergebnis lines become an MblFormel only when
        /// they are formula results; every other case returns null. The graphics dictionary and the
        /// used list go only to comment lines.
        /// </summary>
        public static MbLine MengenberechnungItemToMbLineContent(MbA2063Item mbi, int line,
            SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken)
        {
            switch (mbi.Type)
            {
                case MbItemType.Teilergebnis:
                    return new MblZwischensumme(mbi as MbA2063TeilErgebnis) { LineNumber = line };
                case MbItemType.Ergebnis:
                    if (mbi is MbA2063FormelErgebnis mbf)
                    {
                        return new MblFormel(mbf) { LineNumber = line };
                    }
                    break;
                case MbItemType.Hilfsergebnis:
                    if (mbi is MbA2063FormelErgebnis mbfh)
                    {
                        return new MblFormel(mbfh) { LineNumber = line };
                    }
                    break;
                case MbItemType.Kommentar:
                    return new MblKommentar(mbi as MbA2063Kommentar, grafikDic, usedGrafiken) { LineNumber = line };
            }

            return null;
        }
    }
    [Serializable]
    public class MbA2063TeilErgebnis : MbA2063Item
    {


        public string Comment;

        public BMengeA2063 Result;

        public string Variable;

        public MbA2063TeilErgebnis()
        {
            Type = MbItemType.Teilergebnis;
            Result = new BMengeA2063();
        }

        public MbA2063TeilErgebnis(MbA2063TeilErgebnis te) : base(te)
        {
            Result = new BMengeA2063(te.Result);
            Comment = te.Comment;
            Variable = te.Variable;
        }

        public MbA2063TeilErgebnis(MblZwischensumme mblZ, bool ignoreUpdateValues = false) : this()
        {
            Result = new BMengeA2063() { Value = mblZ.GetResult(ignoreUpdateValues) };
            Comment = mblZ.Title;
            Variable = mblZ.GetVar(ignoreUpdateValues);
        }

        public override void DoMb(IActionMb mb)
        {
            mb.DoTeilErgebnis(this);
        }
    }
    [Serializable]
    public class MbA2063FormelErgebnis : MbA2063Item
    {
        public Formel Formula;
        public Guid Referenzid;
        public string AvaElementInstanz;

        public BMengeA2063 Result;

        public string Variable;
        public string Anmerkung;
        public IRefItem Item;

        public MbA2063FormelErgebnis() : this(MbItemType.Ergebnis)
        { }

        public MbA2063FormelErgebnis(MbItemType tp)
        {
            Type = tp;
            Variable = Anmerkung = "";
            Referenzid = Guid.Empty;
            Result = new BMengeA2063();
            Item = null;
        }

        /// <summary>
        /// Formula is copied through Formula.Copy and the result only when the source has one. Item
        /// is assigned directly, so both lines refer to the same IRefItem.
        /// </summary>
        public MbA2063FormelErgebnis(MbA2063FormelErgebnis forE) : base(forE)
        {
            Formula = forE.Formula.Copy();
            Variable = forE.Variable;
            Anmerkung = forE.Anmerkung;
            Referenzid = forE.Referenzid;
            if (forE.Result != null)
            {
                Result = new BMengeA2063(forE.Result);
            }

            Item = forE.Item;
        }

        /// <summary>
        /// Takes the result and the variable from the display line with GetResult(false) and
        /// GetVar(false). forceHilfsergebnis marks the line as Hilfsergebnis instead of Ergebnis.
        /// </summary>
        public MbA2063FormelErgebnis(MblFormel mbf, bool forceHilfsergebnis = false) : this()
        {
            Formula = mbf.Formula.Copy();
            Result = new BMengeA2063() { Value = mbf.GetResult(false) };
            Variable = mbf.GetVar(false);
            Type = forceHilfsergebnis ? MbItemType.Hilfsergebnis : MbItemType.Ergebnis;
            Anmerkung = mbf.Comment;
        }

        /// <summary>
        /// Same as the MblFormel version, except that the line is flagged FromElement.
        /// </summary>
        public MbA2063FormelErgebnis(MblElementFormel mbf, bool forceHilfsergebnis = false) : this()
        {
            Formula = mbf.Formula.Copy();
            Result = new BMengeA2063() { Value = mbf.GetResult(false) };
            Variable = mbf.GetVar(false);
            Type = forceHilfsergebnis ? MbItemType.Hilfsergebnis : MbItemType.Ergebnis;
            Anmerkung = mbf.Comment;
            FromElement = true;
        }

        public MbA2063FormelErgebnis(MblHilfsberechnung mbf) : this()
        {
            Formula = mbf.Formula.Copy();
            Result = new BMengeA2063() { Value = mbf.GetResult(false) };
            Variable = mbf.GetVar(false);
            Type = MbItemType.Hilfsergebnis;
            Anmerkung = mbf.Comment;
        }

        /// <summary>
        /// Does not chain to this(), so Formula and Anmerkung stay null and the line is typed as a
        /// subtotal.
        /// </summary>
        public MbA2063FormelErgebnis(MblZwischensumme mblR)
        {
            Result = new BMengeA2063() { Value = mblR.GetResult(false) };
            Variable = mblR.GetVar(false);
            Type = MbItemType.Teilergebnis;
        }

        public override void DoMb(IActionMb mb)
        {
            mb.DoFormel(this);
        }
    }
    [Serializable]
    public class MbA2063Kommentar : MbA2063Item
    {
        public string Comment;

        public MbA2063Kommentar()
        {
            Type = MbItemType.Kommentar;
        }

        /// <summary>
        /// Image comments are stored as "Bild: " plus the file name without extension, cut to 60
        /// characters. The prefix takes six of them, so at most 54 characters of the name remain.
        /// </summary>
        public MbA2063Kommentar(MblKommentar mbk) : this()
        {
            if (mbk.KType == MblKommentar.KommentarType.Image)
            {
                Comment = @"Bild: " + System.IO.Path.GetFileNameWithoutExtension(mbk.Ia.Source);
                if (Comment.Length > 60)
                {
                    Comment = Comment.Substring(0, 60);
                }
            }
            else
            {
                Comment = mbk.Comment;
            }
        }

        public MbA2063Kommentar(MbA2063Kommentar k) : base(k)
        {
            Comment = k.Comment;
        }

        public override void DoMb(IActionMb mb)
        {
            mb.DoKommentar(this);
        }
    }
}
