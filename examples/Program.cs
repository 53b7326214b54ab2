using System;
using System.IO;
using System.Threading;
using Brivono.Dalvarix.Model;
using Brivono.Dalvarix.Model.CameraLight;
using Brivono.Dalvarix.Model.Config;
using Brivono.Dalvarix.Model.PLC;
using Brivono.Dalvarix.Model.Robot;

namespace Brivono.Dalvarix.Example
{
    /// <summary>
    /// Loads the parameters and settings, then talks to the robot and Keyence PLC stand-ins from
    /// stubs/ on this machine and grabs one frame from the camera stand-in.
    /// Arguments: [robot port, default 10100] [PLC port, default 8000].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int robotPort = args.Length > 0 ? int.Parse(args[0]) : 10100;
            Parameters.PlcIp = "127.0.0.1";
            Parameters.PlcPort = args.Length > 1 ? int.Parse(args[1]) : 8000;
            Parameters.ConfigsDir = Path.Combine(AppContext.BaseDirectory, "Configurations");

            Console.WriteLine("ReadParameters: " + Parameters.ReadParameters() + ", camera image " + Parameters.CameraImageLength + "x" + Parameters.CameraImageHeight);
            StaticConfigs.settings = BinXmlOP.ReadSettings<SettingDatas>(Path.Combine(AppContext.BaseDirectory, "settings.xml"));
            Console.WriteLine("Settings: LocationX " + StaticConfigs.settings.LocationX + ", LocationY " + StaticConfigs.settings.LocationY);

            if (!RobotClient.Connect("127.0.0.1", robotPort))
            {
                Console.WriteLine("Robot: no stand-in on port " + robotPort);
                return 1;
            }
            Console.WriteLine("Robot HOM: " + RobotOperations.HOM());
            RobotOperations.ReadInfos();
            Console.WriteLine("Robot positions R " + StaticConfigs.settings.RobotRpos + ", Z " + StaticConfigs.settings.RobotZpos + ", up hand has wafer " + StaticConfigs.settings.IsUpHave);
            RobotClient.Close();

            if (!KeyenceHelper.ConnectDevice())
            {
                Console.WriteLine("PLC: no stand-in on port " + Parameters.PlcPort);
                return 1;
            }
            KeyenceHelper.Setparameters(StaticConfigs.settings);
            var location = KeyenceHelper.kyMcFinsNet.ReadInt32(KeyenceHelper.Addr_Location_X, 2);
            Console.WriteLine("PLC " + KeyenceHelper.Addr_Location_X + ": " + string.Join(",", location.Content));
            KeyenceHelper.CloseDevice();

            // Mode 1 arms software triggering (any other mode stops the trigger); the frame size is the first mode the camera reports, 640x480 from the camera stand-in.
            var camera = new ICubeCameraOperations();
            var frameDone = new ManualResetEventSlim();
            camera.OnGetImageFinished += (sender, ok, data) =>
            {
                Console.WriteLine("Camera frame: " + ok + ", " + (data == null ? 0 : data.Length) + " bytes");
                frameDone.Set();
            };
            if (camera.OpenAndInitCamrea(1) && camera.Start() && camera.GetImage())
            {
                frameDone.Wait(5000);
            }
            camera.Stop();
            camera.CloseCamrea();
            return 0;
        }
    }
}
