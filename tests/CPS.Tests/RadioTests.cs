using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PELLALIN.Base;
using Xunit;

/// <summary>
/// The program's serial code (RadioHelper, RadioSerialPort, FrmMain.decodeCommon) against the radio
/// stand-in of stubs/, its memory in a temp file.
/// </summary>
public class RadioTests : IDisposable
{
    private readonly string imagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
    private readonly FrmMain frmMain;
    private readonly RadioSerialPort port = RadioSerialPort.getSerialPort();
    private readonly RadioConfig radio = new RadioConfig();

    public RadioTests()
    {
        RadioStandIn.ImagePath = imagePath;
        frmMain = new FrmMain();
        // OnDeviceRead gives the decoders a fresh radio object before it reads.
        typeof(FrmMain).GetField("gRadioRead", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frmMain, radio);
        port.SetForm(frmMain);
        port.serialPort.PortName = RadioStandIn.PortName;
        port.serialPort.Open();
    }

    public void Dispose()
    {
        port.ClosePort(1);
        frmMain.Dispose();
        File.Delete(imagePath);
    }

    [Fact]
    public void WrittenBytesSurviveAReconnectAndReadBackIntoTheRadio()
    {
        // FM presets: 88.1 MHz in the first slot, the others empty.
        byte[] presets = Enumerable.Repeat((byte)0xFF, 40).ToArray();
        BitConverter.GetBytes((ushort)881).CopyTo(presets, 0);
        Assert.True(RadioHelper.firmwareWrite(0x0E40, presets, presets.Length, 0, false));

        port.ClosePort(1);
        port.serialPort.Open();
        App.isDecodedResponce = false;
        Assert.True(RadioHelper.serialPortRead(0x0E40, 40, 0));

        Assert.True(App.isDecodedResponce);
        Assert.Equal(88.1, radio.gsRadioFreq.freqFM[0]);
        Assert.Equal(new[] { true, false }, radio.gsRadioFreq.active.Take(2));
    }

    [Fact]
    public void AFrameWithAWrongCrcGetsNoReply()
    {
        // A read request framed as RadioHelper frames it, with its CRC right and then wrong.
        ProtocolStruct.ContactNamePacket read = new ProtocolStruct.ContactNamePacket();
        read.gsAddr.uAddr0 = 1307;
        read.gsAddr.uSize = 8;
        read.uAddr = 0x0E40;
        read.iSize = 40;
        byte[] payload = ObjectHelper.ConvertObjectToBytes(read);
        foreach (int flip in new[] { 0, 1 })
        {
            byte[] frame = new byte[payload.Length + 8];
            frame[0] = 0xAB;
            frame[1] = 0xCD;
            frame[2] = (byte)payload.Length;
            payload.CopyTo(frame, 4);
            BitConverter.GetBytes((ushort)(Utils.crc16(payload) ^ flip)).CopyTo(frame, 4 + payload.Length);
            frame[payload.Length + 6] = 0xDC;
            frame[payload.Length + 7] = 0xBA;
            frame = RadioHelper.XorAndReplaceBytes(frame, 4, payload.Length + 2);
            Assert.Equal(flip == 0, port.SendData(frame, true, 1000));
        }

        // A payload too short for its code is dropped on the receiving thread, not thrown there.
        typeof(RadioSerialPort).GetMethod("ReceData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(port, new object[] { new byte[] { 0x2D, 0x05, 0x00 } });
    }
}
