/*
 * Turns a rule type into its enum name without a leading "Appl" or "Req".
 */
namespace AVALibrary.Ifc.Ids;

public static class EnumExtensions
{
	public static string EnumToString(this FormNewIdsRule.RuleType ruleType)
	{
		string result = ruleType.ToString();
		if (result.StartsWith("Appl"))
		{
			result = result.Substring(4);
		}
		else if (result.StartsWith("Req"))
		{
			result = result.Substring(3);
		}
		// Names with neither prefix are returned unchanged.
		return result;
	}
}
