/*
 * Tests for the two PLC helpers. Keyence runs against a local PlcServer whose D word registers and
 * B bits the test reads directly, and AnChuan runs through CMotionAPI register reads. Both helpers
 * are static: connect, write the parameters from a SettingDatas, start polling with StartCheck,
 * then see results through the ready event and StaticConfigs.settings. WaitFor lets the tests wait
 * for that polling.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Brivono.Dalvarix.Model.Config;
using Brivono.Dalvarix.Model.PLC;
using Brivono.Dalvarix.Model.PLC.MotionAPI;
using KeyencePlcServer;
using Xunit;

namespace Brivono.Dalvarix.Model.Tests
{
    public class PlcTests
    {
        /// <summary>
        /// WaitFor checks up to 50 times with 100 ms between checks, about 5 seconds in all, then
        /// returns one last check of the condition.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 50 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// A 32-bit value takes two 16-bit registers, low word first; &lt;&lt; binds tighter than
        /// |, so 1500 reads back from D[d] = 1500 and D[d+1] = 0.
        /// </summary>
        private static int DWord(PlcServer plc, int d) => plc.D[d] | plc.D[d + 1] << 16;

        /// <summary>
        /// Both tests write the same fixed settings so the register checks can expect known
        /// numbers.
        /// </summary>
        private static SettingDatas Settings() => new SettingDatas { LocationX = 1500, LocationY = -20, XYAutoSpeed = 70, Zhou5FindCodeCount = 3, IsUseSamllCamera = true };

        [Fact]
        public void Keyence_WritesParametersAndRaisesBitEvents()
        {
            var plc = new PlcServer(0);
            plc.Start();
            // The helper gets its address from the static Parameters, so they are pointed at the
            // local server before connecting.
            Parameters.PlcIp = "127.0.0.1";
            Parameters.PlcPort = plc.Port;
            StaticConfigs.settings = new SettingDatas();
            bool? ready = null;
            KeyenceHelper.ProcessReadyChangedEventHandler handler = (s, v) => ready = v;
            // The event is static, so the handler is removed in finally to keep it from reacting
            // in later tests.
            KeyenceHelper.OnProcessReadyChangedChanged += handler;
            try
            {
                Assert.True(KeyenceHelper.ConnectDevice());
                KeyenceHelper.Setparameters(Settings());
                Assert.Equal(1500, DWord(plc, 240));
                Assert.Equal(-20, DWord(plc, 242));
                // The test expects the auto speed of 70 to be written as 70000.
                Assert.Equal(70000, DWord(plc, 210));
                // Substring(1) drops the one-letter area prefix from the address constant and
                // keeps the register number.
                Assert.Equal(3, DWord(plc, int.Parse(KeyenceHelper.Addr_Zhou5FindCodeCount.Substring(1))));
                Assert.True(plc.B[0x411]);

                // Clearing a box flag leaves the neighbouring bits as they are.
                plc.B[0x520] = plc.B[0x521] = true;
                KeyenceHelper.SetBox1Zero();
                Assert.False(plc.B[0x520]);
                Assert.True(plc.B[0x521]);
                KeyenceHelper.InfoNum = 5;
                Assert.Equal(5, KeyenceHelper.InfoNum);

                plc.D[100] = 321;
                plc.B[0x500] = true;
                // The PLC values are set before polling starts; polling then raises the event and
                // updates XPos on its own schedule, so the checks wait instead of reading once.
                KeyenceHelper.StartCheck();
                Assert.True(WaitFor(() => ready == true));
                Assert.True(WaitFor(() => StaticConfigs.settings.XPos == 321));

                Assert.True(KeyenceHelper.CloseDevice());
                // A second close on a closed connection reports false.
                Assert.False(KeyenceHelper.CloseDevice());
            }
            finally
            {
                KeyenceHelper.OnProcessReadyChangedChanged -= handler;
                KeyenceHelper.CloseDevice();
                plc.Stop();
            }
        }

        [Fact]
        public void Keyence_ConnectFailsWhenNothingListens()
        {
            // Listening on port 0 and stopping again gives a port where nothing listens, so the
            // connect is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Parameters.PlcIp = "127.0.0.1";
            Parameters.PlcPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.False(KeyenceHelper.ConnectDevice());
            Assert.False(KeyenceHelper.IsConnect);
        }

        private static int ReadRegister(string name)
        {
            var device = new CMotionAPI.COM_DEVICE { IPAddress = "" };
            uint controller = 0, handle = 0, read = 0;
            // The controller is opened with an empty IP address for each read and closed before rc
            // is checked, so a failed read does not leave it open.
            Assert.Equal(APIDefine.MMC_OK, CMotionAPI.ymcOpenController(ref device, ref controller));
            Assert.Equal(APIDefine.MMC_OK, CMotionAPI.ymcGetRegisterDataHandle(name, ref handle));
            var data = new int[1];
            var bits = new ushort[1];
            // Names starting with "MB" are read into a 16-bit buffer, and all other names into a
            // 32-bit one.
            var rc = name.StartsWith("MB")
                ? CMotionAPI.ymcGetRegisterData(handle, 1, bits, ref read)
                : CMotionAPI.ymcGetRegisterData(handle, 1, data, ref read);
            CMotionAPI.ymcCloseController(controller);
            Assert.Equal(APIDefine.MMC_OK, rc);
            return name.StartsWith("MB") ? bits[0] : data[0];
        }

        [Fact]
        public void AnChuan_WritesRegistersAndRaisesBitEvents()
        {
            StaticConfigs.settings = new SettingDatas();
            bool? ready = null;
            AnChuanHelper.ProcessReadyChangedEventHandler handler = (s, v) => ready = v;
            AnChuanHelper.OnProcessReadyChangedChanged += handler;
            try
            {
                Assert.True(AnChuanHelper.ConnectDevice());
                Assert.True(AnChuanHelper.CloseDevice());
                // As with Keyence, closing twice gives false the second time.
                Assert.False(AnChuanHelper.CloseDevice());

                Assert.True(AnChuanHelper.ConnectDevice());
                AnChuanHelper.Setparameters(Settings());
                Assert.Equal(1500, ReadRegister(AnChuanHelper.Addr_Location_X));
                Assert.Equal(-20, ReadRegister(AnChuanHelper.Addr_Location_Y));
                Assert.Equal(1, ReadRegister(AnChuanHelper.Addr_IsUseSmallCamera));

                // The test expects SetInt to refuse this address.
                Assert.False(AnChuanHelper.SetInt("MX00001", 1));
                Assert.True(AnChuanHelper.SetInt(AnChuanHelper.Addr_Xpos, 654));
                AnChuanHelper.SetBoolean(AnChuanHelper.Addr_ArriveRobot, true);
                AnChuanHelper.SetBoolean(AnChuanHelper.Addr_Box1, true);
                AnChuanHelper.StartCheck();
                Assert.True(WaitFor(() => ready == true));
                Assert.True(WaitFor(() => StaticConfigs.settings.XPos == 654 && AnChuanHelper.IfBox1Clear));

                AnChuanHelper.SetBox1Zero();
                Assert.Equal(0, ReadRegister(AnChuanHelper.Addr_Box1));

                // Ticks that fail after opening the controller still close it; CloseDevice then
                // stops polling and no controller is left open.
                StaticConfigs.settings = null;
                Thread.Sleep(300);
                Assert.True(AnChuanHelper.CloseDevice());
                Assert.Null(AnChuanHelper.dt);
                Thread.Sleep(200);
                uint handle = 0;
                Assert.NotEqual(APIDefine.MMC_OK, CMotionAPI.ymcGetRegisterDataHandle(AnChuanHelper.Addr_Box1, ref handle));
            }
            finally
            {
                AnChuanHelper.OnProcessReadyChangedChanged -= handler;
                // If the test failed before CloseDevice, dt may still be set, so it is stopped
                // here.
                AnChuanHelper.dt?.Stop();
            }
        }
    }
}
