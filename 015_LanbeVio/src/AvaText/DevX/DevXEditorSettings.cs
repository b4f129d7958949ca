/*
 * Serializable editor display settings, compared by their single whitespace-visibility flag.
 */
using System;

namespace LanbeVio.AvaText.DevX;

[Serializable]
public class DevXEditorSettings
{
	public bool ShowWhiteSpace;

	public bool IsEqual(DevXEditorSettings devXSet)
	{
		// A null devXSet throws, since its field is read directly.
		return ShowWhiteSpace == devXSet.ShowWhiteSpace;
	}
}
