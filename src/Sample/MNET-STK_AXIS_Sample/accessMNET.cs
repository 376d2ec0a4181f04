/*
 * Turns controller register operations into byte streams and passes them to a clsFTDI instance
 * held in hFTDI. Each method fills a fresh 1024-byte buffer with records of two kinds. One is a
 * three-byte record (0x91, a zero-or-one byte, an address byte) that the method follows with a
 * read. The other is a four-byte record (0x93, the same two bytes, then a data byte) that carries
 * a value out. Reading methods send all their records in one LSI_Write, call LSI_Read into the
 * same buffer and take the reply for the n-th 0x91 record from Buffer[2*n]. Some operations are
 * split into a method that only sends and one that reads, and the PileUp methods append to the
 * shared PileUpBuffer until MNETLocalSendUsb sends it.
 */
using System;
using System.Windows.Forms;
using FTD2XX_NET;
using System.Runtime.InteropServices;

namespace MNET_STK_AXIS_Sample
{
    /// <summary>
    /// Keeps state across calls in only two fields: PileUpBuffer, which the PileUp methods fill and
    /// MNETLocalSendUsb sends, and hFTDI, which every driver call goes through. All other buffers
    /// are local to a single call.
    /// </summary>
    public class accessMNET
    {
        // MNetCenterのデバイス・ステータス情報を読み込みます
        public FTDI.FT_STATUS MNETCenterReadSts( ref uint sts, ref uint intsts)
        {
            // Queues four reads, for addresses 0x00 to 0x03, in one write and then does one read.
            // The reply holds one value per read at an even offset, so the device status comes
            // from offsets 0 and 2 and the hardware status from offsets 4 and 6.
            FTDI.FT_STATUS	result = FTDI.FT_STATUS.FT_OK; // 戻り値
	        Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
	        int index = 0;                               // データ格納位置
	        // LSI_Read fills this, but no method in this class consults it; every value is taken
	        // from a fixed offset in Buffer.
	        uint readcount = 0;                          // データリードサイズ
	
	        // 送信コマンド作成
	        Buffer[index] = 0x91;
	        index++;
	        Buffer[index] = 0x00;
	        index++;
	        Buffer[index] = 0x00;                   // デバイスステータスのアドレス
	        index++;
	        Buffer[index] = 0x91;
	        index++;
	        Buffer[index] = 0x00;
	        index++;
	        Buffer[index] = 0x01;                   // デバイスステータスのアドレス
	        index++;
	        Buffer[index] = 0x91;
	        index++;
	        Buffer[index] = 0x00;
	        index++;
	        Buffer[index] = 0x02;                   // H/Wステータスのアドレス
	        index++;
	        Buffer[index] = 0x91;
	        index++;
	        Buffer[index] = 0x00;
	        index++;
	        Buffer[index] = 0x03;                   // H/Wステータスのアドレス
	        index++;
	
	        // データ送信
	        result = hFTDI.LSI_Write(Buffer, index);
	        // The read runs only after a successful write; otherwise result carries the write
	        // error back to the caller.
	        if (result == FTDI.FT_STATUS.FT_OK)
	        {
		        // データリード
		        result = hFTDI.LSI_Read(ref Buffer, ref readcount);
	        }
	
	        // These assignments run whatever result holds, so sts and intsts are meaningful only
	        // when the method returns FT_OK. The reply to the higher address supplies the high
	        // byte: Buffer[0]=0x34 and Buffer[2]=0x12 give sts 0x1234.
	        sts = (uint)(Buffer[2] * 256) + Buffer[0];                // デバイスステータス
	        intsts = (uint)(Buffer[6] * 256) + (uint)(Buffer[4]);             // H/Wステータス
	
	        return result;
        }

        // MNetCenterの初期化情報を読み込みます
        public FTDI.FT_STATUS MNETCenterReadInf(Int16 devNo, ref byte[] inf)
        {
            // Reads the one byte at address 0x78 plus the device number and stores it in inf at
            // that device number, so inf must be longer than devNo. For example, devNo 5 reads
            // address 0x7D into inf[5].
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            // The cast keeps the low 8 bits of devNo, and the sum below is cast to byte again, so
            // devNo 136 wraps to address 0x00.
            byte device_no = (byte)devNo;
            // 送信コマンド作成 
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)(0x78 + device_no);    // 初期化情報のアドレス
            index++;
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // データリード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            }
            // デバイス番号のポートを指定した引数に格納
            inf[device_no] = Buffer[0];
            return result;
        }
        //--毎回デバイスの初期化情報(64バイト)を読み込むのは負荷がかかりすぎるので、起動時に1回取得します--//
        // MNetCenter 初期化情報読み込み
        public FTDI.FT_STATUS MNETCenterReadAllInf(ref byte[] inf)
        {
            // Fetches the same per-device byte as MNETCenterReadInf for devices 0 to 63 with a
            // single write and a single read. Sixty-four three-byte records (192 bytes) go out,
            // and the reply for device i sits at Buffer[i*2], so inf needs at least 64 elements.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            byte device_no;

            // index is not reset inside the loop, so each pass appends after the previous record.
            // The addresses run from 0x78 to 0xB7.
            for (int i = 0; i < 64; i++)
            {
                device_no = (byte)i;
                //送信コマンド作成 
                Buffer[index] = 0x91;
                index++;
                Buffer[index] = 0x00;
                index++;
                Buffer[index] = (byte)(0x78 + device_no);    // 初期化情報のアドレス
                index++;
            }
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);

            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // データリード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            }

            // inf is filled whether or not the driver calls succeeded, so check the returned
            // status before using it.
            for (int i = 0; i < 64; i++)
            {
                // デバイス番号のポートを指定した引数に格納
                inf[i] = Buffer[i * 2];
            }
            return result;

        }
        // 指定デバイスのパラレルポートを読み込みます
        public FTDI.FT_STATUS MNETCenterReadPortD(Int16 devNo, ref byte portA, ref byte portB, ref byte portC, ref byte portD)
        {
            // Each device owns four consecutive port addresses in the 0x01 area. For example,
            // devNo 2 reads addresses 8 to 11 and returns them as portA to portD.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            // The product is cast to byte, so devNo 64 and above wraps: 64 * 4 = 256 becomes
            // address 0.
            byte device_no = (byte)(devNo * 4);        // 1デバイス:4Port

            // 送信コマンド作成 
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = device_no;          // portAのアドレス
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 1);    // portBのアドレス
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 2);     // portCのアドレス
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 3);    // portDのアドレス
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            // As in the other readers, the ports are assigned from Buffer below even when this
            // read is skipped or fails.
            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // データリード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            }

            // データが入ってるメモリアドレスを0から2飛ばしで読みとる
            portA = Buffer[0];
            portB = Buffer[2];
            portC = Buffer[4];
            portD = Buffer[6];

            return result;
        }

        //--SLICE-MXデバイスの番号:devNoから、SLICE-MXの入力値dataA,dataBを読み出します--//
        public FTDI.FT_STATUS MNETCenterComdReadDevInf(Int16 devNo, ref byte dataA, ref byte dataB)
        {
            // Writes a subaddress to 0x00 and 0x60 to 0x01, then reads addresses 0x04 and 0x05,
            // all in the same write. dataA and dataB come from Buffer[0] and Buffer[2], so the
            // reply is located by counting only the two 0x91 records.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            // Integer division makes two device numbers share one select_no, and the subaddress is
            // select_no * 4. For example, devNo 4 and 5 both give select_no 2 and subaddress 8.
            byte select_no = (byte)(devNo / 2);

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)(select_no * 4); // サブアドレス設定
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x60;
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x04;
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x05;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // データリード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            }
            dataA = Buffer[0];
            dataB = Buffer[2];
            return result;
        }
        // 指定デバイスのパラレルポートを読み込みます
        //--lhが0ならパラレルポートAとBを、1ならパラレルポートCとDを
        // MNetCenterに指定したデバイスのパラレルポート(AとB or CとD)を読み込みます
        public FTDI.FT_STATUS MNETCenterComdReadPortD(Int16 devNo, Int32 lh, ref byte portA, ref byte portB)
        {
            // Follows the same request shape as MNETCenterComdReadDevInf, but uses a per-port
            // subaddress and writes 0x64 to 0x01. portA and portB receive the replies for
            // addresses 0x04 and 0x05 from Buffer[0] and Buffer[2].
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            byte select_no = (byte)(devNo);        // 1デバイス:4Port

            // 送信コマンド作成
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            // lh 0 selects subaddress devNo*2 and any other lh selects devNo*2+1; for example,
            // devNo 3 gives 6 or 7. The cast to byte wraps for devNo 128 and above.
            if (lh == 0)        // lh = 0 なら Port A
            {
                Buffer[index] = (byte)(select_no * 2);
            }
            else
            {
                Buffer[index] = (byte)(select_no * 2 + 1);
            }
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x64;
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x04;
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x05;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // データリード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            }

            // データが入ってるメモリアドレスを0から2飛ばしで読みとる
            portA = Buffer[0];
            portB = Buffer[2];
            return result;
        }
        //--com:FIFOセレクト--//
        //--メモリアドレスを切り替える--//
        // デバイス属性情報を読み込みます
        public FTDI.FT_STATUS MNETCenterComdReadDevAttribute(Int16 devNo)
        {
            // Only sends: devNo goes to 0x00 and 0x13 to 0x01, and no read follows.
            // MNETCenterComdGetDevAttribute is the method that reads addresses 0x06 and 0x07 and
            // files the result under the same devNo.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            // Here the full low byte of devNo is written, unlike the devNo/2 and devNo*2 mappings
            // used by the DevInf and PortD methods.
            Buffer[index] = (byte)devNo;                 // サブアドレス設定
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x13;
            index++;
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // デバイス属性情報を取得します
        public FTDI.FT_STATUS MNETCenterComdGetDevAttribute(Int16 devNo, ref uint[] Attrdata)
        {
            // Reads 0x06 and 0x07 twice in one write, giving four replies at offsets 0, 2, 4 and
            // 6. It combines them lowest byte first into one 32-bit value.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;                          // データリードサイズ
            byte select_no = (byte)devNo;

            // 送信コマンド作成 
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;

            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            // A failed write or read returns at once and leaves Attrdata untouched, unlike the
            // status and port readers above.
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }
            // リード
            result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }

            // Buffer[0] is the least significant byte: replies 0x01, 0x02, 0x03 and 0x04 at
            // offsets 0, 2, 4 and 6 give 0x04030201. Attrdata must be longer than the low byte of
            // devNo.
            Attrdata[select_no] = (uint)Buffer[6] * 16777216 + (uint)Buffer[4] * 65536 + (uint)Buffer[2] * 256 + Buffer[0];  // 属性情報
            return result;
        }
        //***************** 書き込み系 *******************


        // MNetCenter 初期化情報設定
        public FTDI.FT_STATUS MNETCenterWriteInf(Int16 devNo, byte data)
        {
            // Writes data to the same 0x78 + devNo address that MNETCenterReadInf and
            // MNETCenterReadAllInf read. Only the low 8 bits of the sum are kept, so devNo 5
            // targets 0x7D. Nothing is read back.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成         
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)(0x78 + devNo);
            index++;
            Buffer[index] = data;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // 指定デバイスのパラレルポートに書き込みます
        public FTDI.FT_STATUS MNETCenterWritePortD(Int16 devNo, byte port0, byte port1, byte port2, byte port3)
        {
            // Mirrors MNETCenterReadPortD: four 0x93 records write port0 to port3 to the addresses
            // devNo*4 to devNo*4+3 in the 0x01 area, all in one LSI_Write, and nothing is read
            // back.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            // Same byte wrap as the reader: devNo 64 and above starts over at address 0.
            byte device_no = (byte)(devNo * 4);               // デバイス番号(4ポート分)

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = device_no;
            index++;
            Buffer[index] = port0;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 1);
            index++;
            Buffer[index] = port1;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 2);
            index++;
            Buffer[index] = port2;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = (byte)(device_no + 3);
            index++;
            Buffer[index] = port3;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);

            return result;
        }


        // SLICE-MXデバイスを指定して、データを送信する処理
        public FTDI.FT_STATUS MNETCenterComdWriteDevInf(Int16 devNo, byte dataA, byte dataB)
        {
            // The data records for 0x04 and 0x05 come first in the stream, followed by the
            // subaddress for 0x00 and then 0x50 for 0x01. MNETCenterComdWritePortD uses the same
            // order.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            // devNo / 2 * 2 rounds down to an even number, and the subaddress record below doubles
            // it again. For example, devNo 4 or 5 gives select_no 4 and subaddress 8, the same
            // subaddress MNETCenterComdReadDevInf computes for those devices.
            byte select_no = (byte)(devNo / 2 * 2);

            // 送信コマンド作成          
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x04;
            index++;
            Buffer[index] = dataA;          // dataAの書き込み
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x05;
            index++;
            Buffer[index] = dataB;                // dataBの書き込み
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)(select_no * 2);    // サブアドレス設定
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x50;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // 指定デバイスのパラレルポートに書き込みます
        public FTDI.FT_STATUS MNETCenterComdWritePortD(Int16 devNo, Int32 lh, byte portA, byte portB)
        {
            // Like MNETCenterComdWriteDevInf, it writes portA and portB to 0x04 and 0x05 first,
            // then a subaddress, and writes 0x54 to 0x01 last.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            byte select_no = (byte)(devNo);               // デバイス番号(4ポート分)

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x04;
            index++;
            Buffer[index] = portA;                // Port Aのデータをデバイスに書き込む
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x05;
            index++;
            Buffer[index] = portB;                // Port Bのデータをデバイスに書き込む
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            // Same lh rule as MNETCenterComdReadPortD: lh 0 gives devNo*2 and any other value
            // gives devNo*2+1, so a port pair is written to the subaddress it is read from.
            if (lh == 0)        // lh = 0 なら Port A
            {
                Buffer[index] = (byte)(select_no * 2);
            }
            else
            {
                Buffer[index] = (byte)(select_no * 2 + 1);
            }
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x54;
            index++;


            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);

            return result;
        }

        // MNetCenterのソフトウェアリセットを行います
        public FTDI.FT_STATUS MNETCenterComdWriteSoftwareReset()
        {
            // Uses the two-record pattern shared with the FIFO-reset, communication-mode and
            // FIFO-cancel methods below: 0x00 goes to address 0x00, then a method-specific byte
            // goes to 0x01. Here that byte is 0x01, and nothing is read back.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x01;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);

            return result;
        }

        // MNetCenterのFIFO送信側(書き込み側)リセットを行います
        public FTDI.FT_STATUS MNETCenterComdWriteSendFIFOReset()
        {
            // Same two-record pattern, with 0x02 as the byte for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x02;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // MNetCenterのFIFO受信側(読み込み側)リセットを行います
        public FTDI.FT_STATUS MNETCenterComdWriteReciveFIFOReset()
        {
            // Same two-record pattern, with 0x03 as the byte for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x03;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // ステータスストーレージをクリアし、常時通信に変更します
        public FTDI.FT_STATUS MNETCenterComdWriteSystemComm()
        {
            // Same two-record pattern, with 0x10 as the byte for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x10;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;

        }
        // StatusStrageをClearして周期通信に変更する
        public FTDI.FT_STATUS MNETCenterComdWriteCyclicComm()
        {
            // Same two-record pattern, with 0x30 as the byte for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x30;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;

        }

        // 周期通信を停止させて常時通信にする
        public FTDI.FT_STATUS MNETCenterComdWriteStopCyclicComm()
        {
            // Same two-record pattern, with 0x31 as the byte for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x31;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // MNetCenter デバイスを選択して、FIFO送信を有効にした状態にします
        public FTDI.FT_STATUS MNETCenterComdWriteFIFODataComm(Int16 devNo)
        {
            // Differs from the reset and mode methods only in writing the low byte of devNo,
            // instead of 0, to address 0x00. The 0x40 byte for 0x01 is the same record the
            // local-register methods below append after selecting a device.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)devNo;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x40;   // アドレス0x04に 00000001 をLCSIに書き込み
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // FIFO送信を無効にします
        public FTDI.FT_STATUS MNETCenterComdWriteFIFOCansel()
        {
            // Same two-record pattern, with 0 as the subaddress and 0x41 for address 0x01.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x41;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // ローカルレジスタ書き込みを行います
        public FTDI.FT_STATUS MNETCenterWriteFIFO(byte l_data, byte h_data)
        {
            // Writes l_data to 0x06 and then h_data to 0x07 in one LSI_Write. This low-then-high
            // order is the same one the local-register methods below use when they split values
            // across these two addresses.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = l_data;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = h_data;
            index++;
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // FIFOの読み込みを行います
        public FTDI.FT_STATUS MNETCenterReadFIFO(ref byte l_data, ref byte h_data)
        {
            // Reads 0x06 and then 0x07 and returns the two replies from Buffer[0] and Buffer[2].
            // On a failed write or read it returns at once and leaves l_data and h_data as the
            // caller passed them.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            uint readcount = 0;

            // 送信コマンド作成 
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }
            // リード
            result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }
            l_data = Buffer[0];
            h_data = Buffer[2];
            return result;
        }

        //--ローカルレジスタの読み出し--//

        // ローカルレジスタを読み出します
        public FTDI.FT_STATUS MNETLocalRegisterRead(short devNo, Int32 rcom)
        {
            // Sends, in order, rcom to 0x06, 0 to 0x07, devNo to 0x00 and 0x40 to 0x01, with no
            // read. MNETLocalRegisterGet looks for this same rcom value in the first word it
            // reads.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            // Only the low 8 bits of rcom are sent, and 0x07 always receives 0 in this sequence.
            Buffer[index] = (byte)rcom;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)devNo;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x40;   // アドレス0x04に 00000001 をLCSIに書き込み
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // ローカルレジスタを取得します
        public FTDI.FT_STATUS MNETLocalRegisterGet(short devNo, Int32 rcom, ref uint[] regdata)
        {
            // Reads 0x06 and 0x07 three times, giving six replies at offsets 0 to 10. The first
            // two form a 16-bit word that must equal rcom, and the last four form the 32-bit
            // register value, lowest byte first.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            int rdata;
            uint readcount = 0;                          // データリードサイズ
            // devNo is used only as the index into regdata, so regdata must be longer than its low
            // byte.
            byte select_no = (byte)(devNo);        // 1デバイス:4Port

            // 送信コマンド作成 
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = 0x91;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }
            // リード
            result = hFTDI.LSI_Read(ref Buffer, ref readcount);
            if (result != FTDI.FT_STATUS.FT_OK)
            {
                return result;
            }

            // Buffer[0] is the low byte and Buffer[2] the high byte, and the word is compared with
            // the whole Int32 rcom.
            rdata = Buffer[2] * 256 + Buffer[0];             // アドレス
            // On a mismatch the method returns the successful status without writing regdata, so
            // an FT_OK result alone does not show that regdata[devNo] was updated.
            if (rdata != rcom)
            {
                return result;
            }
            // Replies 0x10, 0x20, 0x30 and 0x40 at offsets 4, 6, 8 and 10 give 0x40302010.
            regdata[select_no] = (uint)(Buffer[10] * 16777216 + Buffer[8] * 65536 + Buffer[6] * 256 + Buffer[4]);              // 軸status1

            return result;
        }

        // ローカルレジスタを取得します
        public FTDI.FT_STATUS MNETLocalAllRegisterRead(Int16 devNo, ref Int32[] RegR, ref Int32[] ReadF, Int32 MinReg, Int32 MaxReg, Int32 AllF)
        {
            // Batch form of MNETLocalRegisterRead. For each register index i from MinReg up to
            // MaxReg-1 it appends RegR[i] to 0x06 and 0 to 0x07, then appends one device selection
            // and one 0x40 record for the whole batch, with no read.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            for (int i = MinReg; i < MaxReg; i++)
            {
                // AllF 1 includes every index in the range; any other AllF includes only indexes
                // whose ReadF[i] is 1. Each included register adds 8 bytes and the tail adds 8
                // more, so more than 127 registers throws IndexOutOfRangeException.
                if (AllF == 1)
                {
                    Buffer[index] = 0x93;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x06;
                    index++;
                    Buffer[index] = (byte)RegR[i];
                    index++;
                    Buffer[index] = 0x93;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x07;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                }
                else
                {
                    if (ReadF[i] == 1)
                    {
                        Buffer[index] = 0x93;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x06;
                        index++;
                        Buffer[index] = (byte)RegR[i];
                        index++;
                        Buffer[index] = 0x93;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x07;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                    }
                }
            }

            // With no register selected, only these two records are sent.
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)devNo;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x40;   // アドレス0x04に 00000001 をLCSIに書き込み
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        // ローカルレジスタを取得します
        public FTDI.FT_STATUS MNETLocalAllRegisterGet(ref Int32[] RegR, ref Int32[] ReadF, Int32 MinReg, Int32 MaxReg, Int32 AllF, ref uint[] RegV_X)
        {
            // Selects registers with the same rule as MNETLocalAllRegisterRead and, for each one,
            // reads 0x06 and 0x07 three times. The parse below checks each block's first word
            // against RegR[i], so the two methods line up only when given the same RegR, ReadF,
            // MinReg, MaxReg and AllF.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            uint readcount = 0;                          // データリードサイズ
            int index = 0;                               // データ格納位置
            int rdata;
            int read_offset;

            // 送信コマンド作成

            for (int i = MinReg; i < MaxReg; i++)
            {
                // Each selected register adds 18 bytes to the request, so at most 56 registers fit
                // in the 1024-byte buffer; more throws IndexOutOfRangeException.
                if (AllF == 1)
                {
                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x06;
                    index++;
                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x07;
                    index++;

                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x06;
                    index++;
                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x07;
                    index++;

                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x06;
                    index++;
                    Buffer[index] = 0x91;
                    index++;
                    Buffer[index] = 0x00;
                    index++;
                    Buffer[index] = 0x07;
                    index++;
                }
                else
                {
                    if (ReadF[i] == 1)
                    {
                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x06;
                        index++;
                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x07;
                        index++;

                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x06;
                        index++;
                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x07;
                        index++;

                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x06;
                        index++;
                        Buffer[index] = 0x91;
                        index++;
                        Buffer[index] = 0x00;
                        index++;
                        Buffer[index] = 0x07;
                        index++;
                    }
                }
            }

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            // When the write fails, the read and parse are skipped and RegV_X is left unchanged. A
            // failed read returns before parsing.
            if (result == FTDI.FT_STATUS.FT_OK)
            {
                // リード
                result = hFTDI.LSI_Read(ref Buffer, ref readcount);
                if (result != FTDI.FT_STATUS.FT_OK)
                {
                    return result;
                }
                // index now counts read records rather than bytes. Each read has two reply bytes,
                // so record n sits at Buffer[n*2], and each register block spans six records.
                index = 0;
                for (int i = MinReg; i < MaxReg; i++)
                {
                    if (AllF == 1)
                    {
                        rdata = Buffer[(index + 1) * 2] * 256 + Buffer[(index + 0) * 2];      // アドレス
                        if (rdata != RegR[i])
                        {
                            // A mismatch stops the loop: this register and all later ones keep
                            // their old RegV_X values, and the method still returns FT_OK.
                            break;
                        }
                        // read_offset points at the highest value byte, in the block's sixth
                        // record. For the second selected register index is 6, so the address word
                        // comes from offsets 12 and 14 and the value from offsets 22, 20, 18 and
                        // 16.
                        read_offset = (index + 5) * 2;
                        RegV_X[i] = (uint)(Buffer[read_offset] * 16777216) + (uint)(Buffer[read_offset - 2] * 65536) + (uint)(Buffer[read_offset - 4] * 256) + Buffer[read_offset - 6];

                        // Advances by one six-record block. An index skipped in the else branch
                        // below does not advance it, because no reads were queued for that index.
                        index = index + 6;      // 次のアドレスから
                    }
                    else
                    {
                        // Uses the same ReadF test that decided which blocks were requested, so
                        // parsing skips exactly the indexes that sent no reads.
                        if (ReadF[i] == 1)
                        {
                            rdata = Buffer[(index + 1) * 2] * 256 + Buffer[(index + 0) * 2];      // アドレス
                            if (rdata != RegR[i])
                            {
                                break;
                            }
                            read_offset = (index + 5) * 2;
                            RegV_X[i] = (uint)(Buffer[read_offset] * 16777216) + (uint)(Buffer[read_offset - 2] * 65536) + (uint)(Buffer[read_offset - 4] * 256) + Buffer[read_offset - 6];
                            index = index + 6;      // 次のアドレスから
                        }
                    }
                }
            }
            return result;
        }

        //--ローカルレジスタの書き込み--//

        // ローカルレジスタ書き込みを行います
        public FTDI.FT_STATUS MNETLocalRegisterWrite(Int16 devNo, Int32 wcom, uint RegD)
        {
            // Extends the MNETLocalRegisterRead sequence with four data records. After wcom and 0
            // go to 0x06 and 0x07, the bytes of RegD go out lowest first, alternating between 0x06
            // and 0x07. The device selection and 0x40 records follow, 32 bytes in one LSI_Write.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置
            // TBytes overlays RegD with its four bytes. On a little-endian machine, RegD
            // 0x00012345 gives Byte0 0x45, Byte1 0x23, Byte2 0x01 and Byte3 0x00.
            TBytes MDATA = new TBytes();                // ドライバI/F用のメモリ確保
            MDATA.Word = RegD;

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = (byte)wcom;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = 0x00;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = MDATA.Byte0;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = MDATA.Byte1;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = MDATA.Byte2;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = MDATA.Byte3;
            index++;

            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)devNo;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x40;            // 00000001をLCSIに書き込み
            index++;
            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }


        //--ローカルレジスタ　コマンドバッファ設定--//
        // ローカルレジスタ書き込みを行います
        public FTDI.FT_STATUS MNETLocalWrite_COM(Int16 devNo, byte comm)
        {
            // Sends the same four records as MNETLocalRegisterRead, taking comm as a byte instead
            // of an Int32, with no data records and no read.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値
            Byte[] Buffer = new Byte[1024];              // ドライバI/F用のメモリ確保
            int index = 0;                               // データ格納位置

            // 送信コマンド作成 
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x06;
            index++;
            Buffer[index] = comm;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x07;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = (byte)devNo;
            index++;
            Buffer[index] = 0x93;
            index++;
            Buffer[index] = 0x00;
            index++;
            Buffer[index] = 0x01;
            index++;
            Buffer[index] = 0x40;            // 00000001をLCSIに書き込み
            index++;

            // データ送信
            result = hFTDI.LSI_Write(Buffer, index);
            return result;
        }

        //--ローカルレジスタ　設定内容を先積みバッファに書き込むのみ--//
        //--送信は次の"USB送信"のボタンが必要--//
        public void MNETLocalWrite_REG_PileUp(byte comm, uint RegD, ref int index)
        {
            // Appends the first six records of MNETLocalRegisterWrite (comm, 0, then the four
            // bytes of RegD lowest first) to the shared PileUpBuffer and leaves index 24 bytes
            // further on. Nothing is sent, and no device selection or 0x40 record is added; of the
            // PileUp methods, only MNETLocalWrite_COM_PileUp adds those.
            TBytes MDATA = new TBytes();                // ドライバI/F用のメモリ確保
            MDATA.Word = RegD;
            // The caller owns index and must pass the same variable to each call so the records
            // chain. index must not exceed 1000 on entry, or a write throws
            // IndexOutOfRangeException.
            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x06;
            index++;
            PileUpBuffer[index] = comm;
            index++;

            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x07;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;

            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x06;
            index++;
            PileUpBuffer[index] = MDATA.Byte0;
            index++;

            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x07;
            index++;
            PileUpBuffer[index] = MDATA.Byte1;
            index++;

            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x06;
            index++;
            PileUpBuffer[index] = MDATA.Byte2;
            index++;

            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x07;
            index++;
            PileUpBuffer[index] = MDATA.Byte3;
            index++;

        }

        //--ローカルレジスタ　コマンド/デバイス番号設定を先積みバッファに書き込む--//
        //--送信は次の"USB送信"のボタンが必要--//
        public void MNETLocalWrite_COM_PileUp(Int16 devNo, byte comm, ref int index)
        {
            // Appends the four records of MNETLocalWrite_COM to PileUpBuffer, 16 bytes, and
            // advances index past them. index must not exceed 1008 on entry.
            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x06;
            index++;
            PileUpBuffer[index] = comm;
            index++;
            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x07;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = (byte)devNo;
            index++;
            PileUpBuffer[index] = 0x93;
            index++;
            PileUpBuffer[index] = 0x00;
            index++;
            PileUpBuffer[index] = 0x01;
            index++;
            PileUpBuffer[index] = 0x40;            // 00000001をLCSIに書き込み
            index++;
        }

        // USBへ書き込みを行います
        public FTDI.FT_STATUS MNETLocalSendUsb(ref int index)
        {
            // Sends the first index bytes of PileUpBuffer in one LSI_Write. It returns FT_OK
            // without calling the driver when index is 0 or negative.
            FTDI.FT_STATUS result = FTDI.FT_STATUS.FT_OK; // 戻り値

            if (index > 0)
            {
                // Neither index nor PileUpBuffer is reset here, so the caller sets index back to 0
                // before piling up a new batch; otherwise later pile-ups append after the old
                // records and the old records are sent again.
                result = hFTDI.LSI_Write(PileUpBuffer, index);
            }
            return result;
        }

        /// <summary>
        /// Shared by every PileUp method and MNETLocalSendUsb for the life of this object.
        /// Positions in it are tracked only through the index the caller passes in.
        /// </summary>
        public byte[] PileUpBuffer = new Byte[1024];              // 積みアップ処理バッファ
        /// <summary>
        /// The explicit layout puts Word at the same offset as Byte0 to Byte3, so writing Word and
        /// reading the bytes splits a 32-bit value without shifts. Which byte is least significant
        /// follows the machine's byte order.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct TBytes
        {
            [FieldOffset(0)]
            public byte Byte0;

            [FieldOffset(1)]
            public byte Byte1;

            [FieldOffset(2)]
            public byte Byte2;

            [FieldOffset(3)]
            public byte Byte3;

            [FieldOffset(0)]
            public uint Word;
        };

        //--通信を行うためのクラスを、クラス変数hFTDIに代入--//
        clsFTDI hFTDI = new clsFTDI();
    }
}
