/*
 * Holds descriptive data about a file: name, program system and version, and creation date, with
 * copy and comparison support.
 */
using System;

namespace LanbeVio.DataTypes.Project.Export
{
    [Serializable]
    public class FileMetadaten
    {
        public AvaDateTime CreationDate;
        public string FileName;
        public string ProgramSystem;
        public string ProgramVersion;

        public FileMetadaten()
        {
            CreationDate = new AvaDateTime(true);
        }

        public FileMetadaten(FileMetadaten fm)
        {
            FileName = fm.FileName;
            ProgramSystem = fm.ProgramSystem;
            ProgramVersion = fm.ProgramVersion;
            // The creation date is copied into a new AvaDateTime, so the copy doesn't share it
            // with the source.
            CreationDate = new AvaDateTime(fm.CreationDate);
        }

        public bool IsEqual(FileMetadaten fm)
        {
            // All four fields must match; the date comparison passes false to AvaDateTime.IsEqual.
            return FileName == fm.FileName
                   && ProgramSystem == fm.ProgramSystem
                   && ProgramVersion == fm.ProgramVersion
                   && CreationDate.IsEqual(fm.CreationDate, false);
        }
    }
}
