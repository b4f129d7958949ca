using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanbeVio.Config;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Preis.Kostengruppe
{
    /// <summary>
    /// single (xkg processed) repositoryservice file which contains information of kostengruppen
    /// </summary>
    public class KostengruppenFile : IManageableAvaCollectionItem
    {
        public static string FileExtension = ".KGR";
        public string Bezeichnung;

        public int[] Gliederung;
        public bool GotUpdated;
        public KostengruppeCollection KgDictionary;
        private readonly string _pricePath;

        /// <summary>
        /// string value of the gliederung array (int1,int2,int3)->(2,3,3)->"233"
        /// </summary>
        public string GliederungString => string.Join("", Gliederung);

        public string FilePath => Path.ChangeExtension(Path.Combine(_pricePath, Bezeichnung), FileExtension);

        public KostengruppenFile()
        {
        }


        public KostengruppenFile(string pricePath, string bezeichnung, int[]? gld = null)
        {
            _pricePath = pricePath;
            Bezeichnung = bezeichnung;
            // Without a structure three zero levels are used.
            Gliederung = gld ?? new int[3];
            KgDictionary = new KostengruppeCollection();
            GotUpdated = false;
        }

        public KostengruppenFile(KostengruppenFile kgf) : this(kgf._pricePath, kgf.Bezeichnung)
        {
            GotUpdated = kgf.GotUpdated;
            // Copies into the fresh array made by the chained constructor, so the two instances
            // share no structure array.
            Array.Copy(kgf.Gliederung, Gliederung, kgf.Gliederung.Length);
            KgDictionary = (KostengruppeCollection)kgf.KgDictionary.ItemCopy();
        }

        /// <summary>
        ///     Constructor setting the instance with a fileContent (set of key:value pairs <kgString:bezeichnung>) and
        ///     an optional gliederung array
        /// </summary>
        /// <param name="fileContent">set of key:value pairs <kgString:bezeichnung></param>
        /// <param name="bezeichnung">corresponding name of the repository kostengruppe file</param>
        /// <param name="gld">optional gliederung array, if none set a default gliederung will be analysed</param>
        public KostengruppenFile(Dictionary<string, string> fileContent, string pricePath, string bezeichnung, int[]? gld = null)
        {
            _pricePath = pricePath;
            Bezeichnung = bezeichnung;
            GotUpdated = false;
            KgDictionary = new KostengruppeCollection();
            // An explicit structure takes precedence over one inferred from the key lengths.
            Gliederung = gld ?? SetGliederungfromFileContent(fileContent);

            foreach (var kvp in fileContent)
            {
                var currKg = new Kostengruppe(kvp.Key, kvp.Value, Gliederung);
                // Keys that map to the same number after splitting keep only the first entry.
                if (!KgDictionary.Contains(currKg))
                    KgDictionary.Add(currKg);
            }
        }

        /// <summary>
        ///     analyses the current fileContent and compares the length of kg strings to get back an integer array with the glied
        ///     erungslevels
        /// </summary>
        /// <returns>levellength array with 3 strings of the lengths of the current kgStrings (not the levels)</returns>
        private static int[] SetGliederungfromFileContent(Dictionary<string, string> fileContent)
        {
            var lengths = new int[3];
            // Collects up to three distinct key lengths; lengths equal to a slot still at zero are
            // skipped too.
            foreach (var currentLength in fileContent.Select(kg => kg.Key.Length)
                         .Where(currentLength => currentLength != lengths[0] && currentLength != lengths[1] && currentLength != lengths[2]))
            {
                if (lengths[0] == 0)
                {
                    lengths[0] = currentLength;
                    continue;
                }
                if (lengths[1] == 0)
                {
                    lengths[1] = currentLength;
                    continue;
                }
                if (lengths[2] == 0)
                {
                    lengths[2] = currentLength;
                    continue;
                }

                // A fourth distinct key length cannot be mapped to three levels.
                throw new ArgumentException("Analyse der Gliederung fehlgeschlagen - zu viele Ebenen");
            }

            // Sorts ascending with unused zero slots last, so the filled lengths come first.
            Array.Sort(lengths, new AscButZeroMax());

            // Turns cumulative lengths into per-level lengths, e.g. 1,3,5 become 1,2,2; level 3 is
            // reduced first while level 2 still holds its full length.
            if (lengths[2] != 0)
                lengths[2] -= lengths[1];
            if (lengths[1] != 0)
                lengths[1] -= lengths[0];

            return lengths;
        }

        /// <summary>
        ///     Analyses the gliederung array for all the lengths of the different levels relativ to the top level and returns
        ///     this
        /// </summary>
        /// <param name="includeZero">flag to decide if 0 should be included in the resulting integer array</param>
        /// <param name="gliederung">array with the gliederungsLevels (2,3,3)</param>
        /// <returns>resulting integer array with valid kg String lengths [0,2,5,8]</returns>
        public static List<int> GetGliederungsLengths(int[] gliederung, bool includeZero)
        {
            // Builds cumulative lengths from 0, e.g. [2,3,3] gives 0,2,5,8; a zero level adds no
            // duplicate.
            var gliederungsLengths = new List<int> { 0 };
            foreach (var level in gliederung)
            {
                if (!gliederungsLengths.Contains(level + gliederungsLengths.Last()))
                    gliederungsLengths.Add(level + gliederungsLengths.Last());
            }
            // If only 0 is present it stays, so Last() in GetGliederungsQuersumme always has an
            // element.
            if (gliederungsLengths.Count > 1 && !includeZero)
                gliederungsLengths.Remove(0);

            return gliederungsLengths;
        }

        /// <summary>
        ///     Converts the gliederung string into the array of the level lengths
        /// </summary>
        /// <param name="gliederung">the gliederung string (e.g. "233")</param>
        /// <returns>resulting integer array with the kg level lengths (e.g. [2,3,3])</returns>
        public static int[] GliederungStringToArray(string gliederung)
        {
            var gliederungsArray = new int[3];
            for (var i = 0; i < 3; i++)
            {
                // Each character is read as one digit, so a level can be at most 9 long; missing
                // positions stay zero.
                if (gliederung.Length > i)
                    gliederungsArray[i] = ConvertUtils.StringToInt(gliederung[i].ToString(), null);
            }
            return gliederungsArray;
        }

        /// <summary>
        ///     Analyses the gliederung array and retruns the complete length of the kgString.
        /// </summary>
        /// <param name="gliederung">the gliederung set for the kostengruppe file(2,3,3)</param>
        /// <returns>the complete length of the kgString (e.g 8)</returns>
        public static int GetGliederungsQuersumme(int[] gliederung)
            => GetGliederungsLengths(gliederung, false).Last();

        public string Index => Bezeichnung;

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not KostengruppenFile kgf)
                return false;
            return Bezeichnung == kgf.Bezeichnung && Gliederung.SequenceEqual(kgf.Gliederung);
        }

        public bool IsValidGldLength(int length, bool includeZero)
            => GetGliederungsLengths(Gliederung, includeZero).Contains(length);
        public string ManagerUiKeyCol
        {
            get => Bezeichnung;
            set => Bezeichnung = value;
        }
        public string ManagerUiDataCol
        {
            get => GliederungString;
            set => Gliederung = GliederungStringToArray(value);
        }

        public override string ToString()
            => Bezeichnung;

        /// <summary>
        /// Sorts ascending but treats zero as larger than every value.
        /// </summary>
        private class AscButZeroMax : IComparer<int>
        {
            int IComparer<int>.Compare(int a, int b)
            {
                if (a == b) return 0;
                if (b == 0 || a < b) return -1;
                return 1;
            }
        }
    }

    /// <summary>
    /// dictionary of all valid kostengruppen files form the repositoryservice folder or the current project
    /// </summary>
    public class KostengruppenFileCollection : AvaCollection<KostengruppenFile>
    {
        public KostengruppenFileCollection() : base(true)
        {
        }

        protected override AvaCollection<KostengruppenFile> GetCollectionConstructor()
            => new KostengruppenFileCollection();

        protected override KostengruppenFile Copy(KostengruppenFile item)
            => new(item);
    }
}
