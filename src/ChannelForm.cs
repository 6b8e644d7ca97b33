/// <summary>
/// One channel in display units: frequencies in MHz and the other fields as raw codes.
/// </summary>
public struct ChannelForm
{
    public double dRxFreq;                      //RXFreq
    public double dTxFreq;                      //TXFreq
    public int TxPowerLevel;                    //TX Power 显示  1=>L1, 2=>L2, 3=> L3(1.2W)
    public int BandWidth;                       //带宽 25 kHz　		  0=> 25 kHz     1=> 12.5 kHz
    public int TxToneType;                      //TXtone模式   0~3      0: OFF   1: CTCSS   2: DCS_N  3: DCS_I
    public int TxTone;                          //tone参数       
    public int RxToneType;                      //RXtone模式    0~3    0: OFF   1: CTCSS   2: DCS_N  3: DCS_I
    public int RxTone;                          //RX tone参数      
    public int FreqStep;                        //频率步长 频率步长为" 2,5,6.25,10,12.5,25,30,50,100,125,500" 分别设置是0 ,1,2,3,4,5,6,7,8,9,10 
    public int FreqReverse;                     //频率逆转      0: 正常   1： 反转
    public int Encypt;                          //扰码类型   0 - A , 1 - B 2- C 3- D 4-OFF
    public int BusyNoTx;                        //信道繁忙时禁止发射
    public int PTTId;                           //发射ptt提示标识符0,1,2
    public int DTMFDecode;                      //接收时DTMF解码
    public int AMChan;                          //FM或者AM信道
    public string ChanName;
    /// <summary>
    /// False for unprogrammed memory slots, whose other fields are defaults.
    /// </summary>
    public bool isChanlValid;                   //信道是否为有效信道，为解决取出的数据可能是非正常信道的默认值
}
