/*
 * Copies structs to and from byte arrays through a temporary unmanaged buffer. Marshal lays the
 * fields out in their declared order, with the packing each struct declares.
 */
using System;
using System.Runtime.InteropServices;

public static class ObjectHelper
{
    /// <summary>
    /// 将结构体对象转化为byte数组
    /// </summary>
    /// <param name="structObj">对象</param>
    /// <returns>所对应的byte数组</returns>
    public static byte[] ConvertObjectToBytes(object structObj)
    {
        int size = Marshal.SizeOf(structObj);
        byte[] bytes = new byte[size];
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(structObj, structPtr, false);
        Marshal.Copy(structPtr, bytes, 0, size);
        Marshal.FreeHGlobal(structPtr);
        return bytes;
    }

    /// <summary>
    /// 将byte数组转化为对应的结构体对象
    /// </summary>
    /// <param name="data">byte数组</param>
    /// <param name="objectType">对象类型</param>
    /// <returns>结构体对象</returns>
    public static object ConvertBytesToObject(byte[] data, Type objectType)
    {
        // Only the first SizeOf bytes are read, starting at index 0. For ChannelBlock (132 bytes),
        // a 200-byte buffer converts from its first 132 bytes, while a 100-byte buffer returns
        // null.
        int size = Marshal.SizeOf(objectType);
        if (size > data.Length)
        {
            return null;
        }
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        Marshal.Copy(data, 0, structPtr, size);
        object obj = Marshal.PtrToStructure(structPtr, objectType);
        Marshal.FreeHGlobal(structPtr);
        return obj;
    }
}
