// スタンドイン: MNET-STK(スティック)の代わりの単純なバイトメモリです。
// アドレスは AddrHigh(バンク)と AddrLow です。
namespace FTD2XX_NET
{
    public class MnetStick
    {
        public static readonly MnetStick Shared = new MnetStick();   // すべてのFTDIが共有する1本のスティック

        byte[,] memory = new byte[256, 256];             // バイトメモリ

        public void Write(byte addrHigh, byte addrLow, byte data)
        {
            memory[addrHigh, addrLow] = data;
        }

        public byte Read(byte addrHigh, byte addrLow)
        {
            return memory[addrHigh, addrLow];
        }
    }
}
