/*
 * Holds a STEP file id together with an optional database index; both values are read-only through
 * the properties.
 */
namespace DalneTra.Core
{
    public class IfcId : IfcBase
    {
        private long fileId;
        private readonly int dbId;

        /// <summary>
        /// dbId stays 0 here, which matches what IfcIdMapping.GetMapping returns for an unknown id.
        /// </summary>
        public IfcId(long fileid)
        {
            fileId = fileid;
        }

        public IfcId(long fileid, int dbid)
        {
            fileId = fileid;
            dbId = dbid;
        }


        public int DbId
        {
            get { return dbId; }
        }

        public long FileId
        {
            get { return fileId; }
        }
    }
}
