/*
 * One message entry with place prefixes, severity and XML flag, plus the collection that holds
 * entries for AvaError. The collection keys entries by Index, so an entry with the same type,
 * prefix, XML flag and message as an existing one is not added again, and empty or null entries
 * are rejected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace LanbeVio.DataTypes.Error
{
    public class ErrorData : IErrorContent, IAvaCollectionItem, IAvaSortOrder
    {
        #region IErrorStructure

        public string Prefix { get; set; }
        public string Prefix2 { get; set; }

        public virtual string Message { get; set; }

        public ErrorType Type { get; set; }
        public string Place => Prefix;
        public string Place2 => Prefix2;
        public string Error => Message;
        public bool IsAutoCorrectable { get; set; }
        public bool IsXml { get; set; }

        #endregion IErrorStructure

        #region Collection Interface

        /// <summary>
        /// Prefix2 is not part of the key, so two entries differing only in Prefix2 share it and
        /// the second is dropped by Add, although IsEqual tells them apart.
        /// </summary>
        public virtual string Index => Type + "|" + Prefix + "|" + IsXml + "|" + Message;

        #endregion

        public string AlternativeSortOrder => Prefix + "|" + Message + "|" + IsXml;

        #region Constructors

        public ErrorData(string prefix, ErrorType type, string message, bool isXml = false, string prefix2 = null)
        {
            Prefix = prefix;
            Prefix2 = prefix2;
            Message = message;
            Type = type;

            // Every type except Error and Fatal starts as auto-correctable.
            IsAutoCorrectable = type != ErrorType.Error && type != ErrorType.Fatal;
            IsXml = isXml;

            Prefix2 = prefix2;
        }

        /// <summary>
        /// Field-by-field copy, used by the collection's Copy override.
        /// </summary>
        public ErrorData(ErrorData ed)
        {
            Prefix = ed.Prefix;
            Prefix2 = ed.Prefix2;
            Message = ed.Message;
            Type = ed.Type;
            IsAutoCorrectable = ed.IsAutoCorrectable;
            IsXml = ed.IsXml;
        }

        #endregion Constructors

        #region Methods

        public virtual bool IsEmpty()
        {
            return string.IsNullOrEmpty(Message);
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not ErrorData ed)
                return false;

            return Type == ed.Type
                   && Message == ed.Message
                   && Prefix == ed.Prefix
                   && Prefix2 == ed.Prefix2
                   && IsXml == ed.IsXml;
        }

        #endregion Methods

        public override string ToString()
        {
            return $"[{Type}] {Prefix} {Message}";
        }
    }

    public class ErrorDataCollection : AvaCollection<ErrorData>
    {
        public ErrorDataCollection() : base(true)
        {
        }

        /// <summary>
        /// Goes through Add, so empty entries and duplicates by Index are dropped.
        /// </summary>
        public void AppendError(ValidationError ve)
        {
            if (ve.IsEmpty()) return;
            Add(ve);
        }

        /// <summary>
        /// Writes straight into Dictionary, so an entry with the same Index is replaced instead of
        /// kept.
        /// </summary>
        public void AppendError(PriceInputError pce)
        {
            if (pce == null || pce.IsEmpty()) return;
            Dictionary[pce.Index] = pce;
        }

        /// <summary>
        /// Removes at most one entry: the first PriceInputError whose entered price refers to the
        /// given position.
        /// </summary>
        public void RemoveError(Pos.Position pos)
        {
            ErrorData ed = Dictionary.Values.Where(ve => ve is PriceInputError).FirstOrDefault(pce => ((PriceInputError)pce).EnteredPrice.ReferencePos == pos);
            if (ed != null) Remove(ed);
        }

        public void AppendError(ErrorDataCollection veCollectionAddition)
        {
            if (veCollectionAddition.Count == 0) return;

            foreach (ErrorData ed in veCollectionAddition)
                Add(ed);
        }

        public string PrintErrors()
        {
            bool isfirst = true;
            StringBuilder retVal = new();
            foreach (ErrorData ed in Dictionary.Values)
            {
                if (!isfirst) retVal.Append("\r\n");
                retVal.Append(ed.Message);

                isfirst = false;
            }

            return retVal.ToString();
        }

        /// <summary>
        /// An empty collection counts as correctable; any entry with Type not above Warning in the
        /// enum's values passes regardless of its flag.
        /// </summary>
        public bool IsAutoCorrectable
        {
            get
            {
                if (Dictionary.Count == 0)
                    return true;

                return Dictionary.Values.All(ve => ve.Type <= ErrorType.Warning || ve.IsAutoCorrectable);
            }
        }

        /// <summary>
        /// Matches AvaError.IsSuccessful(false): any Error or Fatal entry fails.
        /// </summary>
        public bool IsSuccessful => Dictionary.Values.All(ve => ve.Type != ErrorType.Error && ve.Type != ErrorType.Fatal);

        /// <summary>
        /// Null, empty and duplicate-Index entries are ignored, which keeps every key unique.
        /// </summary>
        public override void Add(ErrorData item)
        {
            if (item == null || item.IsEmpty())
                return;

            if (!Dictionary.ContainsKey(item.Index))
                base.Add(item);
        }

        public void AddRange(IEnumerable<ErrorData> edList)
        {
            foreach (var ed in edList)
            {
                Add(ed);
            }
        }

        public void Merge(ErrorDataCollection ed)
        {
            foreach (ErrorData data in ed)
            {
                Add(data);
            }
        }

        protected override AvaCollection<ErrorData> GetCollectionConstructor() => new ErrorDataCollection();

        protected override ErrorData Copy(ErrorData item) => new ErrorData(item);
    }
}
