/*
 * Runs the accessMNET calls once in order, printing each result: a software reset, a read of all
 * device information into inf, then a write of 0x12345678 to register 5 of device 0, followed by a
 * read and a get of that register.
 */
using System;
using MNET_STK_AXIS_Sample;

namespace MNET_STK_Example
{
    // accessMNETの使い方の例
    class Program
    {
        static void Main()
        {
            accessMNET mnet = new accessMNET();          // MNET-STKを開きます
            byte[] inf = new byte[64];                   // 全デバイスの初期化情報
            uint[] regdata = new uint[64];               // デバイスごとのレジスタ値
            short devNo = 0;                             // デバイス番号
            int reg = 5;                                 // レジスタ番号

            Console.WriteLine("SoftwareReset: " + mnet.MNETCenterComdWriteSoftwareReset());
            Console.WriteLine("ReadAllInf: " + mnet.MNETCenterReadAllInf(ref inf) + " " + BitConverter.ToString(inf));
            // With reg = 5 the write goes to 0x85, while the read and get below use 0xC5.
            Console.WriteLine("RegisterWrite 0x12345678: " + mnet.MNETLocalRegisterWrite(devNo, 0x80 + reg, 0x12345678));
            Console.WriteLine("RegisterRead: " + mnet.MNETLocalRegisterRead(devNo, 0xC0 + reg));
            // The value printed is regdata[devNo], which is element 0 here.
            Console.WriteLine("RegisterGet: " + mnet.MNETLocalRegisterGet(devNo, 0xC0 + reg, ref regdata) + " 0x" + regdata[devNo].ToString("X8"));
        }
    }
}
