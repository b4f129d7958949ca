/*
 * SetValue has one overload for each value kind, keyed by an id and a name, and DoArray takes its
 * array by ref, so the callee may replace it.
 */
#nullable disable
namespace LanbeVio.DataTypes.Mb
{
	public interface IActionMbFormel
	{
		void SetValue(int valueId, string valueName, DecimalMb value);

		void SetValue(int valueId, string valueName, IntMb value);

		void SetValue(int valueId, string valueName, WinkelMb value);

		void SetValue(int valueId, string valueName, CharMb value);

		void DoArray(ref WinkelMb[] arr, IntMb size);

		void DoArray(ref DecimalMb[] arr, IntMb size);

		void DoArray(ref IntMb[] arr, IntMb size);

		void DoArray(ref CharMb[] arr, IntMb size);

		bool DoLine();
	}
}
