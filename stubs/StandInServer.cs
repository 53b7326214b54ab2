// Shared by the TCP stand-ins in stubs/: listens on this machine and serves each client on its
// own thread until Stop.
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns
{
    public abstract class StandInServer
    {
        private readonly TcpListener _listener;

        protected StandInServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = _listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        protected abstract void Serve(TcpClient client);
    }
}
