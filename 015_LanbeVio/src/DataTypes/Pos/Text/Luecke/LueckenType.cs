namespace LanbeVio.DataTypes.Pos.Text.Luecke;

[Serializable]
public class LueckenType : AvaEnumType {

  public LueckenType() {
  }

  private LueckenType(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay) {
  }

  /// <summary>
  /// None is not listed, so it is not offered as a selectable gap type.
  /// </summary>
  public override List<AvaEnumType> AllTypes => [
    Al,
    Ab,
    Bl,
    Bo,
    Rw
  ];

  /// <summary>
  /// Each property returns a new instance.
  /// </summary>
  public static LueckenType None => new("None", "None", "");

  public static LueckenType Al => new("Al", "Ausschreiberlücke", "AL");

  public static LueckenType Ab => new("Ab", "Ausschreiber-Bieterlücke", "AB");

  public static LueckenType Bl => new("Bl", "Bieterlücke", "BL");

  public static LueckenType Bo => new("Bo", "Unechte Bieterlücke", "BO");

  public static LueckenType Rw => new("Rw", "Rechenwert", "RW");

  public override string ToString() => Name;

  public class LueckenInitializer {

    private int _alCount;
    private int _blCount;
    private int _abCount;
    private int _boCount;
    private int _rwCount;

    public LueckenInitializer() {
      _alCount = 0;
      _blCount = 0;
      _abCount = 0;
      _boCount = 0;
      _rwCount = 0;
    }

    /// <summary>
    /// Returns a running number per gap type starting at 1, so the first Al is 1 and the next Al is
    /// 2. An unlisted type such as None returns 0 and counts nothing.
    /// </summary>
    public int TypeToNum(LueckenType lt) {
      int returnValue = 0;
      if (lt == LueckenType.Al) {
        returnValue = ++_alCount;
      } else if (lt == LueckenType.Bl) {
        returnValue = ++_blCount;
      } else if (lt == LueckenType.Ab) {
        returnValue = ++_abCount;
      } else if (lt == LueckenType.Bo) {
        returnValue = ++_boCount;
      } else if (lt == LueckenType.Rw) {
        returnValue = ++_rwCount;
      }

      return returnValue;
    }
  }
}
