/*
 * Describes one segment of a position-number structure as a length plus the allowed character
 * classes. The flags are set from a content type, inferred from sample text or widened by
 * SetMinimumRestriction. They then decide the placeholder display, the default value and the
 * padding character used when a number is fitted to the segment's length.
 */
using LanbeVio.Logics;
using System.Linq;

namespace LanbeVio.DataTypes.Lb
{
  [Serializable]
  public class PosNumberStructureItem
  {
    public int Length;
    public bool AllowNumbers;
    public bool AllowUpper;
    public bool AllowLower;
    public bool AllowSpecialSigns;

    public PosNumberStructureItem()
    {
      Length = 0;
      AllowNumbers = false;
      AllowUpper = false;
      AllowLower = false;
      AllowSpecialSigns = false;
    }

    public PosNumberStructureItem(PosNumberStructureItem psi)
    {
      Update(psi);
    }

    public void Update(PosNumberStructureItem psi)
    {
      Length = psi.Length;
      AllowNumbers = psi.AllowNumbers;
      AllowUpper = psi.AllowUpper;
      AllowLower = psi.AllowLower;
      AllowSpecialSigns = psi.AllowSpecialSigns;
    }

    /// <summary>
    /// Content types not listed here leave every class disallowed.
    /// </summary>
    public PosNumberStructureItem(int length, LbStructureContentType type)
    {
      Length = length;
      switch (type)
      {
        case LbStructureContentType.Numeric:
          AllowNumbers = true;
          break;
        case LbStructureContentType.Capitals:
          AllowUpper = true;
          break;
        case LbStructureContentType.NumericOrCapitals:
          AllowUpper = true;
          AllowNumbers = true;
          break;
        case LbStructureContentType.Letters:
          AllowLower = true;
          AllowUpper = true;
          break;
      }
    }

    public bool IsEqual(PosNumberStructureItem pnsi)
    {
      return Length == pnsi.Length && AllowNumbers == pnsi.AllowNumbers && AllowUpper == pnsi.AllowUpper && AllowLower == pnsi.AllowLower && AllowSpecialSigns == pnsi.AllowSpecialSigns;
    }

    /// <summary>
    /// Flags are only switched on, never off. Example: "A1-" allows upper case, numbers and special
    /// signs.
    /// </summary>
    public void SetContentRulesByContent(string s)
    {
      if (s.Any(char.IsUpper))
        AllowUpper = true;
      if (s.Any(char.IsNumber))
        AllowNumbers = true;
      if (s.Any(char.IsLower))
        AllowLower = true;
      if (s.Any(c => !char.IsLetterOrDigit(c))) // special chars
        AllowSpecialSigns = true;
    }

    /// <summary>
    /// Upper case takes precedence over lower case. Example: Length 3 with upper case allowed gives
    /// "WWW", and digits only gives "777".
    /// </summary>
    public string GetDisplayString()
    {
      if (Length == 0)
        return "";
      string str;
      if (AllowUpper)
        str = new string('W', Length);
      else if (AllowLower)
        str = new string('w', Length);
      else
        str = new string('7', Length);
      return str;
    }

    public string GetStructureDefaultValue()
    {
      var number = "";
      if (Length == 0)
        return number;
      // Example: Length 4 gives "0000".
      if (AllowNumbers)
        number = 0.ToString("d" + Length);
      else if (AllowUpper)
      {
        // The first character of the result is repeated until the segment's length is reached.
        number = ConvertUtils.CapitalLetterFromNumber(1);
        while (number.Length < Length)
          number = number + number[0];
        if (number.Length > Length)
          number = number.Substring(Length);
      }
      return number;
    }

    public string FillNumber(string currentNumber, bool fillFront)
    {
      return ConvertUtils.StringToExactLength(currentNumber, Length, GetFiller(), fillFront);
    }

    /// <summary>
    /// Allowing numbers always gives '0'. The same holds when no class is allowed at all.
    /// </summary>
    private char GetFiller()
    {
      if (!AllowNumbers)
      {
        if (AllowUpper)
          return 'A';
        if (AllowLower)
          return 'a';
      }
      return '0';
    }

    /// <summary>
    /// Guarantees that at least one class is allowed. Special signs open up all the classes.
    /// </summary>
    public void SetMinimumRestriction()
    {
      if (!AllowUpper && !AllowLower)
        AllowNumbers = true;
      if (AllowSpecialSigns)
        AllowUpper = AllowLower = AllowNumbers = true;
    }
  }
}
