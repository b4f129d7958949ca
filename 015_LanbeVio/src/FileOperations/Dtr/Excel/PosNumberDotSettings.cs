/*
 * Four flags say whether a dot follows each sub and super level of a position number; the copy
 * constructor and IsEqual both cover all four.
 */
namespace LanbeVio.FileOperations.Dtr.Excel;

[Serializable]
public class PosNumberDotSettings
{
  /// <summary>
  /// By default a dot follows every level except the second sub level.
  /// </summary>
  public bool DotAfterSub2 = false;
  public bool DotAfterSuper2 = true;
  public bool DotAfterSuper1 = true;
  public bool DotAfterSub1 = true;

  public PosNumberDotSettings() {}

  public PosNumberDotSettings(PosNumberDotSettings pds)
  {
    DotAfterSuper2 = pds.DotAfterSuper2;
    DotAfterSuper1 = pds.DotAfterSuper1;
    DotAfterSub1 = pds.DotAfterSub1;
    DotAfterSub2 = pds.DotAfterSub2;
  }

  public bool IsEqual(PosNumberDotSettings ees)
  {
    return
      DotAfterSuper2 == ees.DotAfterSuper2 &&
      DotAfterSuper1 == ees.DotAfterSuper1 &&
      DotAfterSub1 == ees.DotAfterSub1 &&
      DotAfterSub2 == ees.DotAfterSub2;
  }
}
