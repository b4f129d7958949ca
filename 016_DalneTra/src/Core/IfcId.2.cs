/*
 * Pairs an id from the file with a database index; the one-argument constructor leaves DbId at 0,
 * the int default.
 */
namespace DalneTra.Core {
  public class IfcId : IfcBase {
    private readonly long _fileId;
    // Datenbank-Ids
    private readonly int _dbId;
    public IfcId(long fileid) { _fileId = fileid; }
    public IfcId(long fileid, int dbid) {
      _fileId = fileid;
      _dbId = dbid;
    }
    public int DbId { get { return _dbId; } }
    public long FileId { get { return _fileId; } }
  }
}
