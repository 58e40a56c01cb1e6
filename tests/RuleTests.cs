using System.IO;
using Xunit;

namespace FENMEFEN.Tests
{
    /// <summary>
    /// The rules the jobs rest on: block splitting and offsets, multiplier text, the byte
    /// helpers and the TCP link.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SettingsUpload_SplitsLongBlockInDecimalAddressingAndParsesMultiplierText()
        {
            // One block of 133 registers (0 to 132) is read as 120 and 13; its last values lie in
            // the second request.
            using (Meter meter = new Meter("0=1234", "130=0xFFFB", "131=0x0001", "132=0xE240"))
            {
                FrmMain main = meter.ShowMain();
                GlobalClass.FilePath = Path.GetFullPath("data/Blocks.xlsx");
                GlobalClass.AddressSystem = "十进制";
                FrmSetup setup = UI.Open<FrmSetup>(main, "TSMI_Setup");

                Assert.Contains("上传完成", UI.Messages(UI.Get<System.Windows.Forms.Button>(setup, "btn_Upload").PerformClick));
                Assert.Equal(new[] { "12.34", "", "-50", "123456" }, UI.Values(UI.Grid(setup, 0)));
            }
        }

        [Fact]
        public void ByteHelpers_InvertFENMEFENConverters()
        {
            Assert.Equal(-1234, BaseData.BaseData.ByteToInt16(FENMEFEN.InttoByte(-1234), 0));
            Assert.Equal(54321, BaseData.BaseData.ByteToUInt16(FENMEFEN.InttoByte(54321), 0));
            Assert.Equal(-123456789, BaseData.BaseData.ByteToInt32(FENMEFEN.LongtoByte(-123456789), 0));
            Assert.Equal(50.125f, BaseData.BaseData.ByteToFloatInverse(FENMEFEN.FloattoByte(50.125f), 0));
        }

        [Fact]
        public void SharingFunction_ReadsInputRegistersOverTcp()
        {
            using (new Meter("0x20=0x8001", "0x21=7"))
            {
                short[] values = new short[2];
                string msg = "";
                Assert.True(SharingFunction.GETorSET("127.0.0.1", Meter.TcpPort, null, 0, 0, null, null, 0, 0, "1", "04", "20", ref values, ref msg), msg);
                Assert.Equal(new short[] { -32767, 7 }, values);
            }
        }
    }
}
