/// <summary>
/// Pairs two strings, SN_pre and SN_path, with no behavior of its own.
/// </summary>
public struct DeviceDialog
{
    public string SN_pre;
    public string SN_path;
}
