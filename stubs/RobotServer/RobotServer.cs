// Stand-in for the robot controller: a TCP server on this machine that sends a greeting, then
// answers each CRLF command with ">" for an accepted motion or setting command, the kept value
// for a read, or "?" for a command it does not know; RES closes the connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using StandIns;

namespace RobotServer
{
    public class RobotServer : StandInServer
    {
        // Each setting command and the read command that gives its values back; true where the
        // first argument is the station or size the values are kept under.
        private static readonly (string Set, string Read, bool Keyed)[] Settings =
        {
            ("SPC", "RCS", true), ("SSN", "RSN", true), ("PITCH", "RPI", true), ("SOF", "ROF", true),
            ("SST", "RST", true), ("SPSC", "RSCS", true), ("SMAXM", "RMAXM", true), ("SMINM", "RMINM", true),
            ("SHORM", "RHORM", true), ("SGAPM", "RGAPM", true), ("SEXT 1", "REXT 1", false),
            ("SEXT 2", "REXT 2", false), ("SSP A", "RSP A", false), ("SAD A", "RAD A", false), ("SDL A", "RDL A", false),
        };
        private static readonly string[] Motions = { "SVON", "SVOF", "MTCS", "GETC", "PUTC", "SAV" };
        // Axes in the order RCP A reports them: arm R, hand A fork, Z, hand B fork.
        private static readonly string[] Axes = { "R", "A", "Z", "B" };

        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public readonly Dictionary<string, int> Positions = Axes.ToDictionary(a => a, a => 0);
        // Input 6 and 9 read "0" while hand A or hand B holds a wafer.
        public readonly Dictionary<int, string> Inputs = new Dictionary<int, string> { { 6, "1" }, { 9, "1" } };
        private bool _servoOn;
        private string _mapped;

        public RobotServer(int port) : base(port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            {
                Send(stream, "ROBOT READY");
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null && line != "RES")
                    {
                        string reply;
                        lock (this) reply = Handle(line.Trim());
                        if (reply != null) Send(stream, reply);
                    }
                }
                catch (IOException) { }
            }
        }

        private static void Send(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Returns the reply to one command, or null for STOP, which gets none.</summary>
        public string Handle(string command)
        {
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "?";
            if (words[0] == "STOP") return null;
            if (words[0] == "HOM")
            {
                if (!_servoOn) return "?";
                foreach (var axis in Axes) Positions[axis] = 0;
                return ">";
            }
            if (words[0] == "MOVA" || words[0] == "MOVR")
            {
                if (!_servoOn || words.Length != 3 || !Positions.ContainsKey(words[1]) || !int.TryParse(words[2], out int value)) return "?";
                Positions[words[1]] = words[0] == "MOVA" ? value : Positions[words[1]] + value;
                return ">";
            }
            if (words[0] == "MAP" && words.Length == 2)
            {
                _mapped = words[1];
                return ">";
            }
            if (command == "RSR")
            {
                if (_mapped == null) return "?";
                int slots = Values.TryGetValue("RSN A" + _mapped.Substring(1).ToUpper(), out var count) ? int.Parse(count) : 0;
                return string.Join(",", Enumerable.Repeat("1", slots));
            }
            if (command == "RCP A") return string.Join(",", Axes.Select(a => Positions[a]));
            if (words[0] == "INPUT" && words.Length == 3 && int.TryParse(words[2], out int input))
                return Inputs.TryGetValue(input, out var state) ? state : "?";
            if (Motions.Contains(words[0]))
            {
                if (words[0] == "SVON" || words[0] == "SVOF") _servoOn = words[0] == "SVON";
                // A pick by hand A or B loads that hand; a place empties it.
                if ((words[0] == "GETC" || words[0] == "PUTC") && words.Length > 1)
                    Inputs[words[1].StartsWith("B") ? 9 : 6] = words[0] == "GETC" ? "0" : "1";
                return ">";
            }
            foreach (var (set, read, keyed) in Settings)
            {
                if (command.StartsWith(set + " "))
                {
                    var args = command.Substring(set.Length).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length < (keyed ? 2 : 1)) return "?";
                    Values[read + (keyed ? " " + args[0] : "")] = string.Join(",", args.Skip(keyed ? 1 : 0));
                    return ">";
                }
                if (command.StartsWith(read)) return Values.TryGetValue(command, out var value) ? value : "?";
            }
            return "?";
        }

        public static void Main(string[] args)
        {
            var server = new RobotServer(args.Length > 0 ? int.Parse(args[0]) : 10100);
            server.Start();
            Console.WriteLine("Robot stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
