using System.Resources;

/// <summary>
/// The string table of the user interface: Class0.resx (English, also used for Russian) and
/// Class0.zh-CHS.resx (Chinese), chosen by the thread's UI culture.
/// </summary>
internal static class Class0
{
    public static ResourceManager GetResourceManager()
    {
        return new ResourceManager(typeof(Class0));
    }
}
