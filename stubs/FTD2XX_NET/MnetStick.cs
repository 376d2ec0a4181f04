// スタンドイン: MNET-STK(スティック)の代わりです。Motionnetセンターとローカルデバイス64台を、
// accessMNETが書き込み・読み込みする範囲で簡単にまねます。アドレスは AddrHigh(バンク)と AddrLow です。
// バンク0x00: センターのレジスタ、バンク0x01: ポートメモリ(1デバイス4バイト、ポートA～D)
using System;
using System.Collections.Generic;

namespace FTD2XX_NET
{
    public class MnetStick
    {
        public static readonly MnetStick Shared = new MnetStick();   // すべてのFTDIが共有する1本のスティック

        public readonly uint[] Attributes = new uint[64];  // デバイスの属性(ホスト側が設定し、リセットでは消えません)
        public readonly int[] LastCommand = new int[64];   // デバイスが最後に受けた動作コマンド(テスト用)

        uint[,] registers = new uint[64, 64];            // ローカルレジスタ(デバイス, レジスタ)
        byte[] initInfo = new byte[64];                  // 初期化情報
        byte[] ports = new byte[512];                    // ポートメモリ(ポートペアpはポート2pと2p+1)
        byte[] slots = new byte[512];                    // デバイスデータA/Bのスロット
        Queue<ushort> sendFifo = new Queue<ushort>();    // 送信FIFO
        Queue<ushort> receiveFifo = new Queue<ushort>(); // 受信FIFO
        byte subAddress;                                 // サブアドレス
        byte dataA;                                      // データレジスタA
        byte dataB;                                      // データレジスタB
        byte fifoLow;                                    // FIFOに入れる下位バイト
        bool cyclic;                                     // 周期通信中
        int hwStatus;                                    // H/Wステータス

        public void Write(byte addrHigh, byte addrLow, byte data)
        {
            if (addrHigh == 0x01)
            {
                ports[addrLow] = data;
                return;
            }
            if (addrHigh != 0x00)
            {
                return;
            }
            switch (addrLow)
            {
                case 0x00: subAddress = data; break;
                case 0x01: Command(data); break;
                case 0x04: dataA = data; break;
                case 0x05: dataB = data; break;
                case 0x06: fifoLow = data; break;
                case 0x07: sendFifo.Enqueue((ushort)(data * 256 + fifoLow)); break;
                default:
                    if (addrLow >= 0x78 && addrLow < 0x78 + 64)
                    {
                        initInfo[addrLow - 0x78] = data;
                    }
                    break;
            }
        }

        public byte Read(byte addrHigh, byte addrLow)
        {
            if (addrHigh == 0x01)
            {
                return ports[addrLow];
            }
            if (addrHigh != 0x00)
            {
                return 0;
            }
            // デバイスステータス: bit0 周期通信中、bit1 受信FIFOにデータあり、bit2 送信FIFOにデータあり
            int status = (cyclic ? 1 : 0) | (receiveFifo.Count > 0 ? 2 : 0) | (sendFifo.Count > 0 ? 4 : 0);
            switch (addrLow)
            {
                case 0x00: return (byte)status;
                case 0x01: return (byte)(status >> 8);
                case 0x02: return (byte)hwStatus;
                case 0x03: return (byte)(hwStatus >> 8);
                case 0x04: return dataA;
                case 0x05: return dataB;
                case 0x06: return (byte)(receiveFifo.Count > 0 ? receiveFifo.Peek() : 0);
                case 0x07: return (byte)(receiveFifo.Count > 0 ? receiveFifo.Dequeue() >> 8 : 0);
                default:
                    if (addrLow >= 0x78 && addrLow < 0x78 + 64)
                    {
                        return initInfo[addrLow - 0x78];
                    }
                    return 0;
            }
        }

        // アドレス0x01に書かれたコマンドをすぐに実行します
        void Command(byte comm)
        {
            switch (comm)
            {
                case 0x01:                               // ソフトウェアリセット
                    Array.Clear(LastCommand, 0, LastCommand.Length);
                    Array.Clear(registers, 0, registers.Length);
                    Array.Clear(initInfo, 0, initInfo.Length);
                    Array.Clear(ports, 0, ports.Length);
                    Array.Clear(slots, 0, slots.Length);
                    sendFifo.Clear();
                    receiveFifo.Clear();
                    subAddress = dataA = dataB = fifoLow = 0;
                    cyclic = false;
                    hwStatus = 0;
                    break;
                case 0x02: sendFifo.Clear(); break;
                case 0x03: receiveFifo.Clear(); break;
                case 0x10:                               // ステータスストーレージをクリアして常時通信
                case 0x30:                               // ステータスストーレージをクリアして周期通信
                    hwStatus = 0;
                    cyclic = comm == 0x30;
                    break;
                case 0x31: cyclic = false; break;
                case 0x13:                               // 属性を下位ワードから受信FIFOへ
                    if (Attached())
                    {
                        receiveFifo.Enqueue((ushort)Attributes[subAddress]);
                        receiveFifo.Enqueue((ushort)(Attributes[subAddress] >> 16));
                    }
                    break;
                case 0x40:                               // 送信FIFOのワードを1フレームでデバイスへ
                    ushort[] frame = sendFifo.ToArray();
                    sendFifo.Clear();
                    if (Attached())
                    {
                        Receive(subAddress, frame);
                    }
                    break;
                case 0x41: sendFifo.Clear(); break;
                case 0x50: slots[subAddress * 2] = dataA; slots[subAddress * 2 + 1] = dataB; break;
                case 0x60: dataA = slots[subAddress * 2]; dataB = slots[subAddress * 2 + 1]; break;
                case 0x54: ports[subAddress * 2] = dataA; ports[subAddress * 2 + 1] = dataB; break;
                case 0x64: dataA = ports[subAddress * 2]; dataB = ports[subAddress * 2 + 1]; break;
            }
        }

        // 64番以降には何もつながっていないので、通信エラー(H/Wステータスbit0)になります
        bool Attached()
        {
            if (subAddress > 63)
            {
                hwStatus |= 1;
                return false;
            }
            return true;
        }

        // ローカルデバイスがフレームをワードごとに読みます
        void Receive(int devNo, ushort[] frame)
        {
            for (int i = 0; i < frame.Length; i++)
            {
                int word = frame[i];
                if (word >= 0x80 && word < 0xC0 && i + 2 < frame.Length)
                {
                    // 0x80+r: 続く2ワード(下位、上位)をレジスタrへ
                    registers[devNo, word - 0x80] = frame[i + 1] | (uint)frame[i + 2] << 16;
                    i += 2;
                }
                else if (word >= 0xC0 && word < 0x100)
                {
                    // 0xC0+r: 0xC0+r、レジスタrの下位、上位を受信FIFOへ
                    uint value = registers[devNo, word - 0xC0];
                    receiveFifo.Enqueue((ushort)word);
                    receiveFifo.Enqueue((ushort)value);
                    receiveFifo.Enqueue((ushort)(value >> 16));
                }
                else
                {
                    LastCommand[devNo] = word;   // 動作コマンド
                }
            }
        }
    }
}
