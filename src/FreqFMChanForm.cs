/// <summary>
/// Parallel arrays from decodeRadioFreq, where each index pairs an active flag with its value.
/// </summary>
public struct FreqFMChanForm
{
    public bool[] active;
    public double[] freqFM;
}
