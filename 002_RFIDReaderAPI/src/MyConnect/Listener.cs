/*
 * Accepts inbound TCP connections on one background thread and turns each accepted socket into a
 * running TcpConnect child. Call the constructor, then Start. Close clears the flag and stops the
 * listener. The blocked AcceptSocket then throws, the catch stays silent because the flag is
 * false, and the loop ends. Each child is added to RFIDReader.DIC_CONNECT under the shared lock
 * before its own threads start, and log.PortConnecting is called last.
 */
using RFIDReaderAPI.Interface;

using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// TCP server mode: readers set to client mode connect in. Each one becomes a TcpConnect
    /// (ConnectType 3) registered in RFIDReader.DIC_CONNECT under its remote "ip:port", which is
    /// the connID handed to log.PortConnecting. A child does not reconnect: when its reader drops,
    /// it is closed and removed, and log.PortClosing is called.
    /// </summary>
    public class Listener
    {
        private TcpListener _listener;
        private IAsynchronousMessage log;
        /// <summary>
        /// Run flag for AcceptLoop, set by Start and cleared by Close; it also mutes accept errors
        /// raised by a deliberate stop.
        /// </summary>
        public bool isLisStartOrStop = false;

        public Listener(string ip, string port, IAsynchronousMessage log)
        {
            this.log = log;
            _listener = new TcpListener(IPAddress.Parse(ip), int.Parse(port));
        }

        public void Start()
        {
            _listener.Start();
            isLisStartOrStop = true;
            Thread acceptThread = new Thread(AcceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        public void Close()
        {
            isLisStartOrStop = false;
            try
            {
                _listener.Stop();
            }
            catch
            {
            }
        }

        private void AcceptLoop()
        {
            while (isLisStartOrStop)
            {
                Socket client;
                try
                {
                    client = _listener.AcceptSocket();
                }
                catch (Exception ex)
                {
                    // Accept failures while running are logged and the loop goes on waiting, so a
                    // single bad accept does not end the server.
                    if (isLisStartOrStop && log != null)
                    {
                        log.WriteDebugMsg("Listener accept Exception:" + ex.Message);
                    }
                    continue;
                }
                try
                {
                    AddChild(client);
                }
                catch (Exception ex)
                {
                    // A refused or failed child has its socket closed here, so the reader on the
                    // other end sees the connection drop.
                    if (log != null)
                    {
                        log.WriteDebugMsg("Listener Exception:" + ex.Message);
                    }
                    client.Close();
                }
            }
        }

        private void AddChild(Socket client)
        {
            IPEndPoint remote = (IPEndPoint)client.RemoteEndPoint;
            IPAddress remoteIp = remote.Address.IsIPv4MappedToIPv6 ? remote.Address.MapToIPv4() : remote.Address;
            string connID = remoteIp + ":" + remote.Port;
            TcpConnect connect = new TcpConnect()
            {
                sConn = client,
                ip = remoteIp,
                port = remote.Port,
                ConnectName = connID,
                ConnectType = EnumConnectType.TCPSERVER,
                IsReConnect = false,
                log = log
            };
            lock (RFIDReader.DIC_CONNECT)
            {
                // A second connection from the same ip:port, or one more than MAX_CONNCET_COUNT
                // allows, throws to AcceptLoop, which closes the socket.
                if (RFIDReader.DIC_CONNECT.ContainsKey(connID) || RFIDReader.DIC_CONNECT.Count >= RFIDReader.MAX_CONNCET_COUNT)
                {
                    throw new Exception("refused " + connID);
                }
                RFIDReader.DIC_CONNECT.Add(connID, connect);
            }
            connect.SetIOControl();
            connect.StartReceive();
            connect.StartProcess();
            connect.ProcessCallBack();
            if (log != null)
            {
                log.PortConnecting(connID);
            }
        }
    }
}
