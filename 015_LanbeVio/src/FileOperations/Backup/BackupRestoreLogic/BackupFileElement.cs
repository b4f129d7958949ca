/*
 * Backup entry for element files. It reads the file into a new element collection, counting the
 * elements and taking the first element's name for the name column.
 */
using System;
using System.Linq;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal.Elements;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileElement : BackupFile
    {
        public string Name;

        public override bool ShowNameCol => true;

        public override string CountHeaderText => "Elemente";

        public BackupFileElement(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.Element;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFileElement(file, dt, timeDiff);
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            var elementeLoader = new ElementeLoader(dc, ae);
            var elementCollection = new ElementCollection();
            elementeLoader.ReadElementFile(FilePath, elementCollection, false);
            Count = elementCollection.Count;
            // An empty collection, or a first element with a null name, gives an empty string
            // rather than null.
            Name  = elementCollection.FirstOrDefault()?.Name ?? "";
        }
    }
}
