using LanbeVio.Config;

namespace LanbeVio;

/// <summary>
/// Folders and rounding digits of the calculation sheets (K2 to K7, Bm).
/// </summary>
public static class KalkGlobals
{
    public static string PathCalcK2;
    public static string PathCalcK3;
    public static string PathCalcK4;
    public static string PathCalcK6;
    public static string PathCalcK7;
    public static string PathCalcBm;

    public static int DigitsK2Zuschlag = 2;
    public static int DigitsK3Preis = 2;
    public static int DigitsK3Zuschlag = 2;
    public static int DigitsK4Preis = 2;
    public static int DigitsK4Zuschlag = 2;
    public static int DigitsK6Preis = 2;
    public static int DigitsK6Zuschlag = 2;
    public static int DigitsK7Rechenzeile = 2;
    public static int DigitsK7Preis = 2;

    /// <summary>
    /// Takes the rounding digits of the program configuration.
    /// </summary>
    public static void InitDigits(ProgramConfig prg)
    {
        DigitsK2Zuschlag = prg.KalkDigitsK2Zuschlag;
        DigitsK3Preis = prg.KalkDigitsK3Preis;
        DigitsK3Zuschlag = prg.KalkDigitsK3Zuschlag;
        DigitsK4Preis = prg.KalkDigitsK4Preis;
        DigitsK4Zuschlag = prg.KalkDigitsK4Zuschlag;
        DigitsK6Preis = prg.KalkDigitsK6Preis;
        DigitsK6Zuschlag = prg.KalkDigitsK6Zuschlag;
        DigitsK7Rechenzeile = prg.KalkDigitsK7Rechenzeile;
        DigitsK7Preis = prg.KalkDigitsK7Preis;
    }

    /// <summary>
    /// Commercial rounding: halves are rounded away from zero.
    /// </summary>
    public static decimal ApplyRounding(decimal value, int digits)
    {
        return Math.Round(value, digits, MidpointRounding.AwayFromZero);
    }
}
