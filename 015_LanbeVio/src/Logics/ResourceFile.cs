/*
 * Describes one translation resource: its name, language, translation content, load and change
 * flags, and the folder it lives in. The file path is built from folder and name. The name also
 * serves as collection index, manager key column and display text, while the language serves as
 * data column and alternative sort key.
 */
using LanbeVio.DataTypes;
using DalneTra;
using System.IO;

namespace LanbeVio.Logics
{
    public class ResourceFile : IManageableAvaCollectionItem, IAvaSortOrder
    {
        public static string FileExtension = ".AVARes";
        private readonly string _resourcePath;

        public string FilePath
        {
            get
            {
                if (_resourcePath == null)
                {
                    return "";
                }

                // ChangeExtension replaces any extension already in the name, so "Main.txt" in
                // folder "res" becomes res/Main.AVARes with the platform separator.
                return Path.ChangeExtension(Path.Combine(_resourcePath, Bezeichnung), FileExtension);
            }
        }

        public ResourceFile()
        {
            _resourcePath = "";
            Bezeichnung = "";
            Content = new LanbeVio.DataTypes.Localization.PrintTranslationCollection();
            LangId = "";
            IsLoaded = false;
            IsChanged = false;
            OriginalIndex = "";
        }

        public ResourceFile(string resourcePath, string bezeichnung) : this()
        {
            _resourcePath = resourcePath;
            Bezeichnung = bezeichnung;
        }

        public const string DefaultResourceName = "Standard";
        /// <summary>
        /// Copies every field; Content goes through ItemCopy and is cast back to the collection
        /// type.
        /// </summary>
        public ResourceFile(ResourceFile rf)
        {
            _resourcePath = rf._resourcePath;
            Bezeichnung = rf.Bezeichnung;
            LangId = rf.LangId;
            Content = (LanbeVio.DataTypes.Localization.PrintTranslationCollection)rf.Content.ItemCopy();
            IsLoaded = rf.IsLoaded;
            IsChanged = rf.IsChanged;
            OriginalIndex = rf.OriginalIndex;
        }

        /// <summary>
        /// Keeps all copied data but points the copy at another folder.
        /// </summary>
        public ResourceFile(ResourceFile rf, string resourcePath) : this(rf)
        {
            _resourcePath = resourcePath;
        }

        public string Index => Bezeichnung;

        public bool IsEqual(IAvaCollectionItem item)
        {
            ResourceFile rl = item as ResourceFile;
            if (rl == null) return false;
            // Equality ignores the folder, IsLoaded and OriginalIndex, so the same resource under
            // a different path compares equal.
            return Bezeichnung == rl.Bezeichnung && LangId == rl.LangId &&
                Content.IsEqual(rl.Content) && rl.IsChanged == IsChanged;
        }

        public string Bezeichnung;
        public string LangId;
        public LanbeVio.DataTypes.Localization.PrintTranslationCollection Content;
        public bool IsLoaded;
        public bool IsChanged;
        public string OriginalIndex;

        public string ManagerUiKeyCol { get => Bezeichnung; set => Bezeichnung = value; }
        public string ManagerUiDataCol { get => LangId; set => LangId = value; }
        /// <summary>
        /// An unnamed resource displays as Standard.
        /// </summary>
        public override string ToString() => !string.IsNullOrEmpty(Bezeichnung) ? Bezeichnung : DefaultResourceName;

        public string AlternativeSortOrder => LangId;
    }
}
