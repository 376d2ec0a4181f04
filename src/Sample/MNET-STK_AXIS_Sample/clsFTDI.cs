/*
 * Wraps one FTDI device: the constructor opens device index 0 and puts it in MCU host bus
 * emulation mode, LSI_Write sends the first length bytes of a buffer, and LSI_Read copies out the
 * bytes already received.
 */
using FTD2XX_NET;

namespace MNET_STK_AXIS_Sample
{
    // FTDIチップ(MCUホストバスエミュレーションモード)でMNET-STKとバイト列をやり取りします
    class clsFTDI
    {
        FTDI myFtdiDevice = new FTDI();                  // FTDIデバイス

        // 最初のデバイスを開き、MCUホストバスエミュレーションモードにします
        public clsFTDI()
        {
            // A failed open is not reported to the caller, and the bit mode is then left unset.
            if (myFtdiDevice.OpenByIndex(0) == FTDI.FT_STATUS.FT_OK)
            {
                myFtdiDevice.SetBitMode(0x00, FTDI.FT_BIT_MODES.FT_BIT_MODE_MCU_HOST);
            }
        }

        // バッファの先頭からlengthバイトを書き込みます
        public FTDI.FT_STATUS LSI_Write(byte[] buffer, int length)
        {
            uint writecount = 0;                         // データライトサイズ
            return myFtdiDevice.Write(buffer, length, ref writecount);
        }

        // デバイスが返したバイトをバッファの先頭から読み込みます
        public FTDI.FT_STATUS LSI_Read(ref byte[] buffer, ref uint readcount)
        {
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            uint available = 0;                          // 受信済みサイズ

            result = myFtdiDevice.GetRxBytesAvailable(ref available);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }
            // Asks for exactly the count already received, so the read need not wait for more;
            // readcount gives the number of bytes copied.
            return myFtdiDevice.Read(buffer, available, ref readcount);
        }
    }
}
