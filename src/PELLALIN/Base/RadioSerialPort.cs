/*
 * Talks to the radio over one shared serial port at 38400 baud. Incoming bytes collect in
 * listReadBytes, and whichever kind of unit starts first is parsed from them. A binary frame is
 * MarkAB, MarkCD, a two-byte length, that many payload bytes plus two more, then MarkDC and
 * MarkBA. A text line is anything ending in CR LF. Parse state in frameStart, parseState and
 * parsePos survives between DataReceived events, so a unit split across reads is resumed. Frame
 * payloads go to ReceData, which passes replies to FrmMain decoders and wakes a SendData call
 * waiting on autoResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

namespace PELLALIN.Base
{
    public class RadioSerialPort
    {
        /// <summary>
        /// Set through SetForm. If it is still unset when a handled reply arrives, the decode call
        /// throws and is only logged, autoResetEvent is not set, and the waiting SendData runs to
        /// its full timeout.
        /// </summary>
        FrmMain frmMain;
        public SerialPort serialPort;

        /// <summary>
        /// True while a SendData call waits for a reply; ReceData clears it on a handled reply,
        /// which is how SendData tells a reply from a timeout.
        /// </summary>
        private bool bWritingWithTimeout;
        /// <summary>
        /// Signalled by ReceData and waited on by SendData; being auto-reset, each Set releases a
        /// single wait.
        /// </summary>
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// 0 means scan for the next frame or line start, 1 means resume a binary frame, 2 means
        /// resume a text line.
        /// </summary>
        private int iParseMode = 0;
        /// <summary>
        /// Time of the previous DataReceived event; a gap of more than 3 seconds drops any
        /// half-parsed data.
        /// </summary>
        private DateTime dtLastRead = DateTime.Now;
        private List<byte> listReadBytes = new List<byte>();
        /// <summary>
        /// Index 0 is binary-frame state, index 1 text-line state. frameStart is the MarkAB index,
        /// or the CR index for lines; parseState is the last matched step; parsePos is the buffer
        /// index of that step.
        /// </summary>
        private int[] frameStart = new int[2];
        private int[] parseState = new int[2];
        private int[] parsePos = new int[2];

        //单例构造
        private static RadioSerialPort gSerialPort;
        /// <summary>
        /// Creates the instance on first call; every caller then shares the same port, buffer and
        /// parse state.
        /// </summary>
        public static RadioSerialPort getSerialPort()
        {
            if (gSerialPort == null)
            {
                gSerialPort = new RadioSerialPort();
            }                       
            return gSerialPort;
        }

        private RadioSerialPort()
        {
            serialPort = new System.IO.Ports.SerialPort();
            serialPort.BaudRate = 38400;//38400
            // SerialPort raises DataReceived on a worker thread, not the UI thread, so the parsing
            // and the FrmMain decoders called from ReceData run there.
            serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialPort_DataReceived);
        }

        public void SetForm(FrmMain frmMain)
        {
            this.frmMain = frmMain;            
        }

        /// <summary>
        /// Closes only when open, so repeated calls do nothing further; the result is always true.
        /// </summary>
        public bool ClosePort(int portIndex)
        {
            if (this.serialPort.IsOpen)
            {
                this.serialPort.Close();
            }
            return true;
        }

        // 串口接收数据函数
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!this.serialPort.IsOpen)
            {
                return;
            }

            // Example: last read at 10.0 s and this one at 13.5 s, so 10.0 + 3 < 13.5 and stale
            // partial data is discarded before the new bytes are added.
            if (this.dtLastRead.AddSeconds(3.0) < DateTime.Now)
            {
                this.iParseMode = 0;
                for (int i = 0; i < 2; i++)
                {
                    this.frameStart[i] = 0;
                    this.parseState[i] = 0;
                    this.parsePos[i] = 0;
                }
                this.listReadBytes.Clear();
            }
            this.dtLastRead = DateTime.Now;            
            int iToRead = this.serialPort.BytesToRead;
            byte[] buffer = new byte[iToRead];
            int iRead = this.serialPort.Read(buffer, 0, iToRead);            
            bool bFoundAB = false;
            bool bFoundCR = false;
            int iResult = 0;
            // Read may return fewer bytes than BytesToRead reported, so only the iRead bytes
            // actually read are appended.
            byte[] readBytes = new byte[iRead];
            Array.Copy(buffer, 0, readBytes, 0, readBytes.Length);

            this.listReadBytes.AddRange(readBytes);
            while (true)
            {
                // Both parse states are reset and the whole buffer is rescanned from index 0 for
                // the first MarkAB and the first CR.
                if (this.iParseMode == 0)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        this.frameStart[j] = 0;
                        this.parseState[j] = 0;
                        this.parsePos[j] = 0;
                    }

                    bFoundAB = this.FindFrameStart(this.listReadBytes.ToArray());
                    bFoundCR = this.FindLineEnd(this.listReadBytes.ToArray());

                    //重点：互相包含问题
                    if ((bFoundCR && !bFoundAB) || ((bFoundCR && bFoundAB) && (this.frameStart[1] < this.frameStart[0])))
                    {
                        // A CR before the first MarkAB means the line comes first, e.g. CR at 5
                        // and MarkAB at 9. The frame stays in the buffer and is found on the next
                        // loop pass after ProcessLine returns 3.
                        this.iParseMode = 2;
                        iResult = this.ProcessLine();
                        // 3 means a unit finished and bytes remain, so the loop parses the
                        // remainder; 0, 1 and 2 end this event.
                        if (iResult == 3)
                        {
                            continue;
                        }
                        return;
                    }
                    // A MarkAB with no earlier CR starts a frame, so a CR inside a frame's payload
                    // is not taken as a line end.
                    if ((!bFoundCR && bFoundAB) || ((bFoundCR && bFoundAB) && !(this.frameStart[1] < this.frameStart[0])))
                    {
                        this.iParseMode = 1;
                        iResult = this.ProcessFrame();
                        if (iResult == 3)
                        {
                            continue;
                        }
                        return;
                    }
                    // Neither start was found, so the bytes wait for more data or for the 3-second
                    // gap to clear them.
                    return;
                }
                // Mode 1 or 2 persists only after a parse returned 2, so the next event resumes
                // from the saved step instead of rescanning.
                if (this.iParseMode == 1)
                {
                    iResult = this.ProcessFrame();
                    if (iResult == 3)
                    {
                        continue;
                    }
                    return;
                }
                if (this.iParseMode != 2)
                {
                    return;
                }
                iResult = this.ProcessLine();
                if (iResult != 3)
                {
                    return;
                }
            }           
        }     

        /// <summary>
        /// Returns 0 when a frame completed and the buffer was emptied, and 3 when it completed and
        /// later bytes were kept. Returns 1 when the frame was malformed, after discarding the
        /// whole buffer. Returns 2 when more bytes are needed, leaving mode and state for the next
        /// event.
        /// </summary>
        private int ProcessFrame()
        {
            int iResult = this.ParseFrame(this.listReadBytes.ToArray());
            switch (iResult)
            {
                case 0:
                    this.iParseMode = 0;
                    this.parseState[0] = 0;
                    this.parsePos[0] = 0;
                    // Example: AB CD 06 00, then 6 payload bytes, 2 further bytes and DC BA. This
                    // gives iLength = 6 and a 14-byte frame, i.e. iLength + 8 bytes from
                    // frameStart.
                    int iLength = BitConverter.ToUInt16(this.listReadBytes.ToArray(), this.frameStart[0] + 2);
                    // The payload and the two bytes after it go through
                    // RadioHelper.XorAndReplaceBytes; only the first iLength bytes of the result
                    // reach ReceData.
                    byte[] payload = RadioHelper.XorAndReplaceBytes(this.listReadBytes.Skip(this.frameStart[0] + 4).Take(iLength + 2).ToArray(), 0, iLength + 2);

                    this.ReceData(payload.Take(iLength).ToArray());
                    // Bytes before frameStart are dropped with the frame; only bytes after MarkBA
                    // are kept. With frameStart 0 and iLength 6, a 20-byte buffer keeps bytes 14
                    // to 19.
                    if (this.listReadBytes.Count > this.frameStart[0] + 4 + iLength + 4)
                    {
                        byte[] rest = this.listReadBytes.Skip(this.frameStart[0] + 4 + iLength + 4).ToArray();
                        this.frameStart[0] = 0;
                        this.listReadBytes.Clear();
                        this.listReadBytes.AddRange(rest);
                        return 3;
                    }
                    this.frameStart[0] = 0;
                    this.listReadBytes.Clear();
                    return 0;
                case 1:
                    this.iParseMode = 0;
                    this.frameStart[0] = 0;
                    this.parseState[0] = 0;
                    this.parsePos[0] = 0;
                    this.listReadBytes.Clear();
                    break;
                default:
                    return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// Uses the same result codes as ProcessFrame, for lines ending in CR LF.
        /// </summary>
        private int ProcessLine()
        {
            int iResult = this.ParseLine(this.listReadBytes.ToArray());
            switch (iResult)
            {
                case 0:
                    this.iParseMode = 0;
                    this.parseState[1] = 0;
                    this.parsePos[1] = 0;
                    // The line runs from the buffer start through the LF, frameStart[1] + 2 bytes.
                    // With CR at 7 that is 9 bytes, and any bytes before the line text are
                    // consumed with it.
                    byte[] line = this.listReadBytes.Take(this.frameStart[1] + 2).ToArray();
                    Encoding.Default.GetString(line, 0, line.Length);
                    if (this.listReadBytes.Count > this.frameStart[1] + 2)
                    {
                        byte[] rest = this.listReadBytes.Skip(this.frameStart[1] + 2).ToArray();
                        this.frameStart[1] = 0;
                        this.listReadBytes.Clear();
                        this.listReadBytes.AddRange(rest);
                        return 3;
                    }
                    this.frameStart[1] = 0;
                    this.listReadBytes.Clear();
                    return 0;
                case 1:
                    this.iParseMode = 0;
                    this.frameStart[1] = 0;
                    this.parseState[1] = 0;
                    this.parsePos[1] = 0;
                    this.listReadBytes.Clear();
                    break;
                default:
                    return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// Resumes at the step after parseState[0]. Each Check method records its step and calls
        /// the next, so one call goes as far as the buffer allows. State 0 means no MarkAB was
        /// found and yields 1.
        /// </summary>
        private int ParseFrame(byte[] data)
        {
            if (this.parseState[0] == 0)
            {
                return 1;
            }
            if (this.parseState[0] == 1)
            {
                return this.CheckSecondHeaderByte(data, this.parsePos[0] + 1);
            }
            if (this.parseState[0] == 2)
            {
                return this.CheckLengthLow(data, this.parsePos[0] + 1);
            }
            if (this.parseState[0] == 3)
            {
                return this.CheckLengthHigh(data, this.parsePos[0] + 1);
            }
            if (this.parseState[0] == 4)
            {
                // parsePos[0] points at the length's high byte, so the length starts one byte
                // earlier.
                int iLength = BitConverter.ToUInt16(data, this.parsePos[0] - 1);
                return this.CheckFirstTailByte(data, this.parsePos[0] + 1 + iLength + 2);
            }
            if (this.parseState[0] != 5)
            {
                return 1;
            }
            return this.CheckSecondTailByte(data, this.parsePos[0] + 1);
        }

        /// <summary>
        /// Only the first MarkAB is used. A stray MarkAB not followed by MarkCD therefore makes the
        /// frame check return 1, and the whole buffer is discarded.
        /// </summary>
        private bool FindFrameStart(byte[] data)
        {
            int i = 0;
            while (true)
            {
                if (i < data.Length)
                {
                    if (data[i] == ProtocolStruct.MarkAB)
                    {
                        break;
                    }
                    i++;
                    continue;
                }
                return false;
            }
            this.frameStart[0] = i;
            this.parseState[0] = 1;
            this.parsePos[0] = i;
            return true;
        }

        /// <summary>
        /// Return codes shared by all Check methods: 0 means frame complete, 1 means mismatch, and
        /// 2 means the index is past the buffer end, so more bytes are needed.
        /// </summary>
        private int CheckSecondHeaderByte(byte[] data, int index)
        {
            if (index < data.Length)
            {
                if (data[index] == ProtocolStruct.MarkCD)
                {
                    this.parseState[0] = 2;
                    this.parsePos[0] = index;
                    return this.CheckLengthLow(data, index + 1);
                }
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Any byte is accepted as the length's low byte.
        /// </summary>
        private int CheckLengthLow(byte[] data, int index)
        {
            if (index < data.Length)
            {
                this.parseState[0] = 3;
                this.parsePos[0] = index;
                return this.CheckLengthHigh(data, index + 1);
            }
            return 2;
        }

        private int CheckLengthHigh(byte[] data, int index)
        {
            if (index < data.Length)
            {
                this.parseState[0] = 4;
                this.parsePos[0] = index;                
                // BitConverter uses machine byte order; on a little-endian host, length bytes 06
                // 00 give 6.
                int iLength = BitConverter.ToUInt16(data, index - 1);
                // The first tail byte follows the two length bytes, the iLength payload bytes and
                // two further bytes, at frameStart + iLength + 6.
                return this.CheckFirstTailByte(data, index + 1 + iLength + 2);
            }
            return 2;
        }

        private int CheckFirstTailByte(byte[] data, int index)
        {
            if (index < data.Length)
            {
                if (data[index] == ProtocolStruct.MarkDC)
                {
                    this.parseState[0] = 5;
                    this.parsePos[0] = index;
                    return this.CheckSecondTailByte(data, index + 1);
                }
                return 1;
            }
            return 2;
        }

        private int CheckSecondTailByte(byte[] data, int index)
        {
            if (index < data.Length)
            {
                if (data[index] == ProtocolStruct.MarkBA)
                {
                    return 0;
                }
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Only state 1 (CR found) leads anywhere. The next byte being LF gives 0, any other byte
        /// gives 1 and clears the buffer, and no next byte yet gives 2.
        /// </summary>
        private int ParseLine(byte[] data)
        {
            if (this.parseState[1] == 0)
            {
                return 1;
            }
            if (this.parseState[1] == 1)
            {
                return this.CheckByte(data, this.parsePos[1] + 1);
            }
            return 1;
        }

        /// <summary>
        /// Records only the first CR, which becomes both the line's frameStart and its parsePos.
        /// </summary>
        private bool FindLineEnd(byte[] data)
        {
            int i = 0;
            while (true)
            {
                if (i < data.Length)
                {
                    if (data[i] == 0x0D)
                    {
                        break;
                    }
                    i++;
                    continue;
                }
                return false;
            }
            this.frameStart[1] = i;
            this.parseState[1] = 1;
            this.parsePos[1] = i;
            return true;
        }

        private int CheckByte(byte[] data, int index)
        {
            if (index < data.Length)
            {
                if (data[index] == 10)
                {
                    return 0;
                }
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// The first two bytes are the command code and the next two are read as a size. A payload
        /// under four bytes therefore throws and is logged as RxProcessedExceptionData.
        /// </summary>
        private void ReceData(byte[] data)
        {
            ushort uCode = 0;
            string input = string.Empty;
            try
            {
                int iDataSize = BitConverter.ToUInt16(data, 2);
                uCode = BitConverter.ToUInt16(data, 0);
                input = BitConverter.ToString(data);
                if (App.iPrintLevel > 0)
                {
                    RadioHelper.logWrite("ReceData", input.Replace('-', ' '));
                }
                // Handled codes act only while a SendData waits. The flag is cleared before
                // decoding, the decoder result goes to App.isDecodedResponce (1301 stores
                // nothing), and Set releases the waiter. A handled reply with nobody waiting is
                // dropped without logging.
                switch (uCode)
                {
                    case 1326:
                        if (this.bWritingWithTimeout)
                        {
                            this.bWritingWithTimeout = false;
                            App.isDecodedResponce = this.frmMain.decodeIsFirstByteZero(data);
                            this.autoResetEvent.Set();
                        }
                        return;

                    case 1308:
                        if (this.bWritingWithTimeout)
                        {
                            this.bWritingWithTimeout = false;
                            App.isDecodedResponce = this.frmMain.decodeCommon(data);
                            this.autoResetEvent.Set();
                        }
                        return;

                    case 1310:
                        if (this.bWritingWithTimeout)
                        {
                            this.bWritingWithTimeout = false;
                            App.isDecodedResponce = this.frmMain.decodeAddress(data);
                            this.autoResetEvent.Set();
                        }
                        return;

                    case 1301:
                        if (this.bWritingWithTimeout)
                        {
                            this.bWritingWithTimeout = false;
                            this.frmMain.decodePassword(data);
                            this.autoResetEvent.Set();
                        }
                        return;
                    default:
                        // Codes not listed are logged whatever App.iPrintLevel is.
                        RadioHelper.logWrite("RxNoProcessedData", input.Replace('-', ' '));
                        return;

                }
            }
            catch (Exception)
            {
               RadioHelper.logWrite("RxProcessedExceptionData", input.Replace('-', ' '));
            }
        }

        //发送数据到串口
        public bool SendData(byte[] bData, bool bWait, int iTimeOut)
        {
            if (!this.serialPort.IsOpen)
            {
                return false;
            }
            
            //写入数据           
            string sHex = BitConverter.ToString(bData);
            if (App.iPrintLevel > 0)
            {
                RadioHelper.logWrite("SendData", sHex.Replace('-', ' '));
            }
            // bNoReply starts true, so a call with bWait false returns false even after a
            // successful write.
            bool bNoReply = true;
            if (bWait)
            {
                // The flag is set before Write so that a quick reply is still matched. If a reply
                // arrives within iTimeOut, ReceData clears the flag, bNoReply becomes false and
                // the result is true; otherwise the flag stays true and the result is false.
                this.bWritingWithTimeout = true;
                this.serialPort.Write(bData, 0, bData.Length);                
                this.autoResetEvent.WaitOne(iTimeOut);
                bNoReply = this.bWritingWithTimeout;
                // Cleared so a reply arriving after the timeout is neither decoded nor signalled.
                this.bWritingWithTimeout = false;
            }
            else
            {
                this.serialPort.Write(bData, 0, bData.Length);               
            }
            return !bNoReply;
        }

    }
}
