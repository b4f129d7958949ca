using System.Collections.Generic;

namespace DalneTra.Core {
  /// <summary>
  /// Maps ids from the file to database ids; 0 means no entry.
  /// </summary>
  public class IfcIdMapping {

    private readonly Dictionary<long, int> dict = new Dictionary<long, int>();

    // Mapping im Dictionary speichern, falls es noch nicht gespeichert wurde
    // karte FileId-->ObjId
    public void AddMapping(long fileid, int dbid) {
      if (!dict.ContainsKey(fileid)) dict.Add(fileid, dbid);
    }

    /// <summary>
    /// Ids of zero or less and unknown ids all give 0.
    /// </summary>
    public int GetMapping(long fileid) {
      int x = 0;
      // achtung 0 ist reserviert fuer NULL
      if ((fileid > 0) && (!dict.TryGetValue(fileid, out x))) x = 0;
      return x;
    }

  }
}
