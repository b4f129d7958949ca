/*
 * Describes the layout of a position number as seven levels in fixed order (Lg, Ulg, UUlg, UuUlg,
 * UuuUlg, Grundposition, Folgeposition). Each level is a PosNumberStructureItem whose Length is
 * the number of characters it takes and whose settings limit which characters may appear. A layout
 * is set by one of the presets, by the seven-digit Gliederung string, or by
 * InitFromFullLengthTypeArray, which derives per-level lengths from cumulative ones. The query
 * methods walk the levels in that order, usually skipping zero-length levels, to sum prefix
 * lengths, map between nesting depth and PosTyp, validate one level's text or suggest the next
 * level type. Grundposition and UngeteiltePosition share one item, while Hg and Og have no stored
 * item at all.
 */
using System.Drawing;
using System.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Lb
{
    [Serializable]
    public class LbStructure
    {
        #region Constructors

        /// <summary>
        /// Creates empty items for every level and then lets InitA2063Structure replace all seven,
        /// so a new instance starts with Gliederung "2200021" and AllowFlexibleStructure false.
        /// </summary>
        public LbStructure()
        {
            _lg = new PosNumberStructureItem();
            _ulg = new PosNumberStructureItem();
            _uUlg = new PosNumberStructureItem();
            _uuUlg = new PosNumberStructureItem();
            _uuuUlg = new PosNumberStructureItem();
            _pos = new PosNumberStructureItem();
            _fPos = new PosNumberStructureItem();
            InitA2063Structure();
            IsStructureWrong = false;
        }

        /// <summary>
        /// Builds a new item object from each of lbs's items with the item copy constructor and
        /// takes over both flags; lbs must not be null.
        /// </summary>
        public LbStructure(LbStructure lbs)
        {
            _lg = new PosNumberStructureItem(lbs._lg);
            _ulg = new PosNumberStructureItem(lbs._ulg);
            _uUlg = new PosNumberStructureItem(lbs._uUlg);
            _uuUlg = new PosNumberStructureItem(lbs._uuUlg);
            _uuuUlg = new PosNumberStructureItem(lbs._uuuUlg);
            _pos = new PosNumberStructureItem(lbs._pos);
            _fPos = new PosNumberStructureItem(lbs._fPos);
            AllowFlexibleStructure = lbs.AllowFlexibleStructure;
            IsStructureWrong = lbs.IsStructureWrong;
        }

        #endregion

        #region Properties and fields

        /// <summary>
        /// The seven levels in hierarchy order. A Length of 0 means the level is absent, and most
        /// methods below skip such levels.
        /// </summary>
        private PosNumberStructureItem _lg;
        private PosNumberStructureItem _ulg;
        private PosNumberStructureItem _uUlg;
        private PosNumberStructureItem _uuUlg;
        private PosNumberStructureItem _uuuUlg;
        private PosNumberStructureItem _pos;
        private PosNumberStructureItem _fPos;

        /// <summary>
        /// Copied by the copy constructor and compared in IsEqual. Only the A2063 and B2063 presets
        /// reset it to false.
        /// </summary>
        public bool AllowFlexibleStructure;
        /// <summary>
        /// Copied by the copy constructor but not compared in IsEqual. Only the default constructor
        /// sets it.
        /// </summary>
        public bool IsStructureWrong;

        /// <summary>
        /// Keys are the indexes of GetStructureArray, so ls[key] is the length of the level named
        /// by the value. Hg, Og and UngeteiltePosition have no entry.
        /// </summary>
        private readonly Dictionary<int,PosTyp> _gldPosTypMap = new() 
        {
            { 0, PosTyp.Lg }, 
            { 1, PosTyp.Ulg }, 
            { 2, PosTyp.UUlg }, 
            { 3, PosTyp.UuUlg }, 
            { 4, PosTyp.UuuUlg }, 
            { 5, PosTyp.Grundposition }, 
            { 6, PosTyp.Folgeposition } 
        };
        #endregion


        /// <summary>
        /// Joins the decimal lengths of the seven levels, for example "2200021" for the A2063
        /// layout. The result has seven characters only while every length is below 10.
        /// </summary>
        public string Gliederung
        {
            get => Convert.ToString(_lg.Length) + Convert.ToString(_ulg.Length) + Convert.ToString(_uUlg.Length) +
                   Convert.ToString(_uuUlg.Length) + Convert.ToString(_uuuUlg.Length) + Convert.ToString(_pos.Length) +
                   Convert.ToString(_fPos.Length);

            set
            {
                // Rejects any string that is not exactly seven characters; a null value fails
                // already at value.Length.
                if (value.Length != 7)
                {
                    throw new ArgumentException();
                }
                // Each character is parsed as one level length, and Convert.ToInt32 throws for a
                // non-digit. Every level, Folgeposition included, gets NumericOrCapitals.
                // AllowFlexibleStructure keeps its value.
                _lg = new PosNumberStructureItem(Convert.ToInt32(value.Substring(0, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _ulg = new PosNumberStructureItem(Convert.ToInt32(value.Substring(1, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _uUlg = new PosNumberStructureItem(Convert.ToInt32(value.Substring(2, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _uuUlg = new PosNumberStructureItem(Convert.ToInt32(value.Substring(3, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _uuuUlg = new PosNumberStructureItem(Convert.ToInt32(value.Substring(4, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _pos = new PosNumberStructureItem(Convert.ToInt32(value.Substring(5, 1)),
                    LbStructureContentType.NumericOrCapitals);
                _fPos = new PosNumberStructureItem(Convert.ToInt32(value.Substring(6, 1)),
                    LbStructureContentType.NumericOrCapitals);
            }
        }

        #region Structure

        /// <summary>
        /// Sets lengths 2,2,0,0,0,2,1, which is what IsA2063Gliederung checks for, and allows only
        /// capitals in the Folgeposition.
        /// </summary>
        public void InitA2063Structure()
        {
            _lg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _ulg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _uUlg = new PosNumberStructureItem();
            _uuUlg = new PosNumberStructureItem();
            _uuuUlg = new PosNumberStructureItem();
            _pos = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _fPos = new PosNumberStructureItem(1, LbStructureContentType.Capitals);
            AllowFlexibleStructure = false;
        }

        /// <summary>
        /// Lg is fixed at 2 and UuUlg and UuuUlg stay empty, so the result has the shape that
        /// IsB2063Gliederung accepts as long as ulg+uUlg+pos+fPos is at most 5.
        /// </summary>
        public void InitB2063Structure(int ulg, int uUlg, int pos, int fPos)
        {
            _lg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _ulg = new PosNumberStructureItem(ulg, LbStructureContentType.NumericOrCapitals);
            _uUlg = new PosNumberStructureItem(uUlg, LbStructureContentType.NumericOrCapitals);
            _uuUlg = new PosNumberStructureItem();
            _uuuUlg = new PosNumberStructureItem();
            _pos = new PosNumberStructureItem(pos, LbStructureContentType.NumericOrCapitals);
            _fPos = new PosNumberStructureItem(fPos, LbStructureContentType.Capitals);
            AllowFlexibleStructure = false;
        }

        /// <summary>
        /// Sets lengths 2,2,2,0,0,2,1 with letters in the Folgeposition. Unlike the other presets
        /// it leaves AllowFlexibleStructure as it was.
        /// </summary>
        public void InitBozenRichtpreisStructure()
        {
            _lg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _ulg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _uUlg = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _uuUlg = new PosNumberStructureItem();
            _uuuUlg = new PosNumberStructureItem();
            _pos = new PosNumberStructureItem(2, LbStructureContentType.NumericOrCapitals);
            _fPos = new PosNumberStructureItem(1, LbStructureContentType.Letters);
        }

        /// <summary>
        /// Collects every rule the text breaks into one ValidationError rather than stopping at the
        /// first one. An empty result means the content fits. typ must map to an item in GetItem,
        /// otherwise item.Length throws.
        /// </summary>
        public ValidationError CheckItem(PosTyp typ, string content, string prefix)
        {
            ValidationError ve = new ValidationError { Prefix = prefix };
            PosNumberStructureItem item = GetItem(typ);
            // Null content counts as length 0. For example "ABC" checked against a level of length
            // 2 gives "Vorhanden:3/Erforderlich:2".
            if (item.Length != (content?.Length ?? 0))
                ve.AppendErrorMessage(
                    $"Struktur {typ.FullDisplay} hat die falsche Länge! (Vorhanden:{content?.Length ?? 0}/Erforderlich:{item.Length})");
            // Empty or null content can only fail the length check; the character checks below
            // need actual characters.
            if (string.IsNullOrEmpty(content))
                return ve;
            if (!item.AllowNumbers)
                if (content.Any(char.IsNumber))
                    ve.AppendErrorMessage($"Struktur {typ.FullDisplay} darf keine Zahl beinhalten! ({content})");
            if (!item.AllowUpper)
                if (content.Any(char.IsUpper))
                    ve.AppendErrorMessage($"Struktur {typ.FullDisplay} darf keine Großbuchstaben beinhalten! ({content})");
            if (!item.AllowLower)
                if (content.Any(char.IsLower))
                    ve.AppendErrorMessage($"Struktur {typ.FullDisplay} darf keine Kleinbuchstaben beinhalten! ({content})");
            // Anything that is not a letter or digit counts as a special sign, for example '.',
            // '-' or a space.
            if (!item.AllowSpecialSigns)
                if (!content.All(char.IsLetterOrDigit))
                    ve.AppendErrorMessage($"Struktur {typ.FullDisplay} darf keine Sonderzeichen beinhalten! ({content})");
            return ve;
        }

        public override string ToString()
        {
            return Gliederung;
        }

        /// <summary>
        /// Returns the stored item object itself, so changes to it change this structure.
        /// Grundposition and UngeteiltePosition both give _pos. Hg, Og and any other type give
        /// null.
        /// </summary>
        public PosNumberStructureItem GetItem(PosTyp typ)
        {
            if (typ == PosTyp.Lg)
                return _lg;
            if (typ == PosTyp.Ulg)
                return _ulg;
            if (typ == PosTyp.UUlg)
                return _uUlg;
            if (typ == PosTyp.UuUlg)
                return _uuUlg;
            if (typ == PosTyp.UuuUlg)
                return _uuuUlg;
            if (typ == PosTyp.Grundposition || typ == PosTyp.UngeteiltePosition) return _pos;
            if (typ == PosTyp.Folgeposition) return _fPos;
            return null;
        }

        /// <summary>
        /// Updates the existing item in place instead of replacing it. For a type with no item,
        /// GetItem returns null and the call throws.
        /// </summary>
        public void SetItem(PosTyp typ, PosNumberStructureItem readeLbStructureItem)
        {
            GetItem(typ).Update(readeLbStructureItem);
        }
        /// <summary>
        /// Ermittelt die gesamte Länge der Gliederung von Lg aus bis zum angegebenen Parameter
        /// </summary>
        public int GetStructureTotalLength(PosTyp typ)
        {
            // Relies on the ordering of the PosTyp values: every level up to and including typ
            // adds its length. With 2200021, Grundposition gives 2+2+0+0+0+2 = 6 and Folgeposition
            // gives 7.
            int length = 0;
            if (typ>=PosTyp.Lg)
                length += _lg.Length;
            if (typ>= PosTyp.Ulg)
                length += _ulg.Length;
            if (typ >= PosTyp.UUlg)
                length += _uUlg.Length;
            if (typ >= PosTyp.UuUlg)
                length += _uuUlg.Length;
            if (typ >= PosTyp.UuuUlg)
                length += _uuuUlg.Length;
            if (typ >= PosTyp.Grundposition || typ>=PosTyp.UngeteiltePosition)
                length += _pos.Length;
            if (typ >= PosTyp.Folgeposition)
                length += _fPos.Length;
            return length;
        }

        /// <summary>
        /// Hg and Og always count as 2 characters even though no item stores them. A type with no
        /// level gives 0.
        /// </summary>
        public int GetStructureLength(PosTyp typ)
        {
            if (typ == PosTyp.Hg || typ == PosTyp.Og)
                return 2;
            if (typ == PosTyp.Lg)
                return _lg.Length;
            if (typ == PosTyp.Ulg)
                return _ulg.Length;
            if (typ == PosTyp.UUlg)
                return _uUlg.Length;
            if (typ == PosTyp.UuUlg)
                return _uuUlg.Length;
            if (typ == PosTyp.UuuUlg)
                return _uuuUlg.Length;
            if (typ == PosTyp.Grundposition || typ == PosTyp.UngeteiltePosition)
                return _pos.Length;
            if (typ == PosTyp.Folgeposition)
                return _fPos.Length;
            return 0;
        }

        /// <summary>
        /// Counts the levels that exist above pt: Hg and Og count when the flags are set, the
        /// others count when their length is nonzero. With hg=true, og=false and 2200021, Ulg gives
        /// 1+0+1 = 2. Hg always gives 0.
        /// </summary>
        public int GetLevel(bool hg, bool og, PosTyp pt)
        {
            int result = 0;
            if (pt == PosTyp.Hg)
                return result;
            if (hg)
                result++;
            if (pt == PosTyp.Og)
                return result;
            if (og)
                result++;
            if (pt == PosTyp.Lg)
                return result;
            if (_lg.Length > 0)
                result++;
            if (pt == PosTyp.Ulg)
                return result;
            if (_ulg.Length > 0)
                result++;
            if (pt == PosTyp.UUlg)
                return result;
            if (_uUlg.Length > 0)
                result++;
            if (pt == PosTyp.UuUlg)
                return result;
            if (_uuUlg.Length > 0)
                result++;
            if (pt == PosTyp.UuuUlg)
                return result;
            // Grundposition, Folgeposition and any other type below UuuUlg give -1.
            return -1;
        }

        /// <summary>
        /// Steps down through the levels, using up one unit of level for each one present, and
        /// returns the level where it runs out. Empty levels are never returned. With hg=true,
        /// og=false and 2200021, level 2 gives Lg and level 3 gives Ulg.
        /// </summary>
        public PosTyp GetPosTyp(int level, bool hg, bool og)
        {
            if (hg)
                level--;
            // Hg and Og match with <= so that level 0 or below still resolves. Without the hg
            // flag, level 0 also gives Hg.
            if (level <= 0)
                return PosTyp.Hg;
            if (og)
                level--;
            if (level <= 0)
                return PosTyp.Og;
            if (_lg.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.Lg;
            if (_ulg.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.Ulg;
            if (_uUlg.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.UUlg;
            if (_uuUlg.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.UuUlg;
            if (_uuuUlg.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.UuuUlg;
            if (_pos.Length > 0)
                level--;
            if (level == 0)
                return PosTyp.Grundposition;
            // Any level left over after Grundposition falls to Folgeposition, whatever the
            // Folgeposition length.
            return PosTyp.Folgeposition;
        }

        /// <summary>
        /// Lists the present levels in hierarchy order. UngeteiltePosition is never included, even
        /// though it shares _pos.
        /// </summary>
        public List<PosTyp> GetPopulatedPosTypes()
        {
            List<PosTyp> result = new List<PosTyp>();
            if (_lg.Length>0)
                result.Add(PosTyp.Lg);
            if (_ulg.Length>0)
                result.Add(PosTyp.Ulg);
            if (_uUlg.Length>0)
                result.Add(PosTyp.UUlg);
            if (_uuUlg.Length > 0)
                result.Add(PosTyp.UuUlg);
            if (_uuuUlg.Length > 0)
                result.Add(PosTyp.UuuUlg);
            if (_pos.Length > 0)
                result.Add(PosTyp.Grundposition);
            if (_fPos.Length > 0)
                result.Add(PosTyp.Folgeposition);
            return result;
        }

        /// <summary>
        /// The level is first resolved with GetPosTyp's counting, so it is read in the same way as
        /// there.
        /// </summary>
        public int GetStructureLength(int level, bool hg, bool og)
        {
            return GetStructureLength(GetPosTyp(level, hg, og));
        }

        /// <summary>
        /// True when length equals the cumulative length up to some level. For 2200021 the accepted
        /// lengths are 2, 4, 6 and 7.
        /// </summary>
        public bool IsValidLength(int length)
        {
            if (GetStructureTotalLength(PosTyp.Lg) == length)
                return true;
            if (GetStructureTotalLength(PosTyp.Ulg) == length)
                return true;
            if (GetStructureTotalLength(PosTyp.UUlg) == length)
                return true;
            if (GetStructureTotalLength(PosTyp.UuUlg) == length)
                return true;
            if (GetStructureTotalLength(PosTyp.UuuUlg) == length)
                return true;
            if (GetStructureTotalLength(PosTyp.Grundposition) == length)
                return true;
            return GetStructureTotalLength(PosTyp.Folgeposition) == length;
        }

        /// <summary>
        /// The order matches the keys of _gldPosTypMap, which GetNextPosTypes relies on.
        /// </summary>
        public int[] GetStructureArray()
        {
            return new[]
                {_lg.Length, _ulg.Length, _uUlg.Length, _uuUlg.Length, _uuuUlg.Length, _pos.Length, _fPos.Length};
        }

        /// <summary>
        /// Compares only the lengths; content types and AllowFlexibleStructure are ignored.
        /// </summary>
        public bool IsA2063Gliederung()
        {
            return Gliederung.Equals("2200021");
        }

        /// <summary>
        /// Accepts Lg = 2, UuUlg and UuuUlg empty, and at most 5 characters for the remaining
        /// levels. The A2063 layout also passes: 2+0+2+1 = 5.
        /// </summary>
        public bool IsB2063Gliederung()
        {
            int restOfStrucure = GetStructureLength(PosTyp.Ulg) + GetStructureLength(PosTyp.UUlg) + GetStructureLength(PosTyp.Grundposition) + GetStructureLength(PosTyp.Folgeposition);
            return GetStructureLength(PosTyp.Lg) == 2 && restOfStrucure<=5 && GetStructureLength(PosTyp.UuUlg) == 0 &&
                   GetStructureLength(PosTyp.UuuUlg) == 0;
        }

        /// <summary>
        /// Builds a sample number from each level's display string up to typ and returns its
        /// rendered width in font f, or 0 when nothing was appended.
        /// </summary>
        public int GetPosNumberDisplayLength(Font f, PosTyp typ)
        {
            int result = 0;
            StringBuilder sb = new StringBuilder();
            if (typ >= PosTyp.Lg)
                sb.Append(_lg.GetDisplayString());
            if (typ >= PosTyp.Ulg)
            {
                // The dot is added whenever typ is Ulg or later, even if Ulg has length 0. Only Lg
                // and Ulg are separated.
                sb.Append('.');
                sb.Append(_ulg.GetDisplayString());
            }
            if (typ >= PosTyp.UUlg)
                sb.Append(_uUlg.GetDisplayString());
            if (typ >= PosTyp.UuUlg)
                sb.Append(_uuUlg.GetDisplayString());
            if (typ >= PosTyp.UuuUlg)
                sb.Append(_uuuUlg.GetDisplayString());
            if (typ >= PosTyp.Grundposition)
                sb.Append(_pos.GetDisplayString());
            // Unlike the other levels, which use >=, the Folgeposition text is appended only when
            // typ is exactly Folgeposition.
            if (typ == PosTyp.Folgeposition)
                sb.Append(_fPos.GetDisplayString());
            if (sb.Length > 0)
                result = PrintUtils.GetStringLengthDisplay(sb.ToString(), f);
            return result;
        }

        /// <summary>
        /// Compares all seven items and AllowFlexibleStructure but not IsStructureWrong. ls must
        /// not be null.
        /// </summary>
        public bool IsEqual(LbStructure ls)
        {
            return (_lg.IsEqual(ls._lg)
                    && _ulg.IsEqual(ls._ulg)
                    && _uUlg.IsEqual(ls._uUlg)
                    && _uuUlg.IsEqual(ls._uuUlg)
                    && _uuuUlg.IsEqual(ls._uuuUlg)
                    && _pos.IsEqual(ls._pos)
                    && _fPos.IsEqual(ls._fPos)
                    && AllowFlexibleStructure == ls.AllowFlexibleStructure);
        }

        /// <summary>
        /// Each array element's Length is the cumulative length up to that level. Per-level lengths
        /// are the differences of neighbouring elements. For [2,4,6,7]: FPos = 7-6 = 1, which is
        /// below 2, so Pos = 6-4 = 2 and Ulg = 4-2 = 2, giving 2200021. The array must not be
        /// empty.
        /// </summary>
        public void InitFromFullLengthTypeArray(PosNumberStructureItem[] lengthsAndTypesArray, AvaError ae)
        {
            int counter = lengthsAndTypesArray.Length - 1;
            // _lg becomes the array's first element itself, not a copy, so later changes to
            // _lg.Length also change that element.
            _lg = lengthsAndTypesArray[0];
            _ulg.Length = 0;
            _uUlg = new PosNumberStructureItem();
            _uuUlg = new PosNumberStructureItem();
            _uuuUlg = new PosNumberStructureItem();
            _fPos = new PosNumberStructureItem(lengthsAndTypesArray[counter]);
            if (lengthsAndTypesArray.Length < 2)
            {
                // This must run before _lg.Length = 2, because _lg is arr[0]. A single length of 6
                // becomes Lg 2 and Pos 4. _pos keeps its content type and only gets a new length.
                _pos.Length = lengthsAndTypesArray[0].Length - 2;
                _fPos = new PosNumberStructureItem();
                _lg.Length = 2;
                return;
            }
            // counter now points at the second-to-last element, whose cumulative length is taken
            // off the total.
            _fPos.Length -= lengthsAndTypesArray[--counter].Length;
            // A step shorter than 2 is read as a Folgeposition, but only when at least three
            // elements leave room for a Pos level. For [2,4,6] the step is 2, so it becomes the
            // Pos instead.
            if (_fPos.Length < 2 && lengthsAndTypesArray.Length > 2)
            {
                _pos = new PosNumberStructureItem(lengthsAndTypesArray[counter]);
                _pos.Length -= lengthsAndTypesArray[--counter].Length;
            }
            else
            {
                // The last step becomes the Pos and no Folgeposition remains. For [2,3] the single
                // step of 1 lands here too, because there are only two elements.
                _pos = _fPos;
                _fPos = new PosNumberStructureItem();
            }
            // The remaining elements from index 1 to counter fill Ulg through UuuUlg. With none
            // left, Ulg keeps the length 0 set above.
            for (int j = 1; j <= counter; j++)
            {
                AddToAppropriateStructure(j, lengthsAndTypesArray[j],
                    lengthsAndTypesArray[j].Length - lengthsAndTypesArray[j - 1].Length, ae);
            }
        }

        /// <summary>
        /// Index j picks the level: 1 is Ulg, 2 is UUlg, 3 is UuUlg and 4 is UuuUlg. Each level
        /// gets a copy of psi with the per-level length.
        /// </summary>
        private void AddToAppropriateStructure(int j, PosNumberStructureItem psi, int length, AvaError ae)
        {
            switch (j)
            {
                case 1:
                    _ulg = new PosNumberStructureItem(psi) { Length = length };
                    break;
                case 2:
                    _uUlg = new PosNumberStructureItem(psi) { Length = length };
                    break;
                case 3:
                    _uuUlg = new PosNumberStructureItem(psi) { Length = length };
                    break;
                case 4:
                    _uuuUlg = new PosNumberStructureItem(psi) { Length = length };
                    break;
                // More intermediate levels than UuuUlg cannot be stored. The error is reported
                // through ae and the remaining elements are still processed.
                default:
                    ae.OnError("LB-Struktur", ErrorType.Error, "Positionsnummernstruktur is nicht ermittelbar");
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Das ist ein reinen Übergangsmethode! Diese Methode gibt an welcher Postyp danach am besten wäre
        /// </summary>
        public List<PosTyp> GetNextPosTypes(PosTyp currentType)
        {
            List<PosTyp> posTyps = [];
            int[] ls = GetStructureArray();
            bool wrapped = false;
            // An all-zero layout makes the search loop below endless, so it returns at once.
            // Otherwise at least one nonzero level guarantees that the loop ends.
            if (ls.All(symbol => symbol == 0))
                return [PosTyp.None];  // für den ersten Wert, gibt es keine Struktur
            int levelIndex = -1;
            // A type with no entry in the map (Hg, Og, UngeteiltePosition, None) leaves the index
            // at -1, so the search starts at Lg.
            if (_gldPosTypMap.Any(kvp => kvp.Value == currentType))
                levelIndex = _gldPosTypMap.First(kvp => kvp.Value == currentType).Key;

            // Skips levels of length 0; wrapped records that the search ran past FPos and restarted
            // at Lg.
            do //Ermittelt den nächste G-Gliederungspostyp für aktuelle
            {
                levelIndex++;
                if (levelIndex > 6)
                {
                    wrapped = true;
                    levelIndex = 0;
                }
            } while (ls[levelIndex] == 0);

            // After a wrap every level can follow: Hg, Og and each present level. Without a wrap
            // only the next present level is offered. With 2200021, Ulg is followed by
            // Grundposition, and Folgeposition wraps.
            if (wrapped)
            {
                posTyps.Add(PosTyp.Hg);
                posTyps.Add(PosTyp.Og);
                foreach (var index in _gldPosTypMap)
                {
                    if (ls[index.Key] > 0)
                        posTyps.Add(index.Value);
                }
            }
            else
                posTyps.Add(_gldPosTypMap[levelIndex]);
            // A Grundposition suggestion also allows an UngeteiltePosition, since both use _pos.
            if (posTyps.Contains(PosTyp.Grundposition))
                posTyps.Add(PosTyp.UngeteiltePosition);
            return posTyps;
        }


        /// <summary>
        /// Equal when the levels between the two types are all empty. With 2200021, Ulg and UuuUlg
        /// both give 4.
        /// </summary>
        public bool IsSameStructureLength(PosTyp pt1, PosTyp pt2)
        {
            return GetStructureTotalLength(pt1) == GetStructureTotalLength(pt2);
        }

        /// <summary>
        /// Only present levels are restricted; levels of length 0 keep their item settings.
        /// </summary>
        public void SetMinimumRestrictions()
        {
            if (_lg.Length>0)
                _lg.SetMinimumRestriction();
            if (_ulg.Length>0)
                _ulg.SetMinimumRestriction();
            if (_uUlg.Length>0)
                _uUlg.SetMinimumRestriction();
            if (_uuUlg.Length>0)
                _uuUlg.SetMinimumRestriction();
            if (_uuuUlg.Length>0)
                _uuuUlg.SetMinimumRestriction();
            if (_pos.Length>0)
                _pos.SetMinimumRestriction();
            if (_fPos.Length>0)
                _fPos.SetMinimumRestriction();
        }
    }
}
