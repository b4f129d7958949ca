/*
 * Two internal enums give not_set as the zero default, with TRUE=1 and FALSE=2.
 */
namespace DalneTra.Core
{
    internal enum IfcBooleanEnum
	{
		not_set,
		TRUE,
		FALSE
	}

	/// <summary>
	/// These numbers differ from IfcTransfer.LogicalEnum, where FALSE=0 and TRUE=1, so a plain cast
	/// between the two swaps meanings.
	/// </summary>
	internal enum IfcLogicalEnum
	{
		not_set,
		TRUE,
		FALSE,
		UNKNOWN
	}

}
