// Stands in for the radio at the far end of the programming cable (see SerialPort.cs), doing the
// protocol of NOTES.md "Serial protocol" as RadioHelper builds the frames and RadioSerialPort parses
// the replies: AB CD, payload length (LE), payload + CRC16 (LE) XORed with Utils.xorCrypt,
// DC BA; the CRC (Utils.crc16) is over the plain payload.
//   1300 handshake      -> 1301 VersionInfo: firmware text, password flag, the four password words
//   1307 read           -> 1308 ContactReadPacket (address, length) + the bytes
//   1309 write          -> stored, 1310 (address and length echoed as in 1308)
//   1325 password words -> stored, 1326 status 0
//   1501 reset          -> no reply
// A corrupt frame (bad tail, CRC or size), an address past the image or an unknown command gets no
// reply. The password flag of 1301 is 1 when any stored word is not zero: all-zero words are no
// password, as a cleared password is sent, and a new radio has none.
// The radio keeps an 8 KiB memory image, erased (0xFF) when new, and its password words in the file
// ImagePath (App.config RadioImage, default radio.bin beside the exe): the image, then the four
// words (LE). The file is read when the port opens and rewritten on every store.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

public class RadioStandIn
{
    /// <summary>
    /// The port the radio's cable answers on.
    /// </summary>
    public const string PortName = "COM3";
    public const int ImageSize = 8192;
    private const string FirmwareVersion = "V1.00";

    /// <summary>
    /// The file that holds the radio's memory; set from App.config RadioImage.
    /// </summary>
    public static string ImagePath = DefaultImagePath();

    private readonly byte[] image = new byte[ImageSize];
    private readonly uint[] words = new uint[4];
    private readonly List<byte> input = new List<byte>();
    private DateTime lastByte = DateTime.Now;

    public RadioStandIn()
    {
        for (int i = 0; i < image.Length; i++)
        {
            image[i] = 0xFF;
        }
        if (File.Exists(ImagePath))
        {
            byte[] file = File.ReadAllBytes(ImagePath);
            Array.Copy(file, image, Math.Min(file.Length, ImageSize));
            for (int i = 0; i < words.Length && file.Length >= ImageSize + 4 * (i + 1); i++)
            {
                words[i] = BitConverter.ToUInt32(file, ImageSize + 4 * i);
            }
        }
    }

    private static string DefaultImagePath()
    {
        string path = ConfigurationManager.AppSettings["RadioImage"];
        if (string.IsNullOrEmpty(path))
        {
            path = "radio.bin";
        }
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
    }

    /// <summary>
    /// Takes bytes off the cable and returns the reply frames they call for (none while a frame is
    /// incomplete). Like the program's parser, a gap of more than 3 seconds drops a partial frame.
    /// </summary>
    public byte[] Receive(byte[] bytes)
    {
        if (lastByte.AddSeconds(3.0) < DateTime.Now)
        {
            input.Clear();
        }
        lastByte = DateTime.Now;
        input.AddRange(bytes);
        List<byte> reply = new List<byte>();
        while (true)
        {
            int start = input.IndexOf(0xAB);
            if (start < 0)
            {
                input.Clear();
                break;
            }
            input.RemoveRange(0, start);
            if (input.Count < 4)
            {
                break;
            }
            int length = input[2] | (input[3] << 8);
            if (input[1] != 0xCD)
            {
                input.RemoveAt(0);
                continue;
            }
            if (input.Count < length + 8)
            {
                break;
            }
            byte[] frame = input.Take(length + 8).ToArray();
            input.RemoveRange(0, length + 8);
            if (frame[length + 6] != 0xDC || frame[length + 7] != 0xBA)
            {
                input.Clear();
                break;
            }
            byte[] plain = RadioHelper.XorAndReplaceBytes(frame, 4, length + 2);
            byte[] payload = plain.Skip(4).Take(length).ToArray();
            if (BitConverter.ToUInt16(plain, 4 + length) != Utils.crc16(payload))
            {
                continue;
            }
            byte[] answer = Answer(payload);
            if (answer != null)
            {
                reply.AddRange(Frame(answer));
            }
        }
        return reply.ToArray();
    }

    /// <summary>
    /// The reply payload to one command payload, or null for no reply.
    /// </summary>
    private byte[] Answer(byte[] payload)
    {
        if (payload.Length < 4 || BitConverter.ToUInt16(payload, 2) != payload.Length - 4)
        {
            return null;
        }
        switch (BitConverter.ToUInt16(payload, 0))
        {
            case 1300:
                if (payload.Length != 8)
                {
                    return null;
                }
                ProtocolStruct.VersionInfo version = new ProtocolStruct.VersionInfo();
                version.gsAddr.uAddr0 = 1301;
                version.gsAddr.uSize = ProtocolStruct.VersionInfo.size;
                version.bSoftVer = new byte[16];
                Encoding.ASCII.GetBytes(FirmwareVersion).CopyTo(version.bSoftVer, 0);
                version.bPassword = (byte)(words.Any(w => w != 0) ? 1 : 0);
                version.Padding = new byte[2];
                version.bSecret = words.ToArray();
                return ObjectHelper.ConvertObjectToBytes(version);

            case 1307:
            {
                if (payload.Length != 12)
                {
                    return null;
                }
                int address = BitConverter.ToUInt16(payload, 4);
                int size = payload[6];
                if (size == 0 || address + size > ImageSize)
                {
                    return null;
                }
                return AddressReply(1308, address, size).Concat(image.Skip(address).Take(size)).ToArray();
            }

            case 1309:
            {
                if (payload.Length < 12)
                {
                    return null;
                }
                int address = BitConverter.ToUInt16(payload, 4);
                int size = payload[6];
                if (payload.Length != 12 + size || address + size > ImageSize)
                {
                    return null;
                }
                Array.Copy(payload, 12, image, address, size);
                Save();
                return AddressReply(1310, address, size);
            }

            case 1325:
                if (payload.Length != 20)
                {
                    return null;
                }
                for (int i = 0; i < words.Length; i++)
                {
                    words[i] = BitConverter.ToUInt32(payload, 4 + 4 * i);
                }
                Save();
                ProtocolStruct.ServerStatusPacket status = new ProtocolStruct.ServerStatusPacket();
                status.gsAddr.uAddr0 = 1326;
                status.gsAddr.uSize = ProtocolStruct.ServerStatusPacket.size;
                status.Status = 0;
                status.Reserved = new byte[3];
                return ObjectHelper.ConvertObjectToBytes(status);

            default:
                // 1501 (reset) and unknown commands: no reply.
                return null;
        }
    }

    private static byte[] AddressReply(ushort code, int address, int size)
    {
        ProtocolStruct.ContactReadPacket packet = new ProtocolStruct.ContactReadPacket();
        packet.gsAddr.uAddr0 = code;
        packet.gsAddr.uSize = (ushort)(ProtocolStruct.ContactReadPacket.size + (code == 1308 ? size : 0));
        packet.uAddr = (ushort)address;
        packet.Size = (byte)size;
        return ObjectHelper.ConvertObjectToBytes(packet);
    }

    /// <summary>
    /// Frames a reply payload as RadioHelper frames a command.
    /// </summary>
    private static byte[] Frame(byte[] payload)
    {
        byte[] frame = new byte[payload.Length + 8];
        frame[0] = 0xAB;
        frame[1] = 0xCD;
        BitConverter.GetBytes((ushort)payload.Length).CopyTo(frame, 2);
        payload.CopyTo(frame, 4);
        BitConverter.GetBytes(Utils.crc16(payload)).CopyTo(frame, 4 + payload.Length);
        frame[payload.Length + 6] = 0xDC;
        frame[payload.Length + 7] = 0xBA;
        return RadioHelper.XorAndReplaceBytes(frame, 4, payload.Length + 2);
    }

    private void Save()
    {
        byte[] file = new byte[ImageSize + 4 * words.Length];
        image.CopyTo(file, 0);
        for (int i = 0; i < words.Length; i++)
        {
            BitConverter.GetBytes(words[i]).CopyTo(file, ImageSize + 4 * i);
        }
        File.WriteAllBytes(ImagePath, file);
    }
}
