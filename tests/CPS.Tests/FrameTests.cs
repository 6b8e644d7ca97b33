/*
 * Checks crc16 against the check value 0x29B1 for the ASCII digits 1 to 9, and that applying
 * xorCrypt twice restores a copy of the input.
 */
using System.Linq;
using Xunit;

public class FrameTests
{
    [Fact]
    public void XorIsItsOwnInverseAndCrcMatchesTheStandardCheckValue()
    {
        byte[] data = System.Text.Encoding.ASCII.GetBytes("123456789");
        Assert.Equal((ushort)0x29B1, Utils.crc16(data));

        byte[] copy = data.ToArray();
        Utils.xorCrypt(ref copy);
        Assert.NotEqual(data, copy);
        Utils.xorCrypt(ref copy);
        Assert.Equal(data, copy);
    }
}
