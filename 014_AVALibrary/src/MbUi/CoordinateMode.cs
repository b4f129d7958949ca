/*
 * Two coordinate modes; the enum's default value is Xy.
 */
namespace AVALibrary.MbUi;

public enum CoordinateMode { Xy, Hs }
