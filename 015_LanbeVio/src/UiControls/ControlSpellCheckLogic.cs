/*
 * Marks misspelled words in a RichTextBox and offers corrections on right-click, using an
 * ISpellChecker fetched from a delegate on each use, which may return null. Each text change
 * restarts a 400 ms timer. When the timer fires, HighlightMisspelledWords resets colours and
 * underline for the whole text, then colours red and underlines each regex word the checker
 * rejects, skipping ignored words. The right-click menu lists suggestions that replace the word
 * under the mouse, plus entries to ignore the word or add it to the dictionary. Underlining uses
 * EM_SETCHARFORMAT, with a font-based path where that call is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;

namespace LanbeVio.UiControls;

/// <summary>
/// Rechtschreibprüfung für RichTextBox-basierte Eingabefelder:
/// Unterstreichung falsch geschriebener Wörter + Kontextmenü zur Korrektur/Ignorieren.
/// </summary>
public partial class ControlSpellCheckLogic:IDisposable
{
    private const int EM_SETCHARFORMAT=0x0444;
    private const int SCF_SELECTION=1;
    private const uint CFM_UNDERLINE=4;
    private const uint CFE_UNDERLINE=4;

    private readonly RichTextBox _control;
    private readonly Func<ISpellChecker> _getSpellChecker;
    /// <summary>
    /// Ignored words match case-insensitively in the current culture, so ignoring Hauss also skips
    /// hauss.
    /// </summary>
    private readonly HashSet<string> _ignoredWords=new(StringComparer.CurrentCultureIgnoreCase);
    private ContextMenuStrip _spellMenu;
    private readonly System.Windows.Forms.Timer _debounceTimer;
    /// <summary>
    /// Lets HighlightMisspelledWords skip unchanged text; setting it to null forces the next pass.
    /// </summary>
    private string _lastCheckedText;

    [DllImport("user32.dll",EntryPoint="SendMessageW",CharSet=CharSet.Unicode)]
    private static extern IntPtr SendMessage(IntPtr window,int message,IntPtr parameter,ref CharacterFormat format);

    public ControlSpellCheckLogic(RichTextBox control,Func<ISpellChecker> getSpellChecker)
    {
        _control=control??throw new ArgumentNullException(nameof(control));
        _getSpellChecker=getSpellChecker??throw new ArgumentNullException(nameof(getSpellChecker));
        _debounceTimer=new System.Windows.Forms.Timer{Interval=400};
        _debounceTimer.Tick+=(_,_)=>
        {
            _debounceTimer.Stop();
            HighlightMisspelledWords();
        };
        // Each change restarts the timer, so checking runs once, 400 ms after the last edit; the
        // tick handler stops the timer again.
        _control.TextChanged+=(_,_)=>
        {
            _debounceTimer.Stop();
            _debounceTimer.Start();
        };
        _control.MouseUp+=Control_MouseUp;
    }

    public void Dispose()=>_debounceTimer.Dispose();

    private void Control_MouseUp(object sender,MouseEventArgs e)
    {
        if(e.Button!=MouseButtons.Right)return;
        var checker=_getSpellChecker();
        if(checker==null)return;
        // The word comes from the character under the mouse, not from the caret.
        int charIndex=_control.GetCharIndexFromPosition(e.Location);
        string word=GetWordAt(charIndex);
        if(string.IsNullOrEmpty(word))return;
        string[] suggestions=checker.GetSuggestions(word,CultureInfo.CurrentCulture);
        _spellMenu=new ContextMenuStrip();
        foreach(var suggestion in suggestions)
            _spellMenu.Items.Add(suggestion,null,(_,_)=>ReplaceWordAt(charIndex,suggestion));
        _spellMenu.Items.Add(new ToolStripSeparator());
        _spellMenu.Items.Add("Ignorieren",null,(_,_)=>
        {
            _ignoredWords.Add(word);
            // Clearing _lastCheckedText makes the unchanged text be checked again, which removes
            // the word's mark.
            _lastCheckedText=null;
            HighlightMisspelledWords();
        });
        _spellMenu.Items.Add("Zum Wörterbuch hinzufügen",null,(_,_)=>
        {
            checker.AddToDictionary(word,CultureInfo.CurrentCulture);
        });
        _spellMenu.Show(_control,e.Location);
    }

    /// <summary>
    /// Scans from charIndex left and right over letters and digits. In "ein Hauss", index 6 moves
    /// start back to 4 and end on to 9, giving Hauss; index 3, the space, gives ein.
    /// </summary>
    private string GetWordAt(int charIndex)
    {
        string text=_control.Text;
        if(string.IsNullOrEmpty(text)||charIndex<0||charIndex>=text.Length)return string.Empty;
        int start=charIndex;
        while(start>0&&char.IsLetterOrDigit(text[start-1]))start--;
        int end=charIndex;
        while(end<text.Length&&char.IsLetterOrDigit(text[end]))end++;
        return text.Substring(start,end-start);
    }

    private void ReplaceWordAt(int charIndex,string replacement)
    {
        string text=_control.Text;
        // Unlike GetWordAt, charIndex may equal the text length, which still finds a word that
        // ends the text.
        if(string.IsNullOrEmpty(text)||charIndex<0||charIndex>text.Length)return;
        int start=charIndex;
        while(start>0&&char.IsLetterOrDigit(text[start-1]))start--;
        int end=charIndex;
        while(end<text.Length&&char.IsLetterOrDigit(text[end]))end++;
        // Assigning Text raises TextChanged, so the debounced check marks the new text.
        _control.Text=text.Substring(0,start)+replacement+text.Substring(end);
        _control.SelectionStart=start+replacement.Length;
        _control.SelectionLength=0;
    }

    public void HighlightMisspelledWords()
    {
        var checker=_getSpellChecker();
        if(checker==null)return;
        string text=_control.Text;
        if(text==_lastCheckedText)return;
        _lastCheckedText=text;
        // Marking works by selecting each word, so the user's selection is saved here and restored
        // at the end.
        int oldSelectionStart=_control.SelectionStart;
        int oldSelectionLength=_control.SelectionLength;
        // The whole text is first reset to the control's colours without underline, so marks on
        // corrected words vanish.
        _control.SelectAll();
        _control.SelectionBackColor=_control.BackColor;
        _control.SelectionColor=_control.ForeColor;
        SetSelectionUnderline(false);
        // \b\w+\b erkennt auch Umlaute, Akzente (é, à) und Unicode-Ziffern.
        foreach(Match match in WordRegex().Matches(text))
        {
            string word=match.Value;
            if(_ignoredWords.Contains(word))continue;
            // Each word is checked on its own from offset 0, and any result other than Success
            // counts as misspelled.
            var result=checker.CheckText(_control,word,0,CultureInfo.CurrentCulture);
            if(result.Result==CheckSpellingResultType.Success)continue;
            _control.Select(match.Index,match.Length);
            _control.SelectionColor=Color.Red;
            SetSelectionUnderline(true);
        }
        _control.Select(oldSelectionStart,oldSelectionLength);
    }

    private void SetSelectionUnderline(bool underline)
    {
        // Mask limits the change to underlining, leaving the selection's other character
        // attributes alone; Size must equal the marshalled struct size.
        var format=new CharacterFormat
        {
            Size=(uint)Marshal.SizeOf<CharacterFormat>(),
            Mask=CFM_UNDERLINE,
            Effects=(uint)(underline?CFE_UNDERLINE:0)
        };
        try
        {
            SendMessage(_control.Handle,EM_SETCHARFORMAT,(IntPtr)SCF_SELECTION,ref format);
        }
        catch(Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
        {
            // Mono's user32 has no SendMessageW: the selection's font takes the underline.
            var font=_control.SelectionFont;
            // A null SelectionFont, as with mixed fonts in the selection, leaves the text
            // unchanged.
            if(font!=null)_control.SelectionFont=new Font(font,underline?font.Style|FontStyle.Underline:font.Style&~FontStyle.Underline);
        }
    }

    private static readonly Regex WordPattern=new(@"\b\w+\b",RegexOptions.Compiled);
    private static Regex WordRegex()=>WordPattern;

    /// <summary>
    /// Sequential Unicode layout passed by reference to SendMessage; only Size, Mask and Effects
    /// are set, and the remaining fields stay zero.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
    private struct CharacterFormat
    {
        public uint Size;
        public uint Mask;
        public uint Effects;
        public int Height;
        public int Offset;
        public uint TextColor;
        public byte CharacterSet;
        public byte PitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string FaceName;
    }
}
