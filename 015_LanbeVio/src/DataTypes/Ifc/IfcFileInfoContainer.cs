/*
 * Records which file was read and with which rule-file settings: the rule file's name and its
 * three flags for reading unknown entities, property sets and properties. The collection copies
 * each container.
 */
using LanbeVio.Logics.Ifc.Import;
using System.IO;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcFileInfoContainer : IAvaCollectionItem
    {
        public string FilePath;

        public string AvaRul;
        public bool ReadUnknownEntities;
        public bool ReadUnknownPropertySets;
        public bool ReadUnknownProperties;

        public string FileName
        {
            get
            {
                // A null path yields "", and only the name without its folder is used, so Index
                // ignores the folder.
                return Path.GetFileName(FilePath ?? "");
            }
        }
        public string Index { get { return FileName; } }

        public IfcFileInfoContainer(string filePath = "", AvaRuleFile avaRul = null)
        {
            FilePath = filePath;
            // A null rule file is replaced by a new default AvaRuleFile whose name and flags are
            // copied. Only the name is kept, not the object.
            avaRul ??= new AvaRuleFile();
            AvaRul = avaRul.Name;
            ReadUnknownEntities = avaRul.ReadUnknownEntities;
            ReadUnknownPropertySets = avaRul.ReadUnknownPropertySets;
            ReadUnknownProperties = avaRul.ReadUnknownProperties;
        }

        public IfcFileInfoContainer(IfcFileInfoContainer ifc)
        {
            FilePath = ifc.FilePath;
            AvaRul = ifc.AvaRul;
            ReadUnknownEntities = ifc.ReadUnknownEntities;
            ReadUnknownPropertySets = ifc.ReadUnknownPropertySets;
            ReadUnknownProperties = ifc.ReadUnknownProperties;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (!(item is IfcFileInfoContainer o)) return false;
            // Equality uses the full path and the rule name but not the three flags, while Index
            // uses only the file name.
            return FilePath == o.FilePath && AvaRul == o.AvaRul;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(FilePath);
        }
    }

    public class IfcFileContainerCol : AvaCollection<IfcFileInfoContainer>
    {
        protected override AvaCollection<IfcFileInfoContainer> GetCollectionConstructor()
        {
            return new IfcFileContainerCol();
        }

        protected override IfcFileInfoContainer Copy(IfcFileInfoContainer item)
        {
            return new IfcFileInfoContainer(item);
        }

        public IfcFileContainerCol() : base(true) { }
    }
}
