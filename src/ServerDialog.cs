/// <summary>
/// Host and port settings for the server dialog; the integer fields act as flags.
/// </summary>
public struct ServerDialog
{
    /// <summary>
    /// 公网IP
    /// </summary>
    public string public_host;
    /// <summary>
    /// 公网端口
    /// </summary>
    public int public_port;
    /// <summary>
    /// 本地IP
    /// </summary>
    public string local_host;
    /// <summary>
    /// 本地端口
    /// </summary>
    public int local_port;
    /// <summary>
    /// 是否自动切换到异网模式
    /// </summary>
    public int restart_switch;
    /// <summary>
    /// 是否启用测试模式
    /// </summary>
    public int test;
}
