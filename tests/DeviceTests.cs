/*
 * Tests for the device wrappers: the per-product config library, the camera, the robot client and
 * the two light controllers. Each test first starts or gets something to talk to: a fresh temp
 * folder, a robot server on a free local port, or the lightctl stub process. It then checks
 * results as the caller sees them and releases what it started in a finally block. The robot and
 * light tests go through static classes and static settings, so each one resets that shared state
 * before it runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Brivono.Dalvarix.Model.CameraLight;
using Brivono.Dalvarix.Model.Config;
using Brivono.Dalvarix.Model.Robot;
using Xunit;

namespace Brivono.Dalvarix.Model.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ClientLib_StoresValuesPerProductType()
        {
            // A new GUID folder under the temp path gives each run its own config store, so values
            // from earlier runs cannot change what the reads return.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Only TypeA is set up, which is why the TypeB write and Find below are expected to
            // fail.
            Assert.True(Client_Lib.LedInit(root, "TypeA"));
            Assert.True(Client_Lib.WriteConfigs(root, "TypeA", "Name", "Lamp"));
            Assert.True(Client_Lib.WriteConfigs(root, "TypeA", "Count", 42));
            // Count is written twice, and the read below expects 43, so the second write replaces
            // the first and does not add a second entry.
            Assert.True(Client_Lib.WriteConfigs(root, "TypeA", "Count", 43));
            Assert.True(Client_Lib.WriteConfigs(root, "TypeA", "Used", true));

            // The 32 spaces only set the most the read may return: the value comes back as "43"
            // with no padding, while a 2-character buffer cuts "Lamp" to "La".
            string value = new string(' ', 32);
            Assert.True(Client_Lib.ReadConfigs(root, "TypeA", "Count", ref value));
            Assert.Equal("43", value);
            value = new string(' ', 32);
            Assert.True(Client_Lib.ReadConfigs(root, "TypeA", "Used", ref value));
            Assert.Equal("True", value);
            // The result is cut to the size of the buffer the caller passed in.
            value = "  ";
            Assert.True(Client_Lib.ReadConfigs(root, "TypeA", "Name", ref value));
            Assert.Equal("La", value);

            value = new string(' ', 32);
            // A key that was never written gives false rather than an empty value.
            Assert.False(Client_Lib.ReadConfigs(root, "TypeA", "Missing", ref value));
            Assert.False(Client_Lib.WriteConfigs(root, "TypeB", "Name", "Lamp"));
            value = new string(' ', 256);
            // Find also writes through a ref string buffer, so it gets a larger 256-character one.
            Assert.True(Client_Lib.Find(root, "TypeA", ref value));
            Assert.False(Client_Lib.Find(root, "TypeB", ref value));
        }

        [Fact]
        public void Camera_DeliversAFrameOnSoftwareTrigger()
        {
            var camera = new ICubeCameraOperations();
            // Closing, grabbing or starting before the camera is opened must fail and must not
            // throw.
            camera.CloseCamrea();
            Assert.False(camera.GetImage());
            Assert.False(camera.Start());

            byte[] frame = null;
            var got = new ManualResetEventSlim();
            Assert.True(camera.OpenAndInitCamrea(1));
            Assert.True(camera.Start());
            // A frame that arrives while nobody listens is dropped without ending the process.
            Assert.True(camera.GetImage());
            // The pause gives the unheard frame time to arrive and be dropped before the handler
            // below is attached, so that frame cannot satisfy the wait.
            Thread.Sleep(500);
            camera.OnGetImageFinished += (s, ok, data) => { if (ok) frame = data; got.Set(); };
            Assert.True(camera.GetImage());
            Assert.True(got.Wait(5000));
            // 640 × 480 × 3 = 921600 bytes, a 640×480 frame with three bytes per pixel.
            Assert.Equal(640 * 480 * 3, frame.Length);
            Assert.True(camera.Stop());
            // A second Stop on a camera that is already stopped reports false.
            Assert.False(camera.Stop());
            Assert.True(camera.CloseCamrea());
        }

        [Fact]
        public void Robot_AnswersCommandsAndKeepsParameters()
        {
            // Port 0 lets the system pick a free port, which robot.Port then gives to the client.
            var robot = new RobotServer.RobotServer(0);
            robot.Start();
            // ReadInfos writes the robot state into the static settings, so they are reset to give
            // known values before the checks.
            StaticConfigs.settings = new SettingDatas();
            try
            {
                Assert.False(RobotClient.Connect("not an address", robot.Port));
                Assert.True(RobotClient.Connect("127.0.0.1", robot.Port));
                Assert.Equal("0", RobotOperations.HOM());
                Assert.Equal("0", RobotOperations.MoveABS("R", 1200));
                Assert.Equal("0", RobotOperations.Move("Z", -30));
                // An axis the controller does not accept returns the controller's failure text
                // instead of "0".
                Assert.Equal("移动失败！", RobotOperations.Move("Q", 1));
                Assert.Equal("0", RobotOperations.UpHandGet("AA", "1"));
                // After the moves and the upper hand get, ReadInfos copies position and hand state
                // into StaticConfigs.settings, and the four asserts below check that copy.
                Assert.Equal("0", RobotOperations.ReadInfos());
                Assert.Equal(1200, StaticConfigs.settings.RobotRpos);
                Assert.Equal(-30, StaticConfigs.settings.RobotZpos);
                Assert.True(StaticConfigs.settings.IsUpHave);
                Assert.False(StaticConfigs.settings.IsDownHave);

                var given = new SettingDatas();
                // ReadAllParameters fills the object passed by ref instead of the static settings.
                Assert.True(RobotClient.ReadAllParameters(ref given));
                Assert.Equal(1200, given.RobotRpos);
                Assert.True(given.IsUpHave);

                // Nothing set yet: the controller answers "?" and the read gives null.
                Assert.Null(RobotOperations.GetPara(1, true));
                var para = new RobotGetSetPara { TPosition = 10, RWPosition = 20, ZPosition = 30, ProCount = 25, PJianJu = 6, UpDownOffest = 7, FrontBackOffest = 8 };
                Assert.True(RobotOperations.SetPara(1, true, para));
                var back = RobotOperations.GetPara(1, true);
                Assert.Equal(new[] { 10, 20, 30, 25, 6, 7, 8 }, new[] { back.TPosition, back.RWPosition, back.ZPosition, back.ProCount, back.PJianJu, back.UpDownOffest, back.FrontBackOffest });
                // Only the true variant of slot 1 was set, so the false variant still reads null.
                Assert.Null(RobotOperations.GetPara(1, false));

                var map = new MappingPara { TPosition = 1, RWPosition = 2, ZPosition = 3, MaxThickness = 4, MinThickness = 5, MaxXieDu = 6, MinDistance = 7 };
                Assert.True(RobotOperations.SetPara(0, map));
                // The overloads without the bool keep mapping parameters in their own slot 0,
                // separate from the RobotGetSetPara values.
                Assert.Equal(7, RobotOperations.GetPara(0).MinDistance);
                Assert.Equal("0", RobotOperations.Maping("AB").Item1);
                Assert.Equal("0", RobotOperations.SavePSpeed(0.5));

                // ClearWrong is expected to report the socket as offline and leave the client
                // disconnected, after which Send returns an empty string instead of throwing.
                Assert.Equal("Robot Socket Off Line!", RobotOperations.ClearWrong());
                Assert.False(RobotClient.IsConnect);
                Assert.Equal("", RobotClient.Send("HOM"));
            }
            finally
            {
                // Both the client and the server are closed even when an assert fails, so the
                // static client and the port do not carry into other tests.
                RobotClient.Close();
                robot.Stop();
            }
        }

        [Fact]
        public void Light_FramesReachTheController()
        {
            // The lightctl stub writes its serial port name as its first output line, then one "CH
            // n = v" line for each frame it receives.
            var stub = Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "lightctl")) { RedirectStandardOutput = true });
            try
            {
                var port = stub.StandardOutput.ReadLine();
                Assert.True(LightController.OpenSerialPort(port));
                // Opening again first closes the port that is still open.
                var first = LightController.serialPort;
                Assert.True(LightController.OpenSerialPort(port));
                Assert.False(first.IsOpen);
                // Each set must reach the stub as one frame; the test reads the stub's next output
                // line and compares it.
                LightController.SetCHIntensity(2, 100);
                Assert.Equal("CH 2 = 100", stub.StandardOutput.ReadLine());
                LightController.SetSoftCHIntensity(3, 1);
                Assert.Equal("CH 3 = 1", stub.StandardOutput.ReadLine());
                Assert.True(LightController.CloseSerialPort());
                // Closing clears the static port field as well as closing it.
                Assert.Null(LightController.serialPort);

                Assert.True(LightControllerPoint.OpenSerialPort(port));
                // Turning all channels off sends a zero frame to channels 1 through 4, one at a
                // time and in that order.
                LightControllerPoint.CloseAllChannl();
                for (int ch = 1; ch < 5; ch++) Assert.Equal($"CH {ch} = 0", stub.StandardOutput.ReadLine());
                Assert.True(LightControllerPoint.CloseSerialPort());
                Assert.False(LightController.OpenSerialPort(port + "-missing"));
            }
            finally
            {
                // The stub is killed even on failure so it does not keep the serial port.
                stub.Kill();
            }
        }
    }
}
