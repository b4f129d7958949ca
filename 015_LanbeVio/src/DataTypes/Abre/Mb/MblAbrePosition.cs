/*
 * Represents a billing position line that can carry a correction as a second MblPosition in
 * UpdatedPosition. Each Get accessor returns the line's own value when asked to ignore updates and
 * otherwise delegates to the correction, so callers can compare the original state with the
 * corrected one. UpdateResult recomputes both the original and the correction, then
 * SetCorrectionStatus compares them. Identical pairs drop the correction, and differing ones set
 * change flags on it. A line without a correction totals its assigned lines into PosResult.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.DataTypes.Abre.Mb;

 public class MblAbrePosition : MblPosition
    {
        /// <summary>
        /// Carried over by the copy constructors and newly generated by the others; IsEqual
        /// requires it to match.
        /// </summary>
        public Guid AbrechnungsId;
        /// <summary>
        /// Correction replacing this line; null means the line is used as is. The Get accessors
        /// read from it unless told to ignore updates.
        /// </summary>
        public MblPosition? UpdatedPosition;
        public bool CreatedByCorrection;

        public MblAbrePosition()
        {
            AbrechnungsId = Guid.NewGuid();
        }

        /// <summary>
        /// Wraps a plain position with a new AbrechnungsId and no correction, passing false for the
        /// base's assigned-line handling.
        /// </summary>
        public MblAbrePosition(MblPosition mp)
            : base(mp, false)
        {
            AbrechnungsId = Guid.NewGuid();
        }

        public MblAbrePosition(MblAbrePosition mt)
            : this(mt, false)
        {
        }

        /// <summary>
        /// The flag goes to the base copy and to the copy of the correction, so both handle
        /// assigned lines the same way.
        /// </summary>
        public MblAbrePosition(MblAbrePosition mt, bool keepAssignedLines)
            : base(mt, keepAssignedLines)
        {
            AbrechnungsId = mt.AbrechnungsId;
            if (mt.UpdatedPosition != null)
            {
                UpdatedPosition = new MblPosition(mt.UpdatedPosition, keepAssignedLines);
            }

            CreatedByCorrection = mt.CreatedByCorrection;
        }

        /// <summary>
        /// A null akz leaves AkzNumber null, which GetAkz reports as an empty string.
        /// </summary>
        public MblAbrePosition(AbrePosition pos, AuswertungsKennZeichen? akz)
        {
            PosRef = pos;
            AkzNumber = akz?.Index;
        }

        public override bool IsCreatedByCorrection => CreatedByCorrection;

        public override void Update(MbLine mbl)
        {
            // Lines of any other type are ignored entirely, base fields included.
            if (mbl is not MblAbrePosition mae)
            {
                return;
            }

            base.Update(mae);
            AbrechnungsId = mae.AbrechnungsId;
            UpdatedPosition = mae.UpdatedPosition;
        }

        public override MbLine Copy()
        {
            return new MblAbrePosition(this);
        }

        /// <summary>
        /// Callers get the effective line: the correction when one exists, otherwise this instance.
        /// </summary>
        public override MbLine GetUpdatedMbl()
        {
            return UpdatedPosition ?? this;
        }

        public override void RemoveUpdatedLine()
        {
            UpdatedPosition = null;
        }

        public override void SetUpdatedMbl(MbLine mbl, AvaError ae)
        {
            // Anything that isn't a position is reported through ae, and the current correction is
            // left untouched.
            if (mbl is not MblPosition tabmp)
            {
                ae.OnError(mbl.Prefix, ErrorType.Error, "Korrektur kann nicht angewandt werden");
                return;
            }

            base.SetUpdatedMbl(mbl, ae);
            UpdatedPosition = tabmp;
        }

        public override void SetNewLineNumber(int ln)
        {
            // The correction takes the same number so both stay aligned after renumbering.
            base.SetNewLineNumber(ln);
            if (UpdatedPosition != null)
            {
                UpdatedPosition.LineNumber = ln;
            }
        }

        #region Inheritance

        public override Position GetPosRef(bool ignoreUpdatedLines = false)
        {
            // With ignoreUpdatedLines true these accessors return the original value.
            // SetCorrectionStatus calls each one both ways to find out what the correction
            // changed.
            if (ignoreUpdatedLines)
            {
                return PosRef;
            }

            return UpdatedPosition == null ? PosRef : UpdatedPosition.GetPosRef(false);
        }

        public override string GetLz(bool ignoreUpdatedLines = false)
        {
            if (ignoreUpdatedLines)
            {
                return LzNumber ?? "";
            }

            return UpdatedPosition == null ? LzNumber ?? "" : UpdatedPosition.GetLz(false);
        }

        public override string GetAkz(bool ignoreUpdatedLines = false)
        {
            if (ignoreUpdatedLines)
            {
                return AkzNumber ?? "";
            }

            return UpdatedPosition == null ? AkzNumber ?? "" : UpdatedPosition.GetAkz(false);
        }

        public override string GetEinheit(bool ignoreUpdatedLines = false)
        {
            if (ignoreUpdatedLines)
            {
                // Without a PosRef there is no unit, so an empty string is returned.
                return PosRef != null ? EinheitClass.ToString(PosRef.Einheit, true) : "";
            }

            return UpdatedPosition == null
                ? PosRef != null
                    ? EinheitClass.ToString(PosRef.Einheit, true)
                    : ""
                : UpdatedPosition.GetEinheit(false);
        }

        public override decimal GetResult(bool ignoreUpdatedValues = false)
        {
            // A correction's result takes precedence unless the original value is requested.
            if (UpdatedPosition != null && !ignoreUpdatedValues)
            {
                return UpdatedPosition.GetResult(false);
            }
            // When the line has no correction, SetCorrectionStatus stores the sum of the assigned
            // lines' corrected results in PosResult. It sets IsResultChanged if any of those lines
            // was corrected. In that case the original value is rebuilt here from the lines'
            // original results, skipping comments and subtotals.
            if (Correction.IsResultChanged && ignoreUpdatedValues)
            {
                if (AssignedLines.Count > 0)
                {
                    return AssignedLines
                        .Where((mbl) => mbl.LType != MbLineType.Kommentar && mbl.LType != MbLineType.Zwischensumme)
                        .Sum((mbl) => mbl.GetResult(true));
                }
            }

            return PosResult;
        }

        public override string GetVar(bool ignoreUpdatedLines = false)
        {
            if (UpdatedPosition == null || ignoreUpdatedLines)
            {
                return base.GetVar(ignoreUpdatedLines);
            }

            return UpdatedPosition.GetVar(false);
        }

        #endregion

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MblAbrePosition anderePos)
            {
                return false;
            }
            // Both the id and the correction must match; UpdatePositionIsEqual handles the case
            // where only one side has a correction.
            return base.IsEqual(anderePos) && AbrechnungsId == anderePos.AbrechnungsId &&
                   UpdatePositionIsEqual(anderePos.UpdatedPosition);
        }

        public override bool NoContent()
        {
            // Only the missing position reference decides this; a correction does not count.
            return PosRef == null;
        }

        public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
        {
            // The base is updated with IgnoreUpdatedValues true and the correction with it false.
            // The flag stays false afterwards, so later readers of mb see false.
            mb.IgnoreUpdatedValues = true;
            base.UpdateResult(mb, mb.IgnoreUpdatedValues, ae);
            mb.IgnoreUpdatedValues = false;
            UpdatedPosition?.UpdateResult(mb, mb.IgnoreUpdatedValues, ae);
            // Skipped when IgnoreUpdateCorrection is set, which leaves the earlier flags and
            // PosResult in place.
            if (!mb.IgnoreUpdateCorrection)
            {
                SetCorrectionStatus(mb, ae);
            }
        }

        public override void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
        {
            // Flags from an earlier run are cleared first so the status reflects only this
            // comparison.
            Correction.Reset();
            if (UpdatedPosition != null)
            {
                // update == this -> delete correction
                bool noUpdateRequired = GetResult(true) == GetResult(false) && GetPosRef(true) == GetPosRef(false) &&
                                        GetEinheit(true) == GetEinheit(false) && GetAkz(true) == GetAkz(false) &&
                                        GetLz(true) == GetLz(false) && GetVar(true) == GetVar(false);

                if (noUpdateRequired)
                {
                    UpdatedPosition = null;
                    Correction.Type = MblCorrection.LineType.Normal;
                }
                else
                {
                    // Otherwise this line becomes the original and the correction its replacement,
                    // with one flag per compared value that differs.
                    Correction.Type = MblCorrection.LineType.OriginalLine;
                    UpdatedPosition.Correction.Type = MblCorrection.LineType.ReplaceLine;
                    UpdatedPosition.Correction.IsResultChanged = GetResult(true) != GetResult(false);
                    UpdatedPosition.Correction.IsTextChanged = GetPosRef(true) != GetPosRef(false);
                    UpdatedPosition.Correction.IsVarChanged = GetVar(true) != GetVar(false);
                    UpdatedPosition.Correction.IsEhChanged = GetEinheit(true) != GetEinheit(false);
                    UpdatedPosition.Correction.IsLzChanged = GetLz(true) != GetLz(false);
                    UpdatedPosition.Correction.IsAkzChanged = GetAkz(true) != GetAkz(false);
                }
            }

            // This branch is also reached right after a correction was discarded above. Each
            // assigned line is updated, and its corrected result, rounded to three places away
            // from zero, is added. Results 1.2345 and 0.0004 give 1.235 + 0.000 = 1.235.
            if (UpdatedPosition == null)
            {
                decimal resultValue = 0;
                if (AssignedLines != null)
                {
                    // The line's own result counts as changed when any assigned line has a
                    // correction flagged with a changed result.
                    Correction.IsResultChanged =
                        AssignedLines.Any(x => x.GetUpdatedMbl()?.Correction != null && x.GetUpdatedMbl().Correction.IsResultChanged);
                    foreach (var mbl in AssignedLines)
                    {
                        // Comments and subtotals do not contribute to the position total.
                        if (mbl.LType == MbLineType.Kommentar || mbl.LType == MbLineType.Zwischensumme)
                        {
                            continue;
                        }

                        // A failing line is reported and the loop goes on, still adding whatever
                        // result that line then returns.
                        try
                        {
                            mbl.UpdateResult(mb, mb.IgnoreUpdatedValues, ae);
                        }
                        catch (Exception e)
                        {
                            ae.OnError(mbl.Prefix, ErrorType.Error, e.Message);
                        }

                        resultValue = resultValue + Math.Round(mbl.GetResult(false), 3, MidpointRounding.AwayFromZero);
                    }

                    PosResult = resultValue;
                }
            }
        }
        
        public override void SetAssignedLines(MbLine mbl)
        {
            // The correction receives the line first, then this position.
            UpdatedPosition?.SetAssignedLines(mbl);
            base.SetAssignedLines(mbl);
        }

        #region private Methoden

        /// <summary>
        /// True when neither side has a correction, when only the other side has one and it equals
        /// this line, or when both have equal corrections.
        /// </summary>
        private bool UpdatePositionIsEqual(MblPosition? formel)
        {
            if (UpdatedPosition == null && formel == null)
            {
                return true;
            }

            if (UpdatedPosition == null && formel != null && formel.IsEqual(this))
            {
                return true;
            }

            return UpdatedPosition != null && formel != null && UpdatedPosition.IsEqual(formel);
        }
        #endregion

        public override bool IsDuplicate(MblPosition mbl)
        {
            if (mbl is not MblAbrePosition anderePos)
            {
                return false;
            }
            // With corrections on both sides, the corrections must also be duplicates; with a
            // correction on only one side, the lines are never duplicates.
            if (anderePos.UpdatedPosition != null && UpdatedPosition != null)
            {
                return anderePos.UpdatedPosition.IsDuplicate(UpdatedPosition) && base.IsDuplicate(mbl);
            }
            return anderePos.UpdatedPosition == null && UpdatedPosition == null && base.IsDuplicate(mbl);
        }
    }
