/// <summary>
/// Advanced parameters; the flags are checked against their ranges when they are decoded.
/// </summary>
public struct AdvanceParaForm
{
    public int iLimitFreqFlag;      //全球频率解锁YES/NO(数值分别为1/0)  0：OFF	    1： MOTO	    2： BRI	    3： AUS	    4： EU	5： GCC
    public string txtLogoStr1;
    public string txtLogoStr2;
    public int i350MTxFlag;            //350M解锁标志位
    public int iFMFiller;
    public bool bKilled;
    public int i200MTxFlag;           //200M频率段发射开启标识
    public int i500MTxFlag;          //500M频率段发射开启标识
    public string txtAccessPwd;
    /// <summary>
    /// True means the stored bit was 0.
    /// </summary>
    public bool bProhit350M;
    public bool bProhitChanEncrypt;
}
