/*
 * Records a change log text with a version number, a preceding-position text index and a change
 * type, and can be copied and compared field by field.
 */
using System;

namespace LanbeVio.DataTypes.Pos.Text
{
    [Serializable]
    public class TextChangeLog
    {
        public LargeString ChangeLog;

        public int LbVersion;

        public string TextIndexPrecedingPosition;

        public ChangeType Type;

        public TextChangeLog()
        {
            ChangeLog = "";
            LbVersion = 0;
            TextIndexPrecedingPosition = "";
            Type = ChangeType.Nein;
        }
        public TextChangeLog(TextChangeLog a)
        {
            LbVersion = a.LbVersion;
            Type = a.Type;
            // The copy shares the source's ChangeLog instance, whose value is read-only.
            ChangeLog = a.ChangeLog;
            TextIndexPrecedingPosition = a.TextIndexPrecedingPosition;
        }

        public enum ChangeType
        {
            Nein,
            Ja,
            Gering
        }

        //
        // Test Methoden
        //
        #region test

        public bool IsEmpty() => LbVersion == 0;

        public bool IsEqual(TextChangeLog tcl)
        {
            // ChangeLog is compared by raw value with the current culture, so a null log and an
            // empty one differ; the other fields must match exactly.
            return LargeString.IsEqual(ChangeLog, tcl.ChangeLog) &&
                   LbVersion == tcl.LbVersion &&
                   TextIndexPrecedingPosition == tcl.TextIndexPrecedingPosition &&
                   Type == tcl.Type;
        }

        #endregion test
    }
}
