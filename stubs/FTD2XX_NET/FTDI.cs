// スタンドイン: FTDI社のD2XXドライバ用.NETラッパー(FTD2XX_NET.dll)の代わりです。
// clsFTDIが呼ぶメンバーだけを本物と同じシグネチャで持ち、MCUホストモードの
// 0x91(リード)と0x93(ライト)をスティックのスタンドイン(MnetStick)に渡します。
using System.Collections.Generic;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_DEVICE_NOT_FOUND = 2,
            FT_DEVICE_NOT_OPENED = 3
        }

        public class FT_BIT_MODES
        {
            public const byte FT_BIT_MODE_MCU_HOST = 0x08;
        }

        public static bool Unplugged = false;            // trueならスティックが抜かれています(エラー経路のテスト用)

        bool opened = false;                             // オープン済み
        byte bitMode = 0x00;                             // ビットモード
        Queue<byte> rxBytes = new Queue<byte>();         // 受信バイト

        // index 0 にスティックが1本つながっています
        public FT_STATUS OpenByIndex(uint index)
        {
            if (Unplugged || index != 0)
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
            opened = true;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBitMode(byte ucMask, byte ucBitMode)
        {
            if (!opened)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            bitMode = ucBitMode;
            return FT_STATUS.FT_OK;
        }

        // MCUホストモードでは 0x91 AddrHigh AddrLow でリード、0x93 AddrHigh AddrLow Data でライトします
        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (!opened)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            // Bytes are only acted on in MCU host mode and are never sent anywhere; in any other
            // mode this stub drops them, while the real library sends them to the device.
            for (int i = 0; bitMode == FT_BIT_MODES.FT_BIT_MODE_MCU_HOST && i < numBytesToWrite; i++)
            {
                if (dataBuffer[i] == 0x91)
                {
                    rxBytes.Enqueue(MnetStick.Shared.Read(dataBuffer[i + 1], dataBuffer[i + 2]));
                    rxBytes.Enqueue(0x00);
                    i += 2;
                }
                else if (dataBuffer[i] == 0x93)
                {
                    MnetStick.Shared.Write(dataBuffer[i + 1], dataBuffer[i + 2], dataBuffer[i + 3]);
                    i += 3;
                }
            }
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            if (!opened)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            RxQueue = (uint)rxBytes.Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            if (!opened)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            numBytesRead = 0;
            // Returns at once with only what is queued, unlike the real D2XX Read, which waits for
            // the requested count until its read timeout.
            while (numBytesRead < numBytesToRead && rxBytes.Count > 0)
            {
                dataBuffer[numBytesRead++] = rxBytes.Dequeue();
            }
            return FT_STATUS.FT_OK;
        }
    }
}
