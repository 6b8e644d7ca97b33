using System.Resources;

/// <summary>
/// The string table of the user interface: Strings.resx (English, also used for Russian) and
/// Strings.zh-CHS.resx (Chinese), chosen by the thread's UI culture.
/// </summary>
internal static class Strings
{
    public static ResourceManager GetResourceManager()
    {
        return new ResourceManager(typeof(Strings));
    }
}
