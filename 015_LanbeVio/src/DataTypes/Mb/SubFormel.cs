using System;
using System.Linq;
using System.Text;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb {
    [Serializable]
    public abstract class SubFormel {
        protected NamedMbParameterCollection MandatoryParams = new NamedMbParameterCollection();
        protected NamedMbParameterCollection RedundantParams = new NamedMbParameterCollection();

        public MbFormelHilfsergebnisCollection Hilfsergebnisse = new MbFormelHilfsergebnisCollection();

        /// <summary>
        /// For deserialization
        /// </summary>
        protected SubFormel() { }

        /// <summary>
        /// Copy constructor that duplicates each collection item by item, so the copy does not
        /// share collections with the source.
        /// </summary>
        protected SubFormel(SubFormel sf) {
            // Copy all values in each Collection
            MandatoryParams = (NamedMbParameterCollection)sf.MandatoryParams.ItemCopy();
            RedundantParams = (NamedMbParameterCollection)sf.RedundantParams.ItemCopy();
            Hilfsergebnisse = (MbFormelHilfsergebnisCollection)sf.Hilfsergebnisse.ItemCopy();
        }

        /// <summary>
        /// Calculates the formula.
        /// From the outside set the parameters.
        /// From the outside request the result.
        /// </summary>
        public virtual void DoMb(IActionMbFormel mb) {
            // Starts each run from empty collections; overrides must call this before adding
            // parameters, or entries from the previous run remain.
            MandatoryParams = new NamedMbParameterCollection();
            RedundantParams = new NamedMbParameterCollection();

            Hilfsergebnisse = new MbFormelHilfsergebnisCollection();
        }

        /// <summary>
        /// True if all mandatory params are set
        /// But if redundant params are part of missing mandatory params, all params of this group must be valid
        /// </summary>
        protected virtual bool IsValid() {
            // An empty collection counts as satisfied, so a formula with no parameters is always
            // valid.
            return ((MandatoryParams.Count == 0) || MandatoryParamsEnteredCorrectly()) && ((RedundantParams.Count == 0) || RedundantParamsEnteredCorrectly());
        }

        private bool MandatoryParamsEnteredCorrectly() {
            foreach (var mP in MandatoryParams) {
                if (mP.Value.IsSet) continue;
                // A mandatory parameter that is also listed as redundant is satisfied when any
                // parameter of its group is set.
                if (!RedundantParams.Contains(mP.Name)) {
                    return false; // Missing Mandatory Param
                }
                // The redundant entry with the same name supplies the group to check.
                var groupId = RedundantParams[mP.Name].GroupId;
                if (!RedundantParams.Where(rp => rp.GroupId == groupId).Any(rp => rp.Value.IsSet)) {
                    return false; // Missing Redundant Param
                }
            }
            return true;
        }

        private bool RedundantParamsEnteredCorrectly() {
            foreach (var groupId in RedundantParams.Select(rp => rp.GroupId).Distinct()) {
                var redundantParams = RedundantParams.Where(rp => rp.GroupId == groupId).ToList();
                // At most one of the RedundantParams in one group may be set
                var rpSetCount = redundantParams.Count(rp => rp.Value.IsSet);
                // Exactly one set value per group passes; two or more always fail; none fails only
                // if the group contains a mandatory name.
                if (rpSetCount != 1) {
                    if (rpSetCount > 0) return false; // too many of them 
                    if (!redundantParams.Any(rp => MandatoryParams.Contains(rp.Name))) continue; // None of them set, but none of them is mandatory
                    return false; // None of them set, but some of them are mandatory
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the error message if not valid.
        /// </summary>
        public virtual void Validate(ValidationError ve) {
            // Only mandatory parameters outside any redundant group are listed here; group
            // problems are reported by the loop below.
            if (!IsValid()) {
                int mandatoryParamsMissing = 0;
                string comma = "";
                StringBuilder sb = new StringBuilder();
                foreach (var mpf in MandatoryParams.Where(p => !p.Value.IsSet && !RedundantParams.Contains(p.Name))) {
                    sb.Append(comma + $"{mpf.Name}");
                    comma = ", ";
                    mandatoryParamsMissing++;
                }

                // Chooses the singular or plural German message by the count, e.g. "A muss" for
                // one name but "A, B müssen" for two.
                if (mandatoryParamsMissing == 1) {
                    ve.AppendErrorMessage(sb + " muss angegeben werden!");
                } else if (mandatoryParamsMissing > 1) {
                    ve.AppendErrorMessage(sb + " müssen angegeben werden!");
                }
            }

            // This loop runs even when IsValid passed, but a valid state produces no message, so
            // the result is the same.
            foreach (var groupId in RedundantParams.Select(rp => rp.GroupId).Distinct()) {
                var redundantParams = RedundantParams.Where(rp => rp.GroupId == groupId).ToList();
                // At most one of the RedundantParams in one group may be set
                var rpSetCount = redundantParams.Count(rp => rp.Value.IsSet);
                if (rpSetCount != 1) {
                    if (rpSetCount > 0) {
                        ve.AppendErrorMessage("Maximal einer der Parameter " + string.Join(", ",
                          redundantParams.Select(rp => rp.Name))
                          + " soll angegeben werden!");
                    } else { // None of them set
                        // Equivalent to "some member is mandatory", the same condition as in
                        // RedundantParamsEnteredCorrectly.
                        if (!redundantParams.All(rp => !MandatoryParams.Contains(rp.Name))) {
                            ve.AppendErrorMessage("Mindestens einer der Parameter " + string.Join(", ",
                                               redundantParams.Select(rp => rp.Name))
                                           + " muss angegeben werden!");

                        }
                    }
                }
            }
        }

        protected void AddMandatoryParam(string valueName, ValueMb value) {
            // Assigning by name replaces an earlier registration with the same name instead of
            // adding a duplicate.
            MandatoryParams[valueName] = new NamedMbParameter(valueName, value);
        }

        protected void AddRedundantParam(string valueName, ValueMb value, int id = 0) {
            RedundantParams[valueName] = new NamedMbParameter(valueName, value, id);
        }

        protected void AddHilfsergebnis(string valueName, decimal value) {
            Hilfsergebnisse[valueName] = new MbFormelHilfsergebnis(valueName, value);
        }
    }
}
