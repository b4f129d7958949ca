/*
 * Lets a comment line hold an optional replacement comment, UpdatedKommentar, next to its
 * original, along with an AbrechnungsId and a CreatedByCorrection flag. Building from A2063
 * comment data passes the same graphic dictionary and used-graphics list to the original and to
 * the replacement. UpdateResult refreshes both lines and then, unless correction updates are
 * ignored, calls SetCorrectionStatus. SetCorrectionStatus keeps the replacement only when its Text
 * differs from the original. Copy, Update, SetNewLineNumber and IsEqual carry the replacement
 * along, and GetUpdatedMbl returns it in place of the original.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using System;

namespace LanbeVio.DataTypes.Abre.Mb
{
    public class MblAbreKommentar : MblKommentar
    {
        public MblKommentar? UpdatedKommentar;
        public Guid AbrechnungsId;
        public bool CreatedByCorrection;
        public MblAbreKommentar()
        {
            AbrechnungsId = Guid.NewGuid();
        }

        public MblAbreKommentar(MblAbreKommentar mak):base(mak)
        {
            if (mak.UpdatedKommentar != null)
            {
                // The source's replacement is copied through Copy rather than shared.
                UpdatedKommentar = (MblKommentar)mak.UpdatedKommentar.Copy();
            }

            AbrechnungsId = mak.AbrechnungsId;
            CreatedByCorrection = mak.CreatedByCorrection;
        }

        public MblAbreKommentar(MblKommentar mak) : base(mak)
        {
            UpdatedKommentar = null;
            // Wrapping a plain comment gives the line a fresh AbrechnungsId and no replacement.
            AbrechnungsId = Guid.NewGuid();
        }
        
        public MblAbreKommentar(MbA2063Kommentar kommentar, MbA2063Kommentar? updatedKommentar, int line,
            SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken) : base(kommentar, grafikDic, usedGrafiken)
        {
            LineNumber = line;

            if (updatedKommentar != null)
            {
                // The replacement shares grafikDic and usedGrafiken with the original and takes
                // the same line number.
                UpdatedKommentar = new MblKommentar(updatedKommentar, grafikDic, usedGrafiken) { LineNumber = line };
            }
        }
        public override bool IsCreatedByCorrection => CreatedByCorrection;

        public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
        {
            // The base pass gets "a replacement exists" as its ignore flag. The replacement is
            // refreshed next, and the status check runs last.
            base.UpdateResult(mb, UpdatedKommentar!=null, ae);
            UpdatedKommentar?.UpdateResult(mb,false, ae);
            if (!mb.IgnoreUpdateCorrection)
            {
                SetCorrectionStatus(mb, ae);
            }
        }
        
        public void SetUpdatedKommentar(bool set)
        {
            if (set)
            {
                // The replacement is a plain MblKommentar built from this line, not a full copy,
                // so it holds no nested replacement or AbrechnungsId. LineExtender is raised on it
                // only.
                UpdatedKommentar = new MblKommentar(this);
                UpdatedKommentar.LineExtender++;
            }
            else
            {
                UpdatedKommentar = null;
            }
        }
        
        public override void SetNewLineNumber(int ln)
        {
            base.SetNewLineNumber(ln);
            // Keeps the replacement on the same line number as the original after renumbering.
            if (UpdatedKommentar!=null)
            {
                UpdatedKommentar.LineNumber = ln;
            }
        }

        public override MbLine Copy()
        {
            return new MblAbreKommentar(this);
        }

        public override MbLine GetUpdatedMbl()
        {
            return UpdatedKommentar ?? this;
        }

        public override void RemoveUpdatedLine()
        {
            UpdatedKommentar = null;
        }

        public override void SetUpdatedMbl(MbLine mbl, AvaError ae)
        {
            // Only comment lines are accepted. Any other type is reported to ae and leaves the
            // state unchanged.
            if (mbl is not MblKommentar mb)
            {
                ae.OnError(mbl.Prefix, ErrorType.Error, "Korrektur kann nicht angewandt werden");
                return;
            }

            base.SetUpdatedMbl(mbl, ae);
            UpdatedKommentar = mb;
        }

        public override void Update(MbLine mbl)
        {
            base.Update(mbl);
            // Takes over the other line's replacement by reference. Any other type leaves the
            // current replacement in place.
            if (mbl is MblAbreKommentar abrKommentar)
            {
                UpdatedKommentar = abrKommentar.UpdatedKommentar;
            }
        }

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MblAbreKommentar kommentar)
            {
                return false;
            }

            // Equality needs the base state, the AbrechnungsId and the replacements to match.
            return base.IsEqual(kommentar) && AbrechnungsId == kommentar.AbrechnungsId && UpdateKommentarIsEqual(kommentar.UpdatedKommentar);
        }


        public override void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
        {
            Correction.Reset();
            if (UpdatedKommentar != null)
            {
                // Only Text decides. An equal text drops the replacement and the line becomes
                // Normal, while a different text marks the pair as original and replace line, with
                // the text flagged as changed.
                if (Text==UpdatedKommentar.Text)
                {
                    UpdatedKommentar = null;
                    Correction.Type = MblCorrection.LineType.Normal;
                }
                else
                {
                    Correction.Type = MblCorrection.LineType.OriginalLine;
                    UpdatedKommentar.Correction.Type = MblCorrection.LineType.ReplaceLine;
                    UpdatedKommentar.Correction.IsTextChanged = true;

                }
            }
        }

        private bool UpdateKommentarIsEqual(MblKommentar? kommentar)
        {
            if (UpdatedKommentar == null && kommentar == null)
            {
                return true;
            }

            // A missing replacement here still matches when the other side's replacement equals
            // this original comment.
            if (UpdatedKommentar == null && kommentar != null && kommentar.IsEqual(this))
            {
                return true;
            }

            return UpdatedKommentar != null && kommentar != null && UpdatedKommentar.IsEqual(kommentar);
        }
        public override bool NoContent()
        {
            // Checks only the original line, while IsEmpty also requires the replacement to be
            // absent or empty.
            return base.IsEmpty();
        }
        
        public override bool IsEmpty()
        {
            return base.IsEmpty() && (UpdatedKommentar == null || UpdatedKommentar.IsEmpty());
        }
    }
}
