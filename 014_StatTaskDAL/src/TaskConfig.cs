/*
 * Decides whether the two databases are reachable and stores the answer in the static
 * IsDataBaseReady flag. One overload opens and closes a SqlConnection to each configured database.
 * The other only tries a TCP connect to each host and port, with a two-second limit per host.
 * ConnValidate starts an asynchronous connect and waits on a static event that CallBackMethod
 * sets, and the outcome comes back in a static flag. Each call therefore resets that shared state
 * before it starts.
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
        /// CallBackMethod writes this and ConnValidate reads it once the event has been signalled.
        /// </summary>
        static bool _isSuccess = false;

        /// <summary>
        /// Holds any exception caught in the callback; each ConnValidate clears it, and nothing in
        /// this class reads it.
        /// </summary>
        static Exception asyncException = null;
        static ManualResetEvent connectDone = new ManualResetEvent(false);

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
            // The reset must come before BeginConnect; otherwise a Set left over from the previous
            // call would let WaitOne return at once.
            connectDone.Reset();
            asyncException = null;
            TcpClient useTcpClient = new TcpClient();
            useTcpClient.BeginConnect(host, port, new AsyncCallback(CallBackMethod), useTcpClient);
            // On timeout WaitOne returns false and the method returns false, even if the connect
            // completes later.
            if (connectDone.WaitOne(timeoutMSec, false))
            {
                if (_isSuccess)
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
            try
            {
                _isSuccess = false;
                TcpClient t = asyncSource.AsyncState as TcpClient;
                // EndConnect throws when the connect failed, and the catch turns that into false;
                // the finally signals the waiting caller in every outcome.
                if (t.Client != null)
                {
                    t.EndConnect(asyncSource);
                    _isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                _isSuccess = false;
                asyncException = ex;
            }
            finally
            {
                connectDone.Set();
            }

        }
    }
}
