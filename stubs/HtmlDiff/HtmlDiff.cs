// Stand-in for the HtmlDiff library (not served by a registry): the word-level comparison of two
// HTML texts that LanbeVio uses to show how two long texts differ. Written from LanbeVio's calls:
// removed words are wrapped in <del class='diffdel'>, added ones in <ins class='diffins'>, and a
// replaced run in <del class='diffmod'> followed by <ins class='diffmod'>. Tags are kept as they are.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace HtmlDiff
{
    internal class HtmlDiff
    {
        private static readonly Regex Token = new(@"<[^>]+>|\s+|[^<\s]+");
        private readonly string _oldText;
        private readonly string _newText;

        public HtmlDiff(string oldText, string newText)
        {
            _oldText = oldText ?? "";
            _newText = newText ?? "";
        }

        /// <summary>Runs of white space count as equal whatever they hold.</summary>
        public bool IgnoreWhitespaceDifferences { get; set; }

        public string Build()
        {
            var a = Tokens(_oldText);
            var b = Tokens(_newText);
            // longest common subsequence of the tokens
            var lcs = new int[a.Count + 1, b.Count + 1];
            for (var i = a.Count - 1; i >= 0; i--)
                for (var j = b.Count - 1; j >= 0; j--)
                    lcs[i, j] = Same(a[i], b[j]) ? lcs[i + 1, j + 1] + 1 : System.Math.Max(lcs[i + 1, j], lcs[i, j + 1]);

            var sb = new StringBuilder();
            var removed = new StringBuilder();
            var added = new StringBuilder();
            int x = 0, y = 0;
            while (x < a.Count || y < b.Count)
            {
                if (x < a.Count && y < b.Count && Same(a[x], b[y]))
                {
                    Flush(sb, removed, added);
                    sb.Append(b[y]);
                    x++;
                    y++;
                }
                else if (y < b.Count && (x == a.Count || lcs[x, y + 1] >= lcs[x + 1, y]))
                {
                    added.Append(b[y++]);
                }
                else
                {
                    removed.Append(a[x++]);
                }
            }
            Flush(sb, removed, added);
            return sb.ToString();
        }

        private bool Same(string s, string t) =>
            s == t || IgnoreWhitespaceDifferences && string.IsNullOrWhiteSpace(s) && string.IsNullOrWhiteSpace(t);

        private static void Flush(StringBuilder sb, StringBuilder removed, StringBuilder added)
        {
            if (removed.Length > 0 && added.Length > 0)
                sb.Append("<del class='diffmod'>").Append(removed).Append("</del><ins class='diffmod'>").Append(added).Append("</ins>");
            else if (removed.Length > 0)
                sb.Append("<del class='diffdel'>").Append(removed).Append("</del>");
            else if (added.Length > 0)
                sb.Append("<ins class='diffins'>").Append(added).Append("</ins>");
            removed.Clear();
            added.Clear();
        }

        private static List<string> Tokens(string s)
        {
            var list = new List<string>();
            foreach (Match m in Token.Matches(s)) list.Add(m.Value);
            return list;
        }
    }
}
