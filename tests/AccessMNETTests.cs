/*
 * These tests drive accessMNET against MnetStick.Shared, the one MnetStick that every test
 * reaches. xUnit builds a new AccessMNETTests for each test, so the constructor's software reset
 * runs before every test. The helpers Status, ReadFifoWord and ReadRegister each wrap a call pair
 * or a status read in assertions. Results are checked by reading them back through accessMNET, or
 * by reading the stick's public Attributes and LastCommand arrays directly.
 */
using FTD2XX_NET;
using MNET_STK_AXIS_Sample;
using Xunit;

// すべてのテストが1本のスティックを共有するので、並列には走らせません
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MNET_STK_AXIS_Sample.Tests
{
    // ../shared/jobs.md のジョブごとに1つのテストと、エラー経路のテスト
    public class AccessMNETTests
    {
        const FTDI.FT_STATUS OK = FTDI.FT_STATUS.FT_OK;
        accessMNET mnet = new accessMNET();
        /// <summary>
        /// In MnetStick, command 0x01 clears LastCommand, the registers, the FIFOs, the ports and
        /// the status, but not Attributes, so attribute values set by one test stay for later ones.
        /// </summary>
        MnetStick stick = MnetStick.Shared;

        // 各テストはソフトウェアリセットから始めます
        public AccessMNETTests()
        {
            Assert.Equal(OK, mnet.MNETCenterComdWriteSoftwareReset());
        }

        // { デバイスステータス, H/Wステータス }
        uint[] Status()
        {
            uint sts = 0, intsts = 0;
            Assert.Equal(OK, mnet.MNETCenterReadSts(ref sts, ref intsts));
            return new uint[] { sts, intsts };
        }

        // 受信FIFOの1ワード
        int ReadFifoWord()
        {
            // With 0xFF start values a byte left unwritten would show. MnetStick gives 0 for both
            // bytes when the receive FIFO is empty, which is why Job08 expects 0. Example: low
            // 0x78 and high 0x56 give 0x5678.
            byte l = 0xFF, h = 0xFF;
            Assert.Equal(OK, mnet.MNETCenterReadFIFO(ref l, ref h));
            return h * 256 + l;
        }

        // デバイスdevNoのレジスタr(0xC0+r)の値
        uint ReadRegister(short devNo, int r)
        {
            // The result is taken at index devNo of a 64-entry array, so devNo must be 0 to 63. In
            // MnetStick the 0xC0+r request queues the echo 0xC0+r, then the low and the high word,
            // in the receive FIFO.
            uint[] regdata = new uint[64];
            Assert.Equal(OK, mnet.MNETLocalRegisterRead(devNo, 0xC0 + r));
            Assert.Equal(OK, mnet.MNETLocalRegisterGet(devNo, 0xC0 + r, ref regdata));
            return regdata[devNo];
        }

        // デバイス1のレジスタ2～4に書き込み、RegRに 0xC0+i を入れます
        int[] WriteRegisters2To4()
        {
            // RegR[i] holds the read code 0xC0+i, the form that MNETLocalAllRegisterRead and Get
            // index by register number.
            int[] RegR = new int[64];
            for (int i = 0; i < 64; i++)
            {
                RegR[i] = 0xC0 + i;
            }
            for (int i = 2; i <= 4; i++)
            {
                // The value 0x11110000*i + 0x1234 gives 0x22221234, 0x33331234 and 0x44441234 for
                // i = 2, 3 and 4, without uint overflow.
                Assert.Equal(OK, mnet.MNETLocalRegisterWrite(1, 0x80 + i, 0x11110000u * (uint)i + 0x1234));
            }
            return RegR;
        }

        [Fact]
        public void Job01_ReadsDeviceAndHardwareStatus()
        {
            // Trace: cyclic communication sets bit0, the queued FIFO word sets bit2, device 64
            // sets H/W bit0, and the receive FIFO stays empty, giving {5, 1}.
            mnet.MNETCenterComdWriteCyclicComm();
            mnet.MNETCenterWriteFIFO(0x34, 0x12);
            mnet.MNETCenterComdReadDevAttribute(64);     // 64番には何もつながっていない: 通信エラー
            Assert.Equal(new uint[] { 5, 1 }, Status());
        }

        [Fact]
        public void Job02_WritesAndReadsInitInfo()
        {
            byte[] inf = new byte[64];
            Assert.Equal(OK, mnet.MNETCenterWriteInf(0, 0x11));
            Assert.Equal(OK, mnet.MNETCenterWriteInf(1, 0x22));
            Assert.Equal(OK, mnet.MNETCenterWriteInf(63, 0x33));
            // ReadInf(1) fills only inf[1], so inf[0] and inf[63] keep their zeros. ReadAllInf
            // then fills all 64 bytes, and inf[2] is 0 because the reset cleared it.
            Assert.Equal(OK, mnet.MNETCenterReadInf(1, ref inf));
            Assert.Equal(new byte[] { 0x00, 0x22, 0x00 }, new[] { inf[0], inf[1], inf[63] });
            Assert.Equal(OK, mnet.MNETCenterReadAllInf(ref inf));
            Assert.Equal(new byte[] { 0x11, 0x22, 0x00, 0x33 }, new[] { inf[0], inf[1], inf[2], inf[63] });
        }

        [Fact]
        public void Job03_WritesAndReadsFourPorts()
        {
            byte a = 0, b = 0, c = 0, d = 0;
            Assert.Equal(OK, mnet.MNETCenterWritePortD(2, 0x01, 0x02, 0x03, 0x04));
            Assert.Equal(OK, mnet.MNETCenterReadPortD(2, ref a, ref b, ref c, ref d));
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03, 0x04 }, new[] { a, b, c, d });
        }

        [Fact]
        public void Job04_WritesAndReadsDeviceData()
        {
            byte a = 0, b = 0;
            Assert.Equal(OK, mnet.MNETCenterComdWriteDevInf(6, 0xA1, 0xB2));
            // Device 8 is written so that the read of device 6 shows the two devices' data do not
            // overlap.
            Assert.Equal(OK, mnet.MNETCenterComdWriteDevInf(8, 0xC3, 0xD4));
            Assert.Equal(OK, mnet.MNETCenterComdReadDevInf(6, ref a, ref b));
            Assert.Equal(new byte[] { 0xA1, 0xB2 }, new[] { a, b });
        }

        [Fact]
        public void Job05_WritesAndReadsPortPairs()
        {
            byte a = 0, b = 0, c = 0, d = 0;
            Assert.Equal(OK, mnet.MNETCenterComdWritePortD(5, 0, 0x1A, 0x2B));
            Assert.Equal(OK, mnet.MNETCenterComdWritePortD(5, 1, 0x3C, 0x4D));
            Assert.Equal(OK, mnet.MNETCenterComdReadPortD(5, 0, ref a, ref b));
            Assert.Equal(new byte[] { 0x1A, 0x2B }, new[] { a, b });
            // The four-port read returns pair 0 as A and B and pair 1 as C and D of the same
            // device.
            Assert.Equal(OK, mnet.MNETCenterReadPortD(5, ref a, ref b, ref c, ref d));
            Assert.Equal(new byte[] { 0x1A, 0x2B, 0x3C, 0x4D }, new[] { a, b, c, d });
        }

        [Fact]
        public void Job06_ReadsDeviceAttribute()
        {
            uint[] attr = new uint[64];
            // Attributes is set on the stick itself. MnetStick returns it through the receive FIFO
            // as the low word, then the high word, and Get joins them back into 0x89ABCDEF.
            stick.Attributes[9] = 0x89ABCDEF;
            Assert.Equal(OK, mnet.MNETCenterComdReadDevAttribute(9));
            Assert.Equal(OK, mnet.MNETCenterComdGetDevAttribute(9, ref attr));
            Assert.Equal(0x89ABCDEFu, attr[9]);
        }

        [Fact]
        public void Job07_ControlsTheCenter()
        {
            byte a = 0, b = 0, c = 0, d = 0;
            mnet.MNETCenterWritePortD(3, 1, 2, 3, 4);
            Assert.Equal(OK, mnet.MNETCenterComdWriteSoftwareReset());
            mnet.MNETCenterReadPortD(3, ref a, ref b, ref c, ref d);
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, new[] { a, b, c, d });

            // One word in the send FIFO sets only bit2 (4). Reading register 5 then queues three
            // words in the receive FIFO, setting only bit1 (2).
            mnet.MNETCenterWriteFIFO(0x01, 0x00);
            Assert.Equal(new uint[] { 4, 0 }, Status());
            Assert.Equal(OK, mnet.MNETCenterComdWriteSendFIFOReset());
            Assert.Equal(new uint[] { 0, 0 }, Status());

            mnet.MNETLocalRegisterRead(0, 0xC5);
            Assert.Equal(new uint[] { 2, 0 }, Status());
            Assert.Equal(OK, mnet.MNETCenterComdWriteReciveFIFOReset());
            Assert.Equal(new uint[] { 0, 0 }, Status());

            // Starting cyclic communication also clears the H/W status, so the error from device
            // 64 is gone in {1, 0}. Stopping it keeps the second error in {0, 1}, and system
            // communication clears it again.
            mnet.MNETCenterComdReadDevAttribute(64);
            Assert.Equal(OK, mnet.MNETCenterComdWriteCyclicComm());
            Assert.Equal(new uint[] { 1, 0 }, Status());
            mnet.MNETCenterComdReadDevAttribute(64);
            Assert.Equal(OK, mnet.MNETCenterComdWriteStopCyclicComm());
            Assert.Equal(new uint[] { 0, 1 }, Status());
            Assert.Equal(OK, mnet.MNETCenterComdWriteSystemComm());
            Assert.Equal(new uint[] { 0, 0 }, Status());
        }

        [Fact]
        public void Job08_CommunicatesRawFifoData()
        {
            // The FIFO takes the low byte first. The words 0x0085, 0x5678 and 0x1234 go to device
            // 2 as one frame, writing 0x12345678 into register 5. The later 0xC5 frame returns the
            // echo followed by the low and high words.
            Assert.Equal(OK, mnet.MNETCenterWriteFIFO(0x85, 0x00));
            Assert.Equal(OK, mnet.MNETCenterWriteFIFO(0x78, 0x56));
            Assert.Equal(OK, mnet.MNETCenterWriteFIFO(0x34, 0x12));
            Assert.Equal(OK, mnet.MNETCenterComdWriteFIFODataComm(2));
            mnet.MNETCenterWriteFIFO(0xC5, 0x00);
            mnet.MNETCenterComdWriteFIFODataComm(2);
            Assert.Equal(new[] { 0xC5, 0x5678, 0x1234 }, new[] { ReadFifoWord(), ReadFifoWord(), ReadFifoWord() });

            // 取り消した要求には何も返りません
            mnet.MNETCenterWriteFIFO(0xC5, 0x00);
            // Cancelling empties the send FIFO, so the next frame carries no request and the
            // receive FIFO stays empty.
            Assert.Equal(OK, mnet.MNETCenterComdWriteFIFOCansel());
            mnet.MNETCenterComdWriteFIFODataComm(2);
            Assert.Equal(0, ReadFifoWord());
        }

        [Fact]
        public void Job09_WritesAndReadsLocalRegister()
        {
            Assert.Equal(OK, mnet.MNETLocalRegisterWrite(3, 0x85, 0x12345678));
            Assert.Equal(0x12345678u, ReadRegister(3, 5));
        }

        [Fact]
        public void Job10_SendsOperationCommand()
        {
            // MnetStick stores a frame word below 0x80 in LastCommand.
            Assert.Equal(OK, mnet.MNETLocalWrite_COM(4, 0x52));
            Assert.Equal(0x52, stick.LastCommand[4]);
        }

        [Fact]
        public void Job11_ReadsSeveralLocalRegisters()
        {
            int[] RegR = WriteRegisters2To4();
            int[] ReadF = new int[64];
            uint[] RegV = new uint[64];
            // With a last argument of 1, every register in the range is read even though ReadF is
            // all zero. With 0, only the registers flagged in ReadF are read, so RegV[3] stays 0
            // below.
            Assert.Equal(OK, mnet.MNETLocalAllRegisterRead(1, ref RegR, ref ReadF, 2, 5, 1));
            Assert.Equal(OK, mnet.MNETLocalAllRegisterGet(ref RegR, ref ReadF, 2, 5, 1, ref RegV));
            Assert.Equal(new uint[] { 0x22221234, 0x33331234, 0x44441234 }, new[] { RegV[2], RegV[3], RegV[4] });

            // ReadFのついたレジスタだけ
            RegV = new uint[64];
            ReadF[2] = ReadF[4] = 1;
            Assert.Equal(OK, mnet.MNETLocalAllRegisterRead(1, ref RegR, ref ReadF, 2, 5, 0));
            Assert.Equal(OK, mnet.MNETLocalAllRegisterGet(ref RegR, ref ReadF, 2, 5, 0, ref RegV));
            Assert.Equal(new uint[] { 0x22221234, 0, 0x44441234 }, new[] { RegV[2], RegV[3], RegV[4] });
        }

        [Fact]
        public void Job12_SendsPiledUpWritesInOneUsbWrite()
        {
            int index = 0;
            // Piled-up words only advance index. Nothing reaches the stick before
            // MNETLocalSendUsb, as the first LastCommand check shows. The register write names no
            // device, yet it lands on device 5, as ReadRegister(5, 7) checks.
            mnet.MNETLocalWrite_REG_PileUp(0x87, 0xCAFEBABE, ref index);
            mnet.MNETLocalWrite_COM_PileUp(5, 0x33, ref index);
            Assert.Equal(0, stick.LastCommand[5]);
            Assert.Equal(OK, mnet.MNETLocalSendUsb(ref index));
            Assert.Equal(0x33, stick.LastCommand[5]);
            Assert.Equal(0xCAFEBABEu, ReadRegister(5, 7));
        }

        [Fact]
        public void FailedUsbExchangeReturnsItsStatusAndLeavesResults()
        {
            // Unplugged is static, so finally must clear it before other tests construct their
            // accessMNET. The 7s show that a failed call leaves every ref and output value
            // untouched.
            FTDI.Unplugged = true;
            try
            {
                accessMNET unplugged = new accessMNET();
                const FTDI.FT_STATUS NOT_OPENED = FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED;
                byte l = 7, h = 7;
                uint[] values = { 7 };
                int[] RegR = { 0xC0 }, ReadF = { 1 };
                Assert.Equal(NOT_OPENED, unplugged.MNETLocalWrite_COM(0, 0x52));
                Assert.Equal(NOT_OPENED, unplugged.MNETCenterReadFIFO(ref l, ref h));
                Assert.Equal(NOT_OPENED, unplugged.MNETCenterComdGetDevAttribute(0, ref values));
                Assert.Equal(NOT_OPENED, unplugged.MNETLocalRegisterGet(0, 0xC0, ref values));
                Assert.Equal(NOT_OPENED, unplugged.MNETLocalAllRegisterGet(ref RegR, ref ReadF, 0, 1, 1, ref values));
                Assert.Equal(new uint[] { 7, 7, 7 }, new uint[] { l, h, values[0] });
            }
            finally
            {
                FTDI.Unplugged = false;
            }
        }

        [Fact]
        public void WrongEchoLeavesRegisterResults()
        {
            uint[] regdata = { 7 };
            mnet.MNETLocalRegisterRead(0, 0xC5);
            // The reply echoes 0xC5 but 0xC6 is asked for, so Get still returns OK and leaves
            // regdata as it was.
            Assert.Equal(OK, mnet.MNETLocalRegisterGet(0, 0xC6, ref regdata));
            Assert.Equal(7u, regdata[0]);

            // 最初に合わないエコーで止まります
            int[] RegR = WriteRegisters2To4();
            int[] ReadF = new int[64];
            uint[] RegV = new uint[64];
            mnet.MNETLocalAllRegisterRead(1, ref RegR, ref ReadF, 2, 5, 1);
            // The echo for register 3 now mismatches, so only RegV[2] is filled, and RegV[3] and
            // RegV[4] stay 0.
            RegR[3] = 0xC9;
            Assert.Equal(OK, mnet.MNETLocalAllRegisterGet(ref RegR, ref ReadF, 2, 5, 1, ref RegV));
            Assert.Equal(new uint[] { 0x22221234, 0, 0 }, new[] { RegV[2], RegV[3], RegV[4] });
        }

        [Fact]
        public void SendUsbWithIndexZeroSendsNothing()
        {
            int index = 0, none = 0;
            mnet.MNETLocalWrite_COM_PileUp(5, 0x33, ref index);
            // The word piled up under index is not sent when MNETLocalSendUsb gets an index of 0,
            // so device 5 receives no command.
            Assert.Equal(OK, mnet.MNETLocalSendUsb(ref none));
            Assert.Equal(0, stick.LastCommand[5]);
        }
    }
}
