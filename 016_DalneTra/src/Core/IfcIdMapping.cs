using System.Collections.Generic;

namespace DalneTra.Core
{
    /// <summary>
    /// Maps STEP file ids to database indexes; the first mapping for a file id wins, and lookups
    /// fall back to 0.
    /// </summary>
    public class IfcIdMapping
    {
        private readonly Dictionary<long, int> dict = new Dictionary<long, int>();

        public void AddMapping(long fileid, int dbid)
        {
            // Duplicate file ids are ignored rather than overwritten, so a later AddMapping(7, 5)
            // leaves an earlier 7→2 in place.
            if (!dict.ContainsKey(fileid))
            {
                dict.Add(fileid, dbid);
            }
        }

        public int GetMapping(long fileid)
        {
            int dbid = 0;

            // Zero and negative ids skip the lookup entirely; GetMapping(-3) and GetMapping(99)
            // with no entry both return 0.
            if (fileid > 0)
            {
                if (!dict.TryGetValue(fileid, out dbid))
                {
                    // if we find nothing return dbid = 0;
                    dbid = 0;
                }
            }
            return dbid;    
        }
    }
}
