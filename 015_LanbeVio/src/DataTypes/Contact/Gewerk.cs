/*
 * Models a trade as an id plus a description, and a collection of trades that may hold a default
 * entry with an empty id and the text "Alle". Trades round-trip through a text form for Excel.
 * Each trade is written as id|description, and the collection joins trades with semicolons,
 * skipping empty ids. ImportFromExcelString parses that text back and adds unknown trades both to
 * this collection and to the ContactManager. It reports additions and changed descriptions through
 * AvaError and returns a new collection of the parsed trades.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Contact
{
    [Serializable]
    public class Gewerk : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Id;
        public string Bezeichnung;

        public const string DefaultText = "Alle";

        public Gewerk(string id, string bezeichnung)
        {
            this.Id = id;
            this.Bezeichnung = bezeichnung;
        }

        public Gewerk()
        {
        }

        public Gewerk(Gewerk g)
            : this(g.Id, g.Bezeichnung)
        {
        }

        /// <summary>
        /// Only Id counts here, so the default entry and any trade that has a description but no Id
        /// are empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(this.Id);
        }

        public string Index => this.Id;

        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is Gewerk gewerk && this.Id == gewerk.Id && this.Bezeichnung == gewerk.Bezeichnung;
        }

        public string ManagerUiKeyCol
        {
            get => this.Id;
            set => this.Id = value;
        }

        public string ManagerUiDataCol
        {
            get => this.Bezeichnung;
            set => this.Bezeichnung = value;
        }

        public override string ToString()
        {
            // Id "24" with Bezeichnung "Fliesenleger" gives "24 - Fliesenleger"; an empty or null
            // Id gives DefaultText regardless of the description.
            return string.IsNullOrEmpty(this.Id) ? DefaultText : this.Id + " - " + this.Bezeichnung;
        }

        public string ToExcelExportString()
        {
            return this.Id + "|" + this.Bezeichnung;
        }

        public static Gewerk FromExcelExportString(string s)
        {
            // The first '|' separates id from description. A missing separator (-1), or one at
            // position 0 (an empty id), gives null, so "|Alle" is not parsed.
            int length = s.IndexOf('|');
            if (length <= 0)
                return null;
            var id = s.Remove(length);
            var bezeichnung = "";
            // The separator lies inside s, so this condition always holds. "07|" gives an empty
            // description, and "07|a|b" gives "a|b".
            if (length + 1 <= s.Length)
                bezeichnung = s.Substring(length + 1);
            return new Gewerk(id, bezeichnung);
        }
    }

    [Serializable]
    public class GewerkeCollection : AvaCollection<Gewerk>
    {
        /// <summary>
        /// With initDefault, the entry with an empty Id and description "Alle" goes straight into
        /// the dictionary under key "".
        /// </summary>
        public GewerkeCollection(bool initDefault = true)
            : base(true)
        {
            this.IgnoreEmptyKeyInCopy = true;
            if (!initDefault)
                return;
            var gewerk = new Gewerk("", "Alle");
            this.Dictionary.Add("", gewerk);
        }

        public GewerkeCollection(AvaCollection<Gewerk> gewerkeCol)
            : base(gewerkeCol)
        {
            this.IgnoreEmptyKeyInCopy = true;
        }

        protected override AvaCollection<Gewerk> GetCollectionConstructor()
        {
            return new GewerkeCollection(true);
        }

        protected override Gewerk Copy(Gewerk item)
        {
            return new Gewerk(item);
        }

        public void InitDefaultGewerke()
        {
            foreach (var keyValuePair in new Dictionary<int, string>()
            {
                {
                  1,
                  "Baumeister"
                },
                {
                  21,
                  "Schwarzdecker"
                },
                {
                  22,
                  "Dachdecker"
                },
                {
                  23,
                  "Bauspengler"
                },
                {
                  24,
                  "Fliesenleger"
                },
                {
                  28,
                  "Steinmetz"
                },
                {
                  31,
                  "Schlosser"
                },
                {
                  36,
                  "Zimmermeister/Holzbau"
                },
                {
                  37,
                  "Tischler"
                },
                {
                  39,
                  "Trockenbau"
                },
                {
                  42,
                  "Glaserarbeiten"
                },
                {
                  46,
                  "Maler"
                },
                {
                  47,
                  "Tapezierer"
                },
                {
                  50,
                  "Bodenleger"
                },
                {
                  58,
                  "Landschaftsbau"
                }
            })
            {
                // The numeric keys are formatted with two digits, so 1 becomes "01". Entries for
                // which Contains is true are not added again.
                var gewerk = new Gewerk(keyValuePair.Key.ToString("00"), keyValuePair.Value);
                if (!this.Contains(gewerk))
                    this.Add(gewerk);
            }
        }

        public string GetExcelExportString()
        {
            // The result is "" for an empty collection and also when only the default entry
            // exists; otherwise it looks like "01|Baumeister;24|Fliesenleger".
            if (this.Count == 0)
                return "";
            var stringBuilder = new StringBuilder();
            foreach (var gewerk in this.Dictionary.Values)
            {
                if (!string.IsNullOrEmpty(gewerk.Id))
                {
                    if (stringBuilder.Length > 0)
                        stringBuilder.Append(";");
                    stringBuilder.Append(gewerk.ToExcelExportString());
                }
            }

            return stringBuilder.ToString();
        }

        public GewerkeCollection ImportFromExcelString(string excelContent, ContactManager cm, AvaError ae)
        {
            var gewerkeCollection = new GewerkeCollection(false);
            // Empty segments from doubled or trailing semicolons are dropped, and segments without
            // a usable id are skipped without any report.
            string[] strArray = excelContent.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (var index = 0; index < strArray.Length; ++index)
            {
                var s = strArray[index];
                var gewerk1 = Gewerk.FromExcelExportString(s);
                if (gewerk1 != null)
                {
                    // An unknown id is added both here and to the contact manager and reported as
                    // information. The lookup below then reads the entry stored under that Index.
                    if (!this.Dictionary.ContainsKey(gewerk1.Index))
                    {
                        this.Add(gewerk1);
                        cm.AddGewerk(gewerk1);
                        ae.OnError("Datenübernahme Excel", ErrorType.Information, "Gewerk '{0}' wurde hinzugefügt!", s);
                    }

                    // A known id with a different description raises a warning naming the old and
                    // new trade. UpdateGewerk runs for every parsed trade whether it changed or
                    // not, and the returned collection holds the parsed trades.
                    var gewerk2 = this.Dictionary[gewerk1.Index];
                    if (!gewerk2.IsEqual(gewerk1))
                        ae.OnError("Datenübernahme Excel", ErrorType.Warning, "Gewerk '{0}' wurde auf '{1}' gesetzt", gewerk2, gewerk1);
                    gewerkeCollection.Add(gewerk1);
                    cm.UpdateGewerk(gewerk2, gewerk1);
                }
            }

            return gewerkeCollection;
        }
    }
}
