/*
 * Holds a version number that the copy constructor carries over.
 */
#nullable enable

namespace LanbeVio.Config;

[Serializable]
public class ConfigClass
{
	public int Version = 0;

	public ConfigClass()
    {
			
    }

	public ConfigClass(ConfigClass c)
    {
        Version = c.Version;
    }
}
