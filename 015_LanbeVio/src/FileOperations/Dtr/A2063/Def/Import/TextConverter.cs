/*
 * Extends WriterInternal for A2063 import with a memo mode. In memo mode soft breaks become
 * Environment.NewLine and all text is appended unescaped through Xwr. Each Lücke becomes an empty
 * placeholder carrying its type and parameter index. TextContent wraps the written string with a
 * given reference item.
 */
using LanbeVio.AvaText;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics.Parser;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
   internal class TextConverter : WriterInternal
   {
      bool _inMemo;
      public TextConverter(ParseParams pp) : base(pp) { }

      public LargeStringA2063? TextContent(IRefItem? refItem)
      {
         return new LargeStringA2063(GetString(), refItem);
      }

      /// <summary>
      /// Returns the previous flag so the caller can restore it after reading, as ontext_Memo_mix
      /// does.
      /// </summary>
      public bool SetInMemo(bool memo)
      {
         bool old = _inMemo;
         _inMemo = memo;
         return old;
      }

      public void AddLuecke(Positionsluecke luecke)
      {
         // Only the four Lücke types read by OnText are accepted. None or any other type throws.
         if (luecke.Typ == LueckenType.Al || luecke.Typ == LueckenType.Bl || luecke.Typ == LueckenType.Bo || luecke.Typ == LueckenType.Rw)
         {
            // The placeholder keeps the type and ParIndex but none of the Lücke's text.
            LueckeData lDat = new(luecke.Typ, 0, luecke.ParIndex);
            EmptyLuecke(lDat);
         }
         else
            throw new ArgumentOutOfRangeException(nameof(luecke.Typ), luecke.Typ, null);
      }

      public override void SoftBreak()
      {
         // The newline passes through the overridden AppendText, so in memo mode it is also
         // written unescaped.
         if (_inMemo)
            AppendText(Environment.NewLine);
         else
            base.SoftBreak();
      }

      protected override void AppendText(string s)
      {
         if (_inMemo)
            Xwr!.AppendTextUnescaped(s);
         else
            base.AppendText(s);
      }
   }
}
