/*
 * Lists twelve column display formats, Text (0) through Byte (11), then aliases that each equal
 * one of them, and an extension that groups the numeric ones. Aliases are the same value, so
 * comparisons and IsNumberType treat Decimal exactly as Number2Digits, and Enum.ToString may print
 * any name that shares a value.
 */
namespace LanbeVio.UiControls.DataGrid
{
    /// <summary>
    /// Datenformat Spalte in AVA-Datagrid
    /// </summary>
    public enum AvaDataType
    {
        /// <summary>
        /// Text
        /// </summary>
        Text,
        /// <summary>
        /// n0-Zahl
        /// </summary>
        Number0Digits,
        /// <summary>
        /// n2-Zahl
        /// </summary>
        Number2Digits,
        /// <summary>
        /// n3-Zahl
        /// </summary>
        Number3Digits,
        /// <summary>
        /// n4-Zahl
        /// </summary>
        Number4Digits,
        /// <summary>
        /// Euro-Betrag (2 Stellen)
        /// </summary>
        Euro2Digits,
        /// <summary>
        /// Euro-Betrag (3 Stellen)
        /// </summary>
        Euro3Digits,
        /// <summary>
        /// Prozent (2 Stellen)
        /// </summary>
        Percent2Digits,
        /// <summary>
        /// Ja/Nein
        /// </summary>
        Bool,
        /// <summary>
        /// Bild
        /// </summary>
        Img,
        /// <summary>
        /// Datum
        /// </summary>
        Datum,
        /// <summary>
        /// byte
        /// </summary>
        Byte,

        // Names the screens use for the types above.
        None = Text, String = Text, STRING = Text, _String = Text, StringType = Text, TypeString = Text,
        StringDataType = Text, AvaString = Text, AlString = Text, ShortText = Text, OText = Text, AvaText = Text,
        /// <summary>
        /// IntAsString and DateTimeAsString equal Text (0), so IsNumberType returns false for them.
        /// </summary>
        ALPHA = Text, Alphanumeric = Text, Character = Text, IntAsString = Text, DateTimeAsString = Text,
        Formula = Text, LnRStrWocz = Text, AvaValue = Text,
        /// <summary>
        /// Int, Long and Stk all become Number0Digits (1), the n0 format.
        /// </summary>
        Int = Number0Digits, Integer = Number0Digits, Long = Number0Digits, TypeInt = Number0Digits,
        IntegerResult = Number0Digits, Stk = Number0Digits, TypeUpDown = Number0Digits,
        /// <summary>
        /// Double and Float join Decimal at Number2Digits (2), the n2 format.
        /// </summary>
        Decimal = Number2Digits, _Decimal = Number2Digits, DecimalType = Number2Digits, Double = Number2Digits,
        Float = Number2Digits, Number = Number2Digits, Numeric = Number2Digits, NumberDecimal = Number2Digits,
        NumDec = Number2Digits, DecimalRounded = Number2Digits, DecimalRoundedMin0 = Number2Digits,
        AdjustableNumber = Number2Digits, TypeNumberConsum = Number2Digits, TypeFactor = Number2Digits,
        AmountDecimalNull = Number2Digits,
        Number3 = Number3Digits, Menge = Number3Digits, Mass = Number3Digits, Amount = Number3Digits,
        /// <summary>
        /// Decimal6 and both Menge4D names share value 4, Number4Digits.
        /// </summary>
        Decimal6 = Number4Digits, PositiveMenge4D = Number4Digits, NegativeOrPositiveMenge4D = Number4Digits,
        Currency = Euro2Digits, Monetary = Euro2Digits, TypeMoney = Euro2Digits, Price = Euro2Digits,
        Preis = Euro2Digits, Euro = Euro2Digits, EstPrice = Euro2Digits, Discount = Euro2Digits,
        /// <summary>
        /// PriceEp is the only alias of Euro3Digits (6); Price, Preis and Currency are Euro2Digits
        /// (5).
        /// </summary>
        PriceEp = Euro3Digits,
        Percent = Percent2Digits, Percentage = Percent2Digits, TypePercent = Percent2Digits, AvaPercent = Percent2Digits,
        Boolean = Bool, TypeBool = Bool,
        Image = Img, Bitmap = Img,
        Date = Datum,
        ByteArray = Byte
    }

    /// <summary>
    /// IsNumberType matches seven base values, Number0Digits through Percent2Digits. Their aliases,
    /// such as Menge or Currency, also return true, while Text, Bool, Img, Datum, Byte and their
    /// aliases, such as Formula, return false.
    /// </summary>
    public static class AvaDataTypeExtensions
    {
        /// <summary>
        /// Number, currency and percent types.
        /// </summary>
        public static bool IsNumberType(this AvaDataType type) =>
            type is AvaDataType.Number0Digits or AvaDataType.Number2Digits or AvaDataType.Number3Digits
                or AvaDataType.Number4Digits or AvaDataType.Euro2Digits or AvaDataType.Euro3Digits
                or AvaDataType.Percent2Digits;
    }


}
