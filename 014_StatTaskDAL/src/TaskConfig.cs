/*
 * Decides whether the two databases are reachable and stores the answer in the static
 * IsDataBaseReady flag. One overload opens and closes a SqlConnection to each configured database.
 * The other only tries a TCP connect to each host and port, with a two-second limit per host.
 * ConnValidate starts an asynchronous connect and waits on an event that CallBackMethod
 * sets, and the outcome comes back in a flag. Both belong to that one call, so a late callback
 * or a parallel probe cannot change its answer.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Stat.DBUtility;
using System.Data.SqlClient;

namespace Stat.Task.DAL
{
    public class TaskConfig
    {
        /// <summary>
        /// Holds any exception caught in the callback; each ConnValidate clears it, and nothing in
        /// this class reads it.
        /// </summary>
        static Exception asyncException = null;

        private class ProbeState
        {
            public TcpClient Client;
            public ManualResetEvent Done = new ManualResetEvent(false);
            public bool Success;
        }

        static bool _IsDataBaseReady;

        public static bool IsDataBaseReady
        {
            get { return _IsDataBaseReady; }
            set { _IsDataBaseReady = value; }
        }
        /// <summary>
        /// Both checks always run, and the flag is set true only when both connections open.
        /// </summary>
        public static bool UpdateDataBaseStatus()
        {

            bool masterDBStatus = CheckDataBaseIsUse(GlobalConfigHelp.ConfigHelper.DecodeString("RwBhAHQAaABlAHIA"));
            bool stateDBStatus = CheckDataBaseIsUse(GlobalConfigHelp.ConfigHelper.DecodeString("TQBhAHMAdABlAHIA"));
            if (masterDBStatus && stateDBStatus)
            {
                IsDataBaseReady = true;
                return true;
            }
            else
            {
                IsDataBaseReady = false;
                return false;
            }
        }

        /// <summary>
        /// The decoded type value selects the gather connection string; any other value falls back
        /// to the master string. Any exception while opening gives false.
        /// </summary>
        public static bool CheckDataBaseIsUse(string type)
        {
            string conn = Stat.DBUtility.SqlHelper.ConnectionStringMaster;
            if (type == GlobalConfigHelp.ConfigHelper.DecodeString("RwBhAHQAaABlAHIA"))
            {
                conn = Stat.DBUtility.SqlHelper.ConnectionStringCurrentGather;
            }
            try
            {
                SqlConnection currentConnection = new SqlConnection(conn);
                currentConnection.Open();
                currentConnection.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each host gets up to 2000 ms and both checks always run, so an unreachable pair can take
        /// about four seconds.
        /// </summary>
        public static bool UpdateDataBaseStatus(string masterHost, int masterPort, string gatherHost, int gatherPort)
        {
            bool masterState = ConnValidate(masterHost, masterPort, 2000);
            bool gatherState = ConnValidate(gatherHost, gatherPort, 2000);
            if (masterState && gatherState)
            {
                IsDataBaseReady = true;
                return true;
            }
            else
            {
                IsDataBaseReady = false;
                return false;
            }

        }


        public static bool ConnValidate(string host, int port, int timeoutMSec)
        {
            bool _rtn = false;
            // Each call waits on its own event, so a Set from an earlier probe cannot end this wait.
            asyncException = null;
            TcpClient useTcpClient = new TcpClient();
            ProbeState state = new ProbeState();
            state.Client = useTcpClient;
            useTcpClient.BeginConnect(host, port, new AsyncCallback(CallBackMethod), state);
            // On timeout WaitOne returns false and the method returns false, even if the connect
            // completes later.
            if (state.Done.WaitOne(timeoutMSec, false))
            {
                if (state.Success)
                {
                    _rtn = true;
                    // Closes the socket of a successful probe; the TcpClient itself is closed
                    // below in every case.
                    useTcpClient.Client.Close();
                }
            }
            useTcpClient.Close();
            return _rtn;
        }

        private static void CallBackMethod(IAsyncResult asyncSource)
        {
            ProbeState state = asyncSource.AsyncState as ProbeState;
            try
            {
                state.Success = false;
                TcpClient t = state.Client;
                // EndConnect throws when the connect failed, and the catch turns that into false;
                // the finally signals the waiting caller in every outcome.
                if (t.Client != null)
                {
                    t.EndConnect(asyncSource);
                    state.Success = true;
                }
            }
            catch (Exception ex)
            {
                state.Success = false;
                asyncException = ex;
            }
            finally
            {
                state.Done.Set();
            }

        }
    }
}
