/*
 * Contract for mapping enum tokens to string names and back, plus enums for XML node kinds and
 * whitespace modes.
 */
using System;

namespace LanbeVio.FileOperations.AvaXml
{
	#region Publik Interfaces


	public interface ITokenTable
	{
		string ToString ( Enum tokenElem );
		Enum   FromString ( string tokenName );
	}

	public enum NodeType
	{
		NodeUnknown,
		NodeElement,
		NodeAttrib,
		NodeText
	}

	public enum Whitespace
	{
		WsPreserve,
		WsReplace,
		WsCollapse
	}
	#endregion
}
