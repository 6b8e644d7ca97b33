/// <summary>
/// One DTMF contact, a name and a code, filled by decodeContactDTMF.
/// </summary>
public struct ContactDTMFForm
{
    public string DTMFName;
    public string DTMFCode;
}
