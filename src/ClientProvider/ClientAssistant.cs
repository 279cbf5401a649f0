using System.IO;
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using ProtoBuf;
namespace ClientProvider
{
    /// <summary>
    /// Instance() hands out one lazily created object, but the constructor is public, and every
    /// construction starts the send and callback threads. Those two threads loop forever as
    /// background threads, so they do not keep the process alive. No socket exists until Enable
    /// runs, and all state below is shared between the caller's thread, the send thread, the
    /// callback thread and the socket completion threads.
    /// </summary>
    public class ClientAssistant
    {
        #region const values
        /// <summary>
        /// Sets the size of mSendBuffer and of mRecvBodyBuffer, both 16384 bytes, and is the
        /// largest msglen that StartRecv accepts. A queued package whose Buffer is longer than this
        /// makes the BlockCopy in SendLogic throw, and the catch there only logs it.
        /// </summary>
        private const int mMaxPackageLength = 1024 * 16;//接收消息的最大长度
        /// <summary>
        /// Every incoming message starts with exactly this many header bytes. StartRecv fills
        /// mRecvHeadBuffer up to 20 bytes before protobuf-net parses it, and only the parsed header
        /// tells how long the body is.
        /// </summary>
        private const int mHeadLengthofRecv = 20;//接收头的长度
        #endregion
        #region initiation
        /// <summary>
        /// Sets up only the queues, locks, events and the two worker threads. The socket, endpoint
        /// and event args are created later by Enable and by the connect steps.
        /// </summary>
        public ClientAssistant()
        {
            // The send module has to exist before anything calls BeginSend, because BeginSend
            // locks mSyncRootSend and uses mQSend and mSendEvent, all of which are created here.
            InitSendModule();
            InitBackModule();
        }
        #endregion
        #region self variables
        /// <summary>
        /// most used and singleton
        /// </summary>
        private static ClientAssistant instance;
        /// <summary>
        /// the ip address to build server
        /// </summary>
        private string mIp;
        /// <summary>
        /// the port to build server
        /// </summary>
        private int mPort;
        /// <summary>
        /// the entity of socket
        /// </summary>
        public Socket mServerSocket;
        /// <summary>
        /// the entity of net address
        /// </summary>
        private IPEndPoint mIpEndPoint;
        /// <summary>
        /// The args of request connecting the server
        /// </summary>
        private SocketAsyncEventArgs mConnArgs;
        /// <summary>
        /// The args of getting callback
        /// </summary>
        private SocketAsyncEventArgs mRecvArgs;
        /// <summary>
        /// The args of sending package to server
        /// </summary>
        private SocketAsyncEventArgs mSendArgs;
        /// <summary>
        /// held while the socket and its args are freed, and while a completion is matched to them
        /// </summary>
        private readonly object mSyncRootArgs = new object();
        /// <summary>
        /// the core control of thread
        /// </summary>
        private object mSyncRootSend;
        /// <summary>
        /// the request collection of sending
        /// </summary>
        private Queue<DataFormat.MsgPackage> mQSend;
        /// <summary>
        /// the core control of thread
        /// </summary>
        private object mSyncRootRecv;
        /// <summary>
        /// the callback collection of receiving 
        /// </summary>
        private Queue<DataFormat.MsgPackage> mQRecv;
        /// <summary>
        /// the thread control of handling back received data.
        /// </summary>
        private AutoResetEvent mBackEvent;
        /// <summary>
        /// a thread to handle received data from server
        /// </summary>
        private Thread mCallbackThread;
        /// <summary>
        /// the thread control of sending data to server
        /// </summary>
        private AutoResetEvent mSendEvent;
        /// <summary>
        /// a thread to send requests.
        /// </summary>
        private Thread mSendThread;

        /// <summary>
        /// StartLocalWork replaces this with a fresh UserToken on each successful connect.
        /// StartRecv and ProcessRecv read and advance it, so it stays null until a connection has
        /// been made, and a receive cannot be posted before that.
        /// </summary>
        private UserToken mRecvToken;//接收的数据用该类型，存储需要的数据（如接收长度，已接收的数据长度等）。

        /// <summary>
        /// received a package from server
        /// </summary>
        private bool mHasBack = true;
        /// <summary>
        /// Becomes false when SendLogic starts a package that is not a heartbeat. It becomes true
        /// again when CallbackEntry handles a reply whose id is not 1, and also in DisableServer,
        /// in StartLocalWork and after a successful reconnect. SendLogic itself never waits on this
        /// flag.
        /// </summary>
        public bool HasBack
        {
            get { return mHasBack; }
        }
        /// <summary>
        /// has send a package to server
        /// </summary>
        private bool mHasSent = true;
        /// <summary>
        /// Becomes false when SendLogic starts writing a package. StartSendSyn, StartSend or
        /// ProcessSend set it back to true once the token's Offset reaches its Length.
        /// DisableServer and a successful reconnect set it to true in any case. While it is false,
        /// SendLogic ignores its wake signals.
        /// </summary>
        public bool HasSent
        {
            get { return mHasSent; }
        }
        /// <summary>
        /// recording what request is requesting
        /// </summary>
        private int mSendingFuncId = -1;
        /// <summary>
        /// ClearRecvHeadBuffer zeroes this buffer on each connect and after each finished message.
        /// It is one shared buffer, not one per message, and only one header is being received at a
        /// time.
        /// </summary>
        private byte[] mRecvHeadBuffer = new byte[mHeadLengthofRecv];	//接收头的缓存（每个包不同）
        /// <summary>
        /// Holds only the body of the message being received. ProcessRecv copies a finished body
        /// into a new array before queuing it, because the next receive starts writing into this
        /// buffer right away.
        /// </summary>
        private byte[] mRecvBodyBuffer = new byte[mMaxPackageLength];

        /// <summary>
        /// Holds the package SendLogic is writing. SendLogic only overwrites it after mHasSent is
        /// true, and StartLocalWork re-sends whatever it still holds after a reconnect, starting
        /// again at offset 0.
        /// </summary>
        private byte[] mSendBuffer = new byte[mMaxPackageLength];
        /// <summary>
        /// Gives the Offset and Length of the package inside mSendBuffer. StartSendSyn and
        /// ProcessSend advance Offset by the bytes written, and a send is finished when Offset is
        /// at least Length.
        /// </summary>
        private UserToken mSendToken = new UserToken();
        /// <summary>
        /// the limited number of connecting
        /// </summary>
        private int mAutoReconnectLimit = 6;
        /// <summary>
        /// ChangeConnectStatus retries while the failure count is at most this value. With the
        /// default of 6 that means one first connect plus 6 retries, 7 attempts in all, before
        /// listeners are told false.
        /// </summary>
        public int AutoReconnectLimit
        {
            get { return mAutoReconnectLimit; }
            set { mAutoReconnectLimit = value; }
        }
        /// <summary>
        /// the current running times when trying to reconnet to server with mCurrentTry
        /// use for recording accurate times when trying to reconnect
        /// </summary>
        private int mCurrentTryForReconnect = 0;
        /// <summary>
        /// the limited number of resending package
        /// </summary>
        private int mAutoReSendLimit = 6;
        /// <summary>
        /// StartSendSyn retries while mCurrentTryForReSend is below this value. With the default of
        /// 6 a package gets 7 send attempts and 6 pauses of 1.5 s, about 9 s of waiting, before
        /// ConnectStatusChangedEvent(false) is raised.
        /// </summary>
        public int AutoReSendLimit
        {
            get { return mAutoReSendLimit; }
            set { mAutoReSendLimit = value; }
        }
        /// <summary>
        /// the current running times when trying to resend package to server
        /// </summary>
        private int mCurrentTryForReSend = 0;
        /// <summary>
        /// the number of sending possibly request
        /// </summary>
        public int SendCount
        {
            // Reads the count without taking mSyncRootSend. SendLogic calls it while it already
            // holds that lock, so the count and the Dequeue that follows agree there; for any
            // other caller the value can change at once.
            get { return mQSend.Count; }
        }
        /// <summary>
        /// the number of receiving maybe response
        /// </summary>
        public int RecvCount
        {
            // CallbackLogic reads this while holding mSyncRootRecv, which keeps the count and its
            // Dequeue consistent with BeginCallback's Enqueue.
            get { return mQRecv.Count; }
        }

        /// <summary>
        /// Counts every blocking Send call made in StartSendSyn, including retries and the extra
        /// calls that finish a partly sent buffer.
        /// </summary>
        private int SendTimes = 0;

        /// <summary>
        /// network status
        /// </summary>
        private ClientStatus mStatus;

        /// <summary>
        /// TryConnect while Enable or a retry is connecting, Connected after
        /// ChangeConnectStatus(true), and Disconnected after DisableServer or once the retries run
        /// out. Enable refuses to start unless the status is Disconnected.
        /// </summary>
        public ClientStatus Status
        {
            get { return mStatus; }
        }
        /// <summary>
        /// Network call back when change.
        /// </summary>
        /// <param name="isConnected"></param>
        public delegate void OnConnectStatusChanged(bool isConnected);
        /// <summary>
        /// Raised with true after a connect succeeds, and with false when the connect retries or
        /// the send retries run out. It runs on the thread that finished that work: a socket
        /// completion thread, the caller of Enable, or the send thread. Exceptions thrown by a
        /// listener are caught and logged.
        /// </summary>
        public OnConnectStatusChanged ConnectStatusChangedEvent;

        /// <summary>
        /// An empty value means the address has not been fetched yet; SelfIPAddress fills it on
        /// first read.
        /// </summary>
        private string _mSelfIpAddress = string.Empty;
        #endregion
        #region Ip Address property
        public string SelfIPAddress
        {
            get
            {
                // If Unity returns an empty string, the cache stays empty and the next read asks
                // Unity again.
                if (_mSelfIpAddress.Length == 0)
                {
                    // Asked once and then cached. LoginReq and RegisterRole send this value in
                    // their ip field.
                    _mSelfIpAddress = UnityEngine.Network.player.ipAddress;
                }
                return _mSelfIpAddress;
            }
        }
        #endregion
        #region check heart beat or not
        /// <summary>
        /// HeartBeat adds one to this for each heartbeat it queues. In this class, only the failure
        /// branch of OnReConnect2Server sets it back to 0.
        /// </summary>
        private int _nHeartBeatOff = 0;

        public int HeartBeatOff
        {
            get { return _nHeartBeatOff; }
            set { _nHeartBeatOff = value; }
        }
        #endregion
        #region Control Main Logic Function
        /// <summary>
        /// start process of sending and receiving
        /// </summary>
        /// <param name="_ip">the ip address to build server</param>
        /// <param name="_port">the port to build server </param>
        /// <returns>whether the system starts or not</returns>
        public bool Enable(string _ip, int _port)
        {
            // Only a Disconnected client may start. A client that is in TryConnect or Connected
            // gets false and keeps its current connection, so switching servers needs Disable
            // first.
            if (mStatus != ClientStatus.Disconnected)
            {
                PublicHolder.Instance.GlobalData.Logger("[Warning] Server is not disconnected. You can not enable the server now!");
                return false;
            }
            // Set here so that a second Enable call made before the connect finishes is refused.
            // EnableServer sets the status to Disconnected and then back to TryConnect before it
            // connects.
            mStatus = ClientStatus.TryConnect;

            // The failure count starts over for each Enable call, while the retries driven by
            // ChangeConnectStatus keep adding to it.
            mCurrentTryForReconnect = 0;
            mIp = _ip;
            mPort = _port;
            // True only means the host resolved and a connect was started; the actual outcome
            // arrives later through ConnectStatusChangedEvent.
            return EnableServer();
        }
        /// <summary>
        /// Process of enabling the server.
        /// </summary>
        /// <returns>The result of completing</returns>
        private bool EnableServer()
        {
            // DisableServer sets the status to Disconnected and empties both queues.
            DisableServer();
            DisableArgs();
            // Dns.GetHostAddresses accepts a literal address or a host name. A lookup error is
            // caught inside GetIPEndPoint and becomes false.
            if (GetIPEndPoint(mIp, mPort, out mIpEndPoint))
            {
                // Set before connecting: the connect may complete on another thread before
                // Connect2Server returns, and ChangeConnectStatus ignores a Disconnected client.
                mStatus = ClientStatus.TryConnect;
                // Returns without waiting. The result arrives in Connect2Server_Completed, or, if
                // ConnectAsync finishes synchronously, in ProcessConnect2Server on this thread.
                Connect2Server();
                return true;
            }
            else
            {
                // DisableServer has just set the status to Disconnected, so this call returns at
                // its first check and raises no event. The false returned below is the only signal
                // to the caller; on a retry, ChangeConnectStatus logs it.
                ChangeConnectStatus(false);
                return false;
            }
        }
        /// <summary>
        /// stop process of sending and receiving
        /// </summary>
        public void Disable()
        {
            // Can be called from any thread, including a socket completion that is already inside
            // IO_Complete and holds mSyncRootArgs. Monitor locks are re-entrant, so that nested
            // lock does not block.
            DisableServer();
        }

        /// <summary>
        /// Process of disable the server
        /// </summary>
        private void DisableServer()
        {
            // A receive or send completion cannot be matched in IO_Complete while the socket and
            // args are being freed here. Once this block ends, completions of the freed args fail
            // IO_Complete's identity check because both fields are null.
            lock (mSyncRootArgs)
            {
                // Closing the socket makes a pending receive complete with an error. If that
                // completion runs while this lock is held, it waits, and afterwards it no longer
                // matches the current args.
                FreeSocket(ref mServerSocket);
                DisableArgs();

                // Queued requests and undelivered replies are thrown away, not kept for the next
                // connection.
                mQSend.Clear();
                mQRecv.Clear();
                // With both flags true, StartLocalWork on the next connect does not re-send the
                // package that was in flight, and SendLogic no longer skips its signals.
                mHasSent = true;
                mHasBack = true;
                mStatus = ClientStatus.Disconnected;
            }
        }

        /// <summary>
        /// Frees the connect, send and receive args in that order and leaves each field null.
        /// IO_Complete relies on the null fields to reject late completions.
        /// </summary>
        private void DisableArgs()
        {
            FreeArgs(ref mConnArgs);
            FreeArgs(ref mSendArgs);
            FreeArgs(ref mRecvArgs);
        }

        /// <summary>
        /// Takes the field by ref, so the caller's field itself becomes null. The finally block
        /// nulls it even if Close throws, and every call on a non-null socket logs a line.
        /// </summary>
        private void FreeSocket(ref Socket _socket)
        {
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                    _socket = null;
                }
                catch (Exception _e)
                {
                    PublicHolder.Instance.GlobalData.Logger("============>FreeSocket Exception:" + _e.Message);
                }
                finally
                {
                    _socket = null;
                    PublicHolder.Instance.GlobalData.Logger("disable server");
                }
            }
        }

        /// <summary>
        /// Disposes the args and nulls the referenced field. A Dispose error is logged and the
        /// field is still nulled in the finally block, so callers can always create fresh args
        /// afterwards.
        /// </summary>
        private void FreeArgs(ref SocketAsyncEventArgs _args)
        {
            if (_args != null)
            {
                try
                {
                    _args.Dispose();
                }
                catch (Exception _e)
                {
                    PublicHolder.Instance.GlobalData.Logger("============>FreeArgs Exception:" + _e.Message);
                }
                finally
                {
                    _args = null;
                }
            }
        }
        #endregion

        #region Connect2Server
        /// <summary>
        /// try to connect to the server
        /// </summary>
        /// <param name="_ip">the ip address to build server</param>
        /// <param name="_port">the port to build server </param>
        /// <param name="_endPoint">the address to connect to the server</param>
        /// <returns>whether the connection is OK</returns>
        private bool GetIPEndPoint(string _ip, int _port, out System.Net.IPEndPoint _endPoint)
        {
            try
            {
                // If the result array is empty, indexing it below throws, and the catch returns
                // false just as it does for a failed lookup.
                IPAddress[] _addressList = Dns.GetHostAddresses(_ip);
                if (_addressList != null)
                {
                    // Only the first resolved address is used. Connect2Server creates an IPv4
                    // socket, so the connect can only work if that first address is IPv4.
                    _endPoint = new IPEndPoint(_addressList[0], _port);
                    return true;
                }
                else
                {
                    _endPoint = null;
                    return false;
                }
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>GetIPEndPoint Exception:" + _e.Message);
                _endPoint = null;
                return false;
            }
        }
        /// <summary>
        /// check the connection results and control network status
        /// </summary>
        /// <param name="isConnected">the status of connection</param>
        private void ChangeConnectStatus(bool isConnected)
        {
            // A Disconnected client ignores connect results. A completion that arrives after
            // Disable, or after the retries have run out, changes nothing and raises no event.
            if (mStatus == ClientStatus.Disconnected) return;
            if (isConnected)
            {
                // A success resets the failure count, so a later run of failures gets the full
                // AutoReconnectLimit again.
                mCurrentTryForReconnect = 0;
                mStatus = ClientStatus.Connected;
            }
            else
            {
                //mCurrentTry记录着尝试连接的服务器次数
                mCurrentTryForReconnect++;
                // Example with the default limit of 6: the first failure makes the count 1 and
                // starts a retry. The failure after the seventh attempt makes the count 7, which
                // is above 6, so the else branch gives up.
                if (mCurrentTryForReconnect <= mAutoReconnectLimit)	//如果次数小于最大限制的次数
                {
                    // EnableServer tears everything down and starts a fresh connect; if that
                    // connect fails, control comes back here with the count one higher. No event
                    // is raised while retries remain, so listeners hear only the final outcome.
                    if (!EnableServer())//尝试重新连接服务器
                    {
                        UnityEngine.Debug.Log("[Error] Fail to enable your system! Check your IP and Port, and ensure they are valid!");
                    }
                    else
                    {
                        UnityEngine.Debug.Log("[Info] Reconnect " + mCurrentTryForReconnect.ToString());
                    }
                    return;
                }
                else   //超过限制次数，则向客户端报告没连上网络
                {
                    // Set before the event is raised, so a listener that calls Enable from inside
                    // its handler is accepted.
                    mStatus = ClientStatus.Disconnected;
                    UnityEngine.Debug.Log("=======================>[Error]Can not Creat Connection to the Server,Please Check Your Network!");
                    if (ConnectStatusChangedEvent != null)
                    {
                        try
                        {
                            ConnectStatusChangedEvent(isConnected);
                        }
                        catch (Exception _e)
                        {
                            PublicHolder.Instance.GlobalData.Logger("[Error] ChangeConnectStatus:" + _e.Message);
                        }
                    }
                    return;
                }
            }

            // Reached only on success, because every failure branch above returns.
            if (ConnectStatusChangedEvent != null)
            {
                try
                {
                    ConnectStatusChangedEvent(isConnected);
                }
                catch (Exception _e)
                {
                    UnityEngine.Debug.Log("[Error] ChangeConnectStatus:" + _e.Message);
                }
            }
        }

        #region connect for the first time
        /// <summary>
        /// Response for connecting to the service
        /// </summary>
        private void Connect2Server()
        {
            // A new IPv4 TCP socket is made for each attempt. Its 500 ms SendTimeout limits each
            // blocking Send in StartSendSyn.
            this.mServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            this.mServerSocket.SendTimeout = 500;

            this.mConnArgs = new SocketAsyncEventArgs();
            this.mConnArgs.RemoteEndPoint = this.mIpEndPoint;
            this.mConnArgs.AcceptSocket = this.mServerSocket;
            // When the connect finishes asynchronously, this handler runs on a thread-pool thread.
            this.mConnArgs.Completed += new EventHandler<SocketAsyncEventArgs>(Connect2Server_Completed);

            bool _willRaiseEvent = true;
            try
            {
                // ConnectAsync returns false when it finished synchronously; Completed then does
                // not fire, so the result is handled right below. True means
                // Connect2Server_Completed will run later.
                _willRaiseEvent = mServerSocket.ConnectAsync(mConnArgs);
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.Log("============>Connect2Server Exception:" + _e.Message);
                // An exception from ConnectAsync is handled like a failed connect: the socket and
                // args are freed and the retry logic runs.
                FreeSocket(ref mServerSocket);
                FreeArgs(ref mConnArgs);
                ChangeConnectStatus(false);
                return;
            }

            if (!_willRaiseEvent)
            {
                ProcessConnect2Server(mConnArgs);
            }
        }

        /// <summary>
        /// handle the result of connecting with server
        /// </summary>
        private void Connect2Server_Completed(object _sender, SocketAsyncEventArgs _args)
        {
            ProcessConnect2Server(_args);
        }
        /// <summary>
        /// handle the result of connecting with server
        /// </summary>
        /// <param name="_args"></param>
        private void ProcessConnect2Server(SocketAsyncEventArgs _args)
        {
            try
            {
                // Stores the completed args again. On both the synchronous path and the event
                // path, this is the same object Connect2Server created.
                this.mConnArgs = _args;
                if (this.mConnArgs.SocketError == SocketError.Success)
                {
                    // StartLocalWork returns false only when it catches an exception. That false
                    // goes through the same retry path as a failed connect.
                    ChangeConnectStatus(StartLocalWork());
                }
                else if ((_args == null) || (_args.SocketError != SocketError.Success) || (_args.BytesTransferred <= 0))
                {
                    // Every error other than Success reaches this branch. The socket and args are
                    // freed before the retry, and EnableServer then builds new ones.
                    UnityEngine.Debug.Log("============>ProcessConnect2Server error:" + mConnArgs.SocketError.ToString());
                    FreeSocket(ref mServerSocket);
                    FreeArgs(ref mConnArgs);
                    ChangeConnectStatus(false);
                    return;
                }
            }
            catch (Exception _e)
            {
                // Catches exceptions thrown by StartLocalWork's callees or by the checks above,
                // and ends in the same teardown and retry.
                UnityEngine.Debug.Log("============>ProcessConnect2Server Exception:" + _e.Message + _e.StackTrace);
                FreeSocket(ref mServerSocket);
                FreeArgs(ref mConnArgs);
                ChangeConnectStatus(false);
            }
        }
        #endregion

        #region Recconect2Server
        /// <summary>
        /// try to reconnect to the server
        /// </summary>
        public void ReConnect2Server()
        {
            // Reuses the existing socket and endpoint instead of resolving and creating new ones.
            // After Disable the socket is null, so this reports failure at once, and
            // OnReConnect2Server then starts the full restart.
            if (mServerSocket != null)
            {
                this.mConnArgs = new SocketAsyncEventArgs();
                this.mConnArgs.RemoteEndPoint = this.mIpEndPoint;
                this.mConnArgs.AcceptSocket = this.mServerSocket;
                // Completions go to the reconnect handlers, not to Connect2Server_Completed, so
                // ChangeConnectStatus and its retry count are not involved.
                this.mConnArgs.Completed += new EventHandler<SocketAsyncEventArgs>(ReConnect2Server_Completed);

                bool _willRaiseEvent = true;
                try
                {
                    // Any exception here is reported as a failed reconnect, and the
                    // synchronous-completion check below is skipped.
                    _willRaiseEvent = mServerSocket.ConnectAsync(mConnArgs);
                }
                catch (Exception _e)
                {
                    UnityEngine.Debug.Log("============>Connect2Server Exception:" + _e.Message + _e.StackTrace);
                    OnReConnect2Server(false);
                    return;
                }

                if (!_willRaiseEvent)
                {
                    ProcessReConnect2Server(mConnArgs);
                }
            }
            else
            {
                OnReConnect2Server(false);
            }
        }

        /// <summary>
        /// handle the result of connecting with server
        /// </summary>
        private void ReConnect2Server_Completed(object _sender, SocketAsyncEventArgs _args)
        {
            ProcessReConnect2Server(_args);
        }
        /// <summary>
        /// handle the result of connecting with server
        /// </summary>
        /// <param name="_args"></param>
        private void ProcessReConnect2Server(SocketAsyncEventArgs _args)
        {
            try
            {
                this.mConnArgs = _args;
                // IsConnected counts as success: if the reused socket is still connected, the
                // connect attempt reports that error, and there is nothing to redo.
                if ((this.mConnArgs.SocketError == SocketError.Success) ||
                    (this.mConnArgs.SocketError == SocketError.IsConnected))
                {
                    OnReConnect2Server(true);
                }
                else if ((_args == null) || (_args.SocketError != SocketError.Success) || (_args.BytesTransferred <= 0))
                {
                    // Every other error counts as a failed reconnect.
                    OnReConnect2Server(false);
                    return;
                }
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.Log("==============>ProcessReConnect2Server Error! " + _e.Message + _e.StackTrace);
                OnReConnect2Server(false);
            }
        }
        #endregion

        #endregion
        #region ModuleforSend
        /// <summary>
        /// Starting to send the module 
        /// </summary>
        private void InitSendModule()
        {
            mSyncRootSend = new object();
            mQSend = new Queue<DataFormat.MsgPackage>();
            mSendEvent = new AutoResetEvent(false);
            // IsBackground lets the process exit while this thread waits; the loop it runs never
            // ends on its own.
            mSendThread = new Thread(SendLogic);
            mSendThread.IsBackground = true;
            mSendThread.Name = "Send";
            mSendThread.Start();
        }

        /// <summary>
        /// handling the state of sending data to server
        /// </summary>
        private void SendLogic()
        {
            // Declared outside the loop, but reassigned on every pass before it is used.
            DataFormat.MsgPackage _package = null;
            while (true)
            {
                try
                {
                    //AutoResetEvent会阻塞其他线程，直到当前线程结束。实现了线程间的通信
                    mSendEvent.WaitOne();//阻塞当前线程，直到收到下一个发送请求信号

                    // While a package is still being written, this signal is dropped. The
                    // completion that sets mHasSent back to true also sets the event, so queued
                    // packages are picked up then.
                    if (!mHasSent) continue;
                    // Ends as soon as it dequeues a non-null package or finds the queue empty. It
                    // only goes round again if a null entry was queued.
                    while (true)
                    {
                        // Dequeues under the same lock that BeginSend uses to enqueue, so the
                        // count check and the Dequeue cannot be split by another thread.
                        lock (mSyncRootSend)
                        {
                            if (SendCount > 0)
                            {
                                _package = mQSend.Dequeue();
                            }
                            else
                            {
                                _package = null;
                                break;
                            }
                        }
                        if (_package != null)
                            break;
                    }

                    // An empty queue means the signal was left over, for example from
                    // CallbackEntry or an earlier completion; the thread goes back to waiting.
                    if (_package == null) continue;

                    byte[] _data = null;
                    _data = _package.Buffer;
                    // Set before the write, so a signal that arrives during StartSendSyn is
                    // skipped by the check above instead of starting a second package.
                    mHasSent = false;
                    mSendingFuncId = (int)_package.MsgId;
                    // Heartbeat requests leave mHasBack as it is, so sending a heartbeat never
                    // makes HasBack false.
                    if (_package.MsgId != (uint)DataFormat.BasicProtoBufGameMsg.BasicMsg_HeartBeat_Req)
                    {
                        mHasBack = false;
                    }
                    // Only _data.Length bytes are copied. The rest of mSendBuffer keeps older
                    // bytes, and mSendToken.Length keeps them out of the send.
                    Buffer.BlockCopy(_data, 0, mSendBuffer, 0, _data.Length);

                    if (mSendToken == null)
                    {
                        mSendToken = new UserToken();
                    }
                    else
                    {
                        // Reset runs before Length is assigned, so StartSendSyn reads the length
                        // of this package.
                        mSendToken.Reset();
                    }
                    mSendToken.Length = _data.Length;
                    // Each package starts with the full AutoReSendLimit; a partly sent package
                    // does not reset the count.
                    mCurrentTryForReSend = 0;
                    // Runs on this thread and blocks it, including the 1.5 s pauses of any
                    // retries, so no other package is taken until this call returns.
                    StartSendSyn();
                }
                catch (Exception _e)
                {
                    // An exception ends only the current pass, and the loop goes back to WaitOne.
                    // If the exception came after mHasSent was set to false, the flag stays false.
                    PublicHolder.Instance.GlobalData.Logger("============>SendLogic Exception:" + _e.Message);
                    if (mSendEvent == null)
                    {
                        mSendEvent = new AutoResetEvent(false);
                    }
                }
            }
        }
        #endregion
        #region ModuleforCallback

        private void InitBackModule()
        {
            mSyncRootRecv = new object();
            mQRecv = new Queue<DataFormat.MsgPackage>();
            mBackEvent = new AutoResetEvent(false);
            mCallbackThread = new Thread(CallbackLogic);
            mCallbackThread.IsBackground = true;
            mCallbackThread.Name = "Back";
            mCallbackThread.Start();
        }

        private void CallbackLogic()
        {
            while (true)
            {
                try
                {
                    // One signal drains the whole queue, so several replies queued before the
                    // thread wakes are all handled, in arrival order.
                    mBackEvent.WaitOne();
                    while (true)
                    {
                        DataFormat.MsgPackage _package = null;//存储前者响应的包。
                        // The lock covers only the dequeue. CallbackEntry runs outside it, so
                        // BeginCallback on the receive path is not held up by a slow handler.
                        lock (mSyncRootRecv)
                        {
                            if (RecvCount > 0)
                            {//如果响应队列里有数据
                                _package = mQRecv.Dequeue();//回调队列中取出
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (_package == null)
                            continue;
                        // Runs on this callback thread, so handlers reached through
                        // CallbackFromServer run here and not on the socket thread.
                        CallbackEntry(_package);//回调函数处理响应
                    }
                }
                catch (Exception _e)
                {
                    // A throwing handler ends only the current drain. Packages still in the queue
                    // wait until the next BeginCallback sets the event.
                    PublicHolder.Instance.GlobalData.Logger("============>CallbackLogic Exception:" + _e.Message);
                    if (mBackEvent == null)
                    {
                        mBackEvent = new AutoResetEvent(false);
                    }
                }
            }
        }
        #endregion

        #region interface

        /// <summary>
        /// Add package to buffer, begin the event of sending
        /// </summary>
        /// <param name="_msg"> the package which will be sent</param>
        private void BeginSend(DataFormat.MsgPackage _msg)
        {
            try
            {
                // Enqueues under the lock and sets the event after releasing it. One Set can cover
                // several enqueues, because SendLogic sends one package per wake and each finished
                // send sets the event again.
                lock (mSyncRootSend)
                {
                    mQSend.Enqueue(_msg);//向队列加入待发消息
                }
                mSendEvent.Set();//触发信号
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>BeginSend Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// Add package to buffer, begin the event of receiving
        /// </summary>
        /// <param name="_data">the package which will be received</param>
        private void BeginCallback(DataFormat.MsgPackage _data)
        {
            try
            {
                // Called from the receive path on socket completion threads. Packages arrive in
                // order because the receive chain handles one message at a time.
                lock (mSyncRootRecv)
                {
                    mQRecv.Enqueue(_data);//加到请求队列
                }
                mBackEvent.Set();//触发信号
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Exception Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// start the work of sending and receiving
        /// </summary>
        /// <returns></returns>
        private bool StartLocalWork()
        {
            try
            {
                // Fresh args are made for each connection after the old ones are disposed.
                // IO_Complete ignores completions of args that are no longer these fields.
                FreeArgs(ref mRecvArgs);
                mRecvArgs = new SocketAsyncEventArgs();
                mRecvArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Complete);

                FreeArgs(ref mSendArgs);
                mSendArgs = new SocketAsyncEventArgs();
                mSendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Complete);

                ClearRecvHeadBuffer();
                // Re-sends whatever mSendBuffer holds, starting from byte 0, when a non-heartbeat
                // request has had no reply yet (mHasBack false) or a package was not fully written
                // (mHasSent false).
                if (mSendToken != null)
                {
                    if (mHasBack == false || mHasSent == false)
                    {
                        mSendToken.ResetOffset();
                        mHasSent = false;
                        // Uses the asynchronous send, whose completions go through IO_Complete,
                        // and not SendLogic's blocking StartSendSyn.
                        StartSend();
                    }
                }
                else
                {
                    mSendToken = new UserToken();
                }
                mRecvToken = new UserToken();
                // Set after the re-send starts. A reply to the re-sent request is still dispatched
                // normally; HasBack just reads true in the meantime.
                mHasBack = true;
                // Starts the receive chain, which keeps itself going from then on: each completed
                // message or partial read posts the next receive.
                StartRecv();

                // Returns true even though the re-send and the first receive may still be pending;
                // their failures show up later in ProcessSend or ProcessRecv.
                return true;
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>StartLocalWork Exception:" + _e.Message + _e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// handling the stete of what socket doing
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void IO_Complete(object _sender, SocketAsyncEventArgs _args)
        {
            // A completion of args that a reconnect has since replaced belongs to the old socket. It is
            // matched and handled under the lock Disable frees the args under, so the old socket's
            // aborted receive never tears down the connection made after it.
            lock (mSyncRootArgs)
            {
                // Compares by reference with the current fields. After Disable both fields are
                // null, so every late completion is dropped here.
                if (_args != mRecvArgs && _args != mSendArgs) return;
                // Both args share this handler, and LastOperation tells which of them finished.
                switch (_args.LastOperation)
                {
                    case SocketAsyncOperation.Receive:
                        ProcessRecv();
                        break;
                    case SocketAsyncOperation.Send:
                        ProcessSend();
                        break;
                    default:
                        PublicHolder.Instance.GlobalData.Logger("============>can not detect singnal" + _args.LastOperation);
                        break;
                }
            }
        }

        #region Recv
        /// <summary>
        /// handling the state of receiving response from server
        /// </summary>
        private void StartRecv()
        {
            bool _willRaiseEvent = true;
            try
            {
                // If the args were freed, new ones are made with the same handler so the chain can
                // post its receive. IO_Complete accepts them because they are now the current
                // mRecvArgs.
                if (mRecvArgs == null)
                {
                    mRecvArgs = new SocketAsyncEventArgs();
                    mRecvArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Complete);
                }

                if (mRecvToken.IsHead)//如果是接收头部，
                {
                    // Posts only the bytes still missing. With 12 of the 20 header bytes already
                    // in, the window is offset 12, count 8.
                    if (mRecvToken.Offset >= 0 && mRecvToken.Offset < mHeadLengthofRecv)
                    {
                        mRecvArgs.SetBuffer(mRecvHeadBuffer, mRecvToken.Offset, mHeadLengthofRecv - mRecvToken.Offset);
                    }
                    else if (mRecvToken.Offset == mHeadLengthofRecv)//接收数据包的头部完成
                    {
                        // Clears only IsHead. Unlike ProcessRecv, this branch does not reset the
                        // offset, so the body step below starts from offset 20.
                        mRecvToken.IsHead = false;
                    }
                    else
                    {
                        // Any other offset posts no receive, so the receive chain stops until
                        // StartLocalWork starts it again.
                        return;
                    }
                }
                if (!mRecvToken.IsHead)
                {
                    // Offset 0 in the body phase means the header has just been completed and has
                    // not been parsed yet.
                    if (mRecvToken.Offset == 0)
                    {
                        // All 20 header bytes are parsed by protobuf-net as one protohead message.
                        MemoryStream _ms = new MemoryStream(mRecvHeadBuffer);
                        wind_common.protohead _hdr = ProtoBuf.Serializer.Deserialize<wind_common.protohead>(_ms);
                        // Protects the body buffer: a body longer than 16384 bytes would not fit
                        // in mRecvBodyBuffer, so the client is disabled instead of reading on.
                        if (_hdr.msglen > mMaxPackageLength)
                        {
                            PublicHolder.Instance.GlobalData.Logger("============>StartRecv invalid package length:" + _hdr.msglen);
                            Disable();
                            PublicHolder.Instance.CallbackEvent.isNeedStopHeartBeat = true;
                            return;
                        }
                        // msglen is a uint; the check above keeps it at or below 16384, so the
                        // cast to int cannot overflow.
                        mRecvToken.Length = (int)_hdr.msglen;
                        mRecvToken.MsgId = _hdr.msgid;
                        // An empty body needs no receive. The package is queued at once with a
                        // zero-length array, and the chain moves on to the next header.
                        if (_hdr.msglen == 0)
                        {
                            byte[] _data = new byte[mRecvToken.Length];
                            Buffer.BlockCopy(mRecvBodyBuffer, 0, _data, 0, mRecvToken.Length);
                            BeginCallback(new DataFormat.MsgPackage(mRecvToken.Length, mRecvToken.MsgId, _data));//将此返回包加入队列中

                            PublicHolder.Instance.GlobalData.Logger("begincallback!");
                            _data = null;

                            mRecvToken.Reset();//重置，接收下一个返回
                            ClearRecvHeadBuffer();
                            // This recursive call posts the next header receive. The return below
                            // keeps this call from also posting a body receive.
                            StartRecv();
                            return;
                        }
                    }
                    // Posts the missing body bytes. For msglen 300 with 200 bytes already in, the
                    // window is offset 200, count 100.
                    mRecvArgs.SetBuffer(mRecvBodyBuffer, mRecvToken.Offset, mRecvToken.Length - mRecvToken.Offset);
                }

                // ReceiveAsync returns false when it finished at once. No Completed event then
                // fires, and ProcessRecv runs below on this thread.
                _willRaiseEvent = mServerSocket.ReceiveAsync(mRecvArgs);
            }
            catch (SocketException _e)
            {
                // Only SocketException is caught here. After it, _willRaiseEvent is still true, so
                // no data is processed and no further receive is posted; other exceptions, such as
                // a header that protobuf-net cannot parse, leave this method.
                PublicHolder.Instance.GlobalData.Logger("============>StartRecv Exception:" + _e.Message + _e.StackTrace);
            }

            if (!_willRaiseEvent)//异步接收出错，返回false
            {
                ProcessRecv();
            }
        }
        /// <summary>
        /// the logic of receiving
        /// </summary>
        private void ProcessRecv()
        {
            try
            {
                // Null after Disable, so there is nothing to process.
                if (mRecvArgs == null)
                {
                    return;
                }
                // A receive of zero bytes with Success is how the socket reports that the peer
                // closed the connection, so it is treated like an error: the client is disabled
                // and the heartbeat is asked to stop.
                if (mRecvArgs.SocketError != SocketError.Success || mRecvArgs.BytesTransferred <= 0)
                {
                    Disable();
                    PublicHolder.Instance.CallbackEvent.isNeedStopHeartBeat = true;
                    return;
                }
                // Advances by whatever arrived, which may be fewer bytes than the window asked
                // for.
                mRecvToken.OffsetBytes(mRecvArgs.BytesTransferred);
                if (mRecvToken.IsHead)
                {
                    // A completed header switches to the body phase and resets the offset to 0;
                    // that reset is what makes StartRecv parse the header next.
                    if (mRecvToken.Offset == mHeadLengthofRecv)
                    {
                        mRecvToken.IsHead = false;
                        mRecvToken.ResetOffset();
                    }
                }
                else if (mRecvToken.Offset == mRecvToken.Length)
                {
                    // Copied out because mRecvBodyBuffer is reused for the next message straight
                    // away.
                    byte[] _data = new byte[mRecvToken.Length];
                    Buffer.BlockCopy(mRecvBodyBuffer, 0, _data, 0, mRecvToken.Length);
                    // Example: the header says msglen 300, and receives of 180 and 120 bytes bring
                    // the offset to 300, which equals Length, so all 300 bytes are queued here.
                    BeginCallback(new DataFormat.MsgPackage(mRecvToken.Length, mRecvToken.MsgId, _data));
                    _data = null;
                    // Prepares the token for the next header and zeroes the head buffer before
                    // StartRecv posts into it.
                    mRecvToken.Reset();
                    ClearRecvHeadBuffer();
                    StartRecv();
                    return;
                }
            }
            catch (SocketException _e)
            {
                // Only SocketException is caught. The heartbeat is flagged to stop, but the client
                // is not disabled and no new receive is posted.
                PublicHolder.Instance.GlobalData.Logger("============>ProcessRecv Exception:" + _e.Message + _e.StackTrace);
                PublicHolder.Instance.CallbackEvent.isNeedStopHeartBeat = true;
                return;
            }
            // Reached after a partial header or body: the same phase continues with the bytes
            // still missing.
            StartRecv();
        }
        #endregion

        #region Send
        /// <summary>
        /// the logic of sending
        /// </summary>
        private void StartSend()
        {
            PublicHolder.Instance.GlobalData.Logger("============>StartSend!");
            bool _willRaiseEvent = true;
            try
            {
                // Offset at or past Length means nothing is left to send, so the send is marked
                // done and SendLogic is woken for the next package.
                if (mSendToken.Offset >= mSendToken.Length)	//数据全部发送完成，发送下一个请求
                {
                    mHasSent = true;
                    mSendEvent.Set();
                    return;
                }

                // Recreated with the IO_Complete handler if the args were freed, so the send can
                // still be posted and its completion matched.
                if (mSendArgs == null)
                {
                    mSendArgs = new SocketAsyncEventArgs();
                    mSendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Complete);
                }

                mSendArgs.SetBuffer(mSendBuffer, mSendToken.Offset, mSendToken.Length - mSendToken.Offset);	//异步发送数据，发送消息头的时候有可能不会立即收到服务器响应，未完成的部分就会返回true，完成或失败返回false

                _willRaiseEvent = mServerSocket.SendAsync(mSendArgs);
            }
            catch (Exception _e)
            {
                // If SendAsync throws, _willRaiseEvent stays true and no completion follows, so
                // mHasSent stays false.
                UnityEngine.Debug.Log("============>StartSend Exception:" + _e.Message + _e.StackTrace);
            }

            if (!_willRaiseEvent)//异步发送出错，返回false
            {
                // A synchronous completion. ProcessSend may call StartSend again for a remainder,
                // so the two alternate until the whole package is out.
                ProcessSend();
            }
        }
        /// <summary>
        /// Writes the current package with blocking sends on the send thread. It calls itself for
        /// any unsent remainder and for each retry, so it returns only when the package is out or
        /// the retries are used up.
        /// </summary>
        private void StartSendSyn()
        {
            try
            {
                SocketError _socketError;
                // This is a blocking send on the send thread, subject to the 500 ms SendTimeout
                // set on the socket. A part sent moves the token offset, so the next call sends
                // the rest; an error goes to the limited resend below.
                int _sendLength = mServerSocket.Send(mSendBuffer, mSendToken.Offset, mSendToken.Length - mSendToken.Offset, SocketFlags.None, out _socketError);
                // Counted before the error check, so failed calls are counted too.
                SendTimes++;
                if (_socketError != SocketError.Success)
                {
                    // A send error is turned into an exception so that it takes the same retry
                    // path as an exception thrown by Send itself.
                    throw new SocketException((int)_socketError);
                }
                // Send may write fewer bytes than asked; the offset moves by what was written, and
                // the next call sends the rest.
                mSendToken.OffsetBytes(_sendLength);
                // Once all bytes are out, the package is marked done and SendLogic is woken to
                // take the next queued package.
                if (mSendToken.Offset >= mSendToken.Length)
                {
                    mHasSent = true;
                    mSendEvent.Set();
                }
                else
                {
                    StartSendSyn();
                }
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.Log("=================>StartSendSys Exception: " + _e.Message + _e.StackTrace);
                // The count is not reset after a successful partial send, so the limit covers the
                // whole package.
                if (mCurrentTryForReSend < mAutoReSendLimit)
                {
                    TryResend();
                }
                else
                {
                    // After the last retry the package is dropped without being queued again.
                    // mHasSent stays false, so SendLogic skips every signal until DisableServer,
                    // StartLocalWork's re-send or a successful reconnect sets it back.
                    if (ConnectStatusChangedEvent != null)
                    {
                        try
                        {
                            // Listeners are told false here, but Status is left as it was.
                            ConnectStatusChangedEvent(false);
                        }
                        catch (Exception _e2)
                        {
                            UnityEngine.Debug.Log("[Error] ChangeConnectStatus:" + _e2.Message + _e2.StackTrace);
                        }
                    }
                    UnityEngine.Debug.Log("=====================>[Error]Can not Send Netpackage to Server, Please Check Your Network!");
                }
            }
        }

        private void TryResend()
        {
            // Sleeps on the send thread, so queued packages wait as well; 6 retries add 9 s.
            Thread.Sleep(1500); // 1.5 sec
            mCurrentTryForReSend++;
            StartSendSyn();
        }

        /// <summary>
        /// the logic of sending handling those not send bytes
        /// </summary>
        private void ProcessSend()
        {
            PublicHolder.Instance.GlobalData.Logger("============>ProcessSend!");
            try
            {
                UnityEngine.Debug.Log(mSendArgs.SocketError);
                // A failed or empty asynchronous send just returns. mHasSent stays false, and
                // nothing retries this package until the next StartLocalWork or DisableServer.
                if (mSendArgs.SocketError != SocketError.Success || mSendArgs.BytesTransferred <= 0)
                {
                    return;
                }
                mSendToken.OffsetBytes(mSendArgs.BytesTransferred);	//已发送数据长度

                if (mSendToken.Offset >= mSendToken.Length)	//已发送数据完成
                {
                    UnityEngine.Debug.Log("Send success!");
                    mHasSent = true;
                    mSendEvent.Set();
                }
                else//未发送数据完成
                {
                    // A short write goes on with StartSend for the remaining bytes.
                    StartSend();
                }
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>ProcessSend Exception:" + _e.Message);
            }
        }
        #endregion
        #endregion

        #region Common
        /// <summary>
        /// Builds the wire form of every request: a serialized protohead with the message id, body
        /// length and current transaction id, followed directly by the body bytes. The result is
        /// queued for the send thread, and nothing is sent on this thread.
        /// </summary>
        public void SendNetPackage(uint uMsgId, byte[] pData, long nLen, bool isReturnRequired)
        {
            wind_common.protohead _headInfo = new wind_common.protohead();
            _headInfo.msgid = uMsgId;
            // nLen is both the msglen written into the header and the number of bytes copied from
            // pData, so it has to equal the body length.
            _headInfo.msglen = (uint)nLen;
            // The transaction id is read when the package is built, not when it is written to the
            // socket.
            _headInfo.tranid = PublicHolder.Instance.GlobalData.Tranid;

            MemoryStream _msHeader = new MemoryStream();
            Serializer.Serialize<wind_common.protohead>(_msHeader, _headInfo);
            // Sized for header plus body. Example: an 8-byte header and a 30-byte body give 38
            // bytes, with the header at 0 to 7 and the body at 8 to 37.
            byte[] _totalDatas = new byte[nLen + _msHeader.Length];

            // GetBuffer can return an array longer than what was written, so _msHeader.Length
            // limits the copy to the serialized bytes. Callers pass their own stream's GetBuffer
            // together with its Length for the same reason.
            int nLen1 = memcpy(ref _totalDatas, 0, _msHeader.GetBuffer(), 0, (int)_msHeader.Length);
            int nLen2 = memcpy(ref _totalDatas, (int)_msHeader.Length, pData, 0, (int)nLen);
            // For an empty body memcpy returns 0, so only the header copy has to be positive. When
            // the header copy fails, nothing is queued and only the log lines below are written.
            if (nLen1 > 0 && nLen2 >= 0)
            {
                // The package length is header plus body. SendLogic compares its id with the
                // heartbeat id to decide whether to clear mHasBack.
                BeginSend(new DataFormat.MsgPackage((int)(nLen + _msHeader.Length), uMsgId, _totalDatas));
            }
            else
            {
                if (nLen1 == 0)
                {
                    PublicHolder.Instance.GlobalData.Logger("============>Failed to copy header");
                }
                if (nLen2 == 0)
                {
                    PublicHolder.Instance.GlobalData.Logger("============>Failed to copy body");
                }
            }
        }
        /// <summary>
        /// heart beat logic
        /// </summary>
        public void HeartBeat(bool isReturnRequired = true)
        {
            try
            {
                // Counts up once for each heartbeat that reaches this point, whether or not it is
                // later sent.
                HeartBeatOff++;
                wind_common.heartbeat_req _heartbeat = new wind_common.heartbeat_req();
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<wind_common.heartbeat_req>(_stream, _heartbeat);
                // Uses the heartbeat id, the one id that SendLogic exempts from clearing mHasBack.
                SendNetPackage((uint)DataFormat.BasicProtoBufGameMsg.BasicMsg_HeartBeat_Req,
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>LoginReq Exception:" + _e.Message);
            }
        }

        #region Login
        /// <summary>
        /// set information of registering account
        /// </summary>
        /// <param name="_strAccountId">the account id of SDK</param>
        /// <param name="_strPwd">the account password of SDK</param>
        public void RegisterAccount(string _strAccountId, string _strPwd, bool isReturnRequired = true)
        {
            try
            {
                // The account id and password go into the request unchanged. Serialization and
                // queuing errors are caught below and only logged, so the caller gets no sign of
                // failure.
                soltevia.sdk_sh_register_req _login = new soltevia.sdk_sh_register_req();
                _login.accountid = _strAccountId;
                _login.pwd = _strPwd;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<soltevia.sdk_sh_register_req>(_stream, _login);
                SendNetPackage((uint)DataFormat.BasicProtoBufSdkMsg.BasicMsg_Sdk_Register_Req,
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>LoginReq Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// set information of SDK account
        /// </summary>
        /// <param name="_strAccountId">the account id of SDK</param>
        /// <param name="_strPwd">the account password of SDK</param>
        /// <param name="eType">the chanel of SDK</param>
        public void LoginAccount(string _strAccountId, string _strPwd, SDK_TYPE eType, bool isReturnRequired = true)
        {
            try
            {
                soltevia.sdk_sh_login_req _login = new soltevia.sdk_sh_login_req();
                _login.accountid = _strAccountId;
                _login.pwd = _strPwd;
                // The SDK_TYPE value is sent as its numeric channel id.
                _login.channelid = (uint)eType;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<soltevia.sdk_sh_login_req>(_stream, _login);
                SendNetPackage((uint)DataFormat.BasicProtoBufSdkMsg.BasicMsg_Sdk_Login_Req,
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>LoginReq Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// login logic by old way
        /// </summary>
        /// <param name="_userid">the account id of SDK</param>
        /// <param name="eType">the chanel of SDK</param>
        public void LoginReq(string _userid, SDK_TYPE eType, bool isReturnRequired = true)
        {
            try
            {
                sysaria.login_req _login = new sysaria.login_req();
                _login.userid = _userid;
                _login.channelid = (uint)eType;
                // The first read of SelfIPAddress asks Unity for the local address and caches it
                // for later requests.
                _login.ip = SelfIPAddress;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.login_req>(_stream, _login);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Login_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>LoginReq Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// LoginByCode also calls this, with the login code kept in PlayerInfo, after a restarted
        /// connection.
        /// </summary>
        public void LoginByCodeReq(string _loginCode, bool isReturnRequired = true)
        {
            try
            {
                sysaria.login_bycode_req _login = new sysaria.login_bycode_req();
                _login.logincode = _loginCode;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.login_bycode_req>(_stream, _login);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Login_ByCode_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>LoginReq Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends the cached local address together with the channel id cast to uint; the password
        /// goes out unchanged.
        /// </summary>
        public void RegisterRole(string _userid, string _nick, string _pwd, SDK_TYPE eType, bool isReturnRequired = true)
        {
            try
            {
                sysaria.regrole_req _regist = new sysaria.regrole_req();
                _regist.userid = _userid;
                _regist.nick = _nick;
                _regist.pwd = _pwd;
                _regist.ip = SelfIPAddress;
                _regist.channelid = (uint)eType;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.regrole_req>(_stream, _regist);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_RegRole_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>RegeisterRole Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Follows the same steps as the other requests: build the message, serialize it into a
        /// MemoryStream, pass the stream's buffer and length to SendNetPackage, and log any
        /// exception.
        /// </summary>
        public void InitPlayerHero(uint _playerId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.initplayerhero_req _initHero = new sysaria.initplayerhero_req();
                _initHero.playerid = _playerId;
                _initHero.heroid = _heroId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.initplayerhero_req>(_stream, _initHero);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Initplayerhero_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        #endregion

        #region Dungeon Info
        /// <summary>
        /// The player id is written into the message's playid field.
        /// </summary>
        public void GetAllHero(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.getallhero_req _allHero = new sysaria.getallhero_req();
                _allHero.playid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.getallhero_req>(_stream, _allHero);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_GetAllHero_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends only the player id. Any reply comes later on the callback thread through
        /// CallbackFromServer.
        /// </summary>
        public void GetDungeonInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.passcopy_list_req _copyList = new sysaria.passcopy_list_req();
                _copyList.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.passcopy_list_req>(_stream, _copyList);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerCopyPassList_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to enter a dungeon.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_copyid">the id of this dungeon on the server</param>
        /// <param name="_copystar">the current star level of the dungeon.</param>
        /// <param name="_heroIDList">the list of hero ids.</param>
        public void EnterDungeon(uint _playerId, uint _copyid, uint _copystar, List<int> _heroIDList, bool isReturnRequired = true)
        {
            try
            {
                sysaria.start_intdung_req _startDungeon = new sysaria.start_intdung_req();
                _startDungeon.playerid = _playerId;
                _startDungeon.copyid = _copyid;
                _startDungeon.copystar = _copystar;

                // Each int id is cast to uint, so -1 would be sent as 4294967295. A null list
                // throws here, the catch logs it, and nothing is queued.
                for (int _index = 0; _index < _heroIDList.Count; ++_index)
                {
                    _startDungeon.hero.Add((uint)_heroIDList[_index]);
                }

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.start_intdung_req>(_stream, _startDungeon);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_StartIntDung_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to end the dungeon.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_copyid">the id of this dungeon on the server.</param>
        /// <param name="_copystar">the current star level of the dungeon.</param>
        /// <param name="_heroIDList">the list of hero ids.</param>
        /// <param name="_uuid">the unique id of game play session.</param>
        /// <param name="_killmnum">the total amount of monsters killed</param>
        /// <param name="_remhero">the hero data.</param>
        /// <param name="_remaintime">the time remaining on dungeon end.</param>
        /// <param name="_lastheroID">the last hero ID remaing in dungeon or 0 if lost.</param>
        /// <param name="_kmbossIDList">list of boss killed.</param>
        /// <param name="_kmonsterIdList">list of other monsters killed.</param>
        /// <param name="_distance">the distance traveled.</param>
        /// <param name="_itemCollect">the collected item list.</param>
        public void EndGame(uint _playerId, uint _copyid, uint _copystar, List<int> _heroIDList, string _uuid, uint _killmnum, List<sysaria.end_intdung_remhero> _remhero, uint _remaintime
                            , uint _lastheroID, List<int> _kmbossIDList, List<int> _kmonsterIdList, uint _distance, List<sysaria.end_intdung_itemcollect> _itemCollect, uint _profititem, uint goldNum, sysaria.game_proper_cacul_item _gameopaccum, bool isReturnRequired = true)
        {
            try
            {
                // A null id list throws before SendNetPackage is reached, so the whole result is
                // lost apart from the log line.
                sysaria.end_intdung_req _winDungeon = new sysaria.end_intdung_req();
                _winDungeon.playerid = _playerId;
                _winDungeon.copyid = _copyid;

                for (int _index = 0; _index < _heroIDList.Count; ++_index)
                {
                    _winDungeon.hero.Add((uint)_heroIDList[_index]);
                }

                _winDungeon.uuid = _uuid;
                _winDungeon.killmnum = _killmnum;
                _winDungeon.copystar = _copystar;
                _winDungeon.remhero.AddRange(_remhero);
                _winDungeon.remtime = _remaintime;
                _winDungeon.lasthero = _lastheroID;

                // The boss and monster id lists are converted from int to uint one entry at a
                // time, like the hero list above.
                for (int _index = 0; _index < _kmbossIDList.Count; ++_index)
                {
                    _winDungeon.kmboss.Add((uint)_kmbossIDList[_index]);
                }

                for (int _index = 0; _index < _kmonsterIdList.Count; ++_index)
                {
                    _winDungeon.kmonster.Add((uint)_kmonsterIdList[_index]);
                }

                _winDungeon.distance = _distance;
                _winDungeon.itemcollectlist.AddRange(_itemCollect);
                _winDungeon.profititem = _profititem;
                _winDungeon.goldprofit = goldNum;
                _winDungeon.gameopaccum = _gameopaccum;
                // Header plus serialized body must stay within 16384 bytes, or SendLogic's copy
                // into mSendBuffer throws; long kill and item lists count against that.
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.end_intdung_req>(_stream, _winDungeon);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_EndIntDung_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to lose the dungeon
        /// </summary>
        /// <param name="_playerId"></param>
        /// <param name="_copyid"></param>
        /// <param name="_copystar"></param>
        /// <param name="_spendtime"></param>
        public void FailedEndGame(uint _playerId, uint _copyid, uint _copystar, uint _spendtime, sysaria.game_proper_cacul_item _gameopaccum, bool isReturnRequired = true)
        {
            try
            {
                // Unlike EndGame, this sends no hero or kill lists, only the ids, the star level,
                // the time spent and the accumulated item.
                sysaria.player_failed_pass_intdung_req _winDungeon = new sysaria.player_failed_pass_intdung_req();
                _winDungeon.playerid = _playerId;
                _winDungeon.copyid = _copyid;
                _winDungeon.copystar = _copystar;
                _winDungeon.spendtime = _spendtime;
                _winDungeon.gameopaccum = _gameopaccum;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_failed_pass_intdung_req>(_stream, _winDungeon);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerFailedPassIntDung_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>FailedEndGame Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// _times is passed through unchanged.
        /// </summary>
        public void WipeDungeon(uint _playerId, uint _copyid, uint _copystar, uint _times, bool isReturnRequired = true)
        {
            try
            {
                sysaria.sweeping_intdung_req _wipeDungeon = new sysaria.sweeping_intdung_req();
                _wipeDungeon.playerid = _playerId;
                _wipeDungeon.copyid = _copyid;
                _wipeDungeon.copystar = _copystar;
                _wipeDungeon.times = _times;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.sweeping_intdung_req>(_stream, _wipeDungeon);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_SweepingIntDung_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region Item Info

        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void GetItemInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.getallitem_req _request = new sysaria.getallitem_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.getallitem_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_GetallItem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        #region Advance Hero Info
        /// <summary>
        /// requeset to equip an item
        /// </summary>
        /// <param name="_playerId"></param>
        /// <param name="_heroId">the hero's id.</param>
        /// <param name="_itemIds">the item ids.</param>
        public void EquipAdvanceItem(uint _playerId, uint _heroId, List<int> _itemIds, bool isReturnRequired = true)
        {
            try
            {
                sysaria.hero_advanced_equipitem_req _itemUpdate = new sysaria.hero_advanced_equipitem_req();
                _itemUpdate.playerid = _playerId;
                // The item ids are converted from int to uint in list order; a null list throws
                // and is logged.
                for (int nIndex = 0; nIndex < _itemIds.Count; ++nIndex)
                {
                    _itemUpdate.equipvect.Add((uint)_itemIds[nIndex]);
                }
                _itemUpdate.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.hero_advanced_equipitem_req>(_stream, _itemUpdate);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_HeroAdvancedEquipItem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// _hero0 to _hero2 fill array_hero_1 to array_hero_3, in that order.
        /// </summary>
        public void BattleArraySet(uint _playerId, uint _hero0, uint _hero1, uint _hero2, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_battle_array_set_req _request = new sysaria.player_battle_array_set_req();
                _request.playerid = _playerId;
                _request.array_hero_1 = _hero0;
                _request.array_hero_2 = _hero1;
                _request.array_hero_3 = _hero2;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_battle_array_set_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerBattleArraySet_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>HeroLevelUp Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends the player and hero ids to the level-up message.
        /// </summary>
        public void HeroLevelUp(uint _playerId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_hero_uplevel_req _request = new sysaria.player_hero_uplevel_req();
                _request.playerid = _playerId;
                _request.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_hero_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerHeroUpLevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>HeroLevelUp Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to rank up a hero.
        /// </summary>
        /// <param name="_playerId"></param>
        /// <param name="_heroId"></param>
        public void HeroRankUp(uint _playerId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and hero ids to the advanced level-up message, not the plain
                // one used by HeroLevelUp.
                sysaria.hero_advanced_uplevel_req _request = new sysaria.hero_advanced_uplevel_req();
                _request.playerid = _playerId;
                _request.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.hero_advanced_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_HeroAdvanceUpLevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends the player and hero ids to the fragment-activation message.
        /// </summary>
        public void HeroSummon(uint _playerId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.hero_fragment_active_req _request = new sysaria.hero_fragment_active_req();
                _request.playerid = _playerId;
                _request.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.hero_fragment_active_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_HeroFragmentActive_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region Dungeon Info
        /// <summary>
        /// Request for more detailed dungeon information.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        public void GetBestPlayerInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.best_copy_pass_list_req _request = new sysaria.best_copy_pass_list_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.best_copy_pass_list_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerBestIntListReq),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region Hero State Up
        /// <summary>
        /// Sends the player and hero ids to the star-up message.
        /// </summary>
        public void HeroStarUp(uint _playerId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.hero_star_up_req _request = new sysaria.hero_star_up_req();
                _request.playerid = _playerId;
                _request.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.hero_star_up_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_HeroStarUp_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// player increase hero's skill request
        /// </summary>
        public void HeroSkillUpgrade(uint _playerId, uint _skillOnlyId, bool isReturnRequired = true)
        {
            try
            {
                // The skill id goes into the message's id field.
                sysaria.player_hero_skill_uplevel_req _request = new sysaria.player_hero_skill_uplevel_req();
                _request.playerid = _playerId;
                _request.id = _skillOnlyId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_hero_skill_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerHeroSkillUpLevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion
        #endregion

        #region player
        #region package
        #region player attribute
        /// <summary>
        /// request a random nick name.
        /// </summary>
        public void PlayerRandomNickNameRequeset(bool isReturnRequired = true)
        {
            try
            {
                // No field is set. If the message serializes to zero bytes, SendNetPackage still
                // queues the header alone, because an empty body copy is accepted.
                sysaria.player_rand_nick_req _request = new sysaria.player_rand_nick_req();
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_rand_nick_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerRandomNick_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to change the player's nickname.
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        /// <param name="_newNick">the new name.</param>
        public void ChangePlayerNickName(uint _playerId, string _newNick, bool isReturnRequired = true)
        {
            try
            {
                // The new nickname is sent as given; this method does not check it.
                sysaria.player_change_nick_req _request = new sysaria.player_change_nick_req();
                _request.playerid = _playerId;
                _request.newnick = _newNick;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_change_nick_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerChangeNick_req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to change the player's head icon.
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        /// <param name="_headimg">the headimage change.</param>
        public void ChangePlayerHeadIcon(uint _playerId, uint _headimg, bool isReturnRequired = true)
        {
            try
            {
                // The image number is sent as given.
                sysaria.player_change_headimg_req _request = new sysaria.player_change_headimg_req();
                _request.playerid = _playerId;
                _request.headimg = _headimg;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_change_headimg_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerChangeHeadImg_req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to change the player's head frame.
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        /// <param name="_headFrame">the headFrame change.</param>
        public void ChangePlayerHeadFrame(uint _playerId, uint _headFrame, bool isReturnRequired = true)
        {
            try
            {
                // The frame number is sent as given.
                sysaria.player_change_headframe_req _request = new sysaria.player_change_headframe_req();
                _request.playerid = _playerId;
                _request.headframe = _headFrame;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_change_headframe_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerChangeHeadFrame_req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region player building
        /// <summary>
        /// request to level up a building
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        /// <param name="_buildid">building id</param>
        public void BuildingLevelUp(uint _playerId, sysaria.build_type _buildid, bool isReturnRequired = true)
        {
            try
            {
                // The build_type enum is set directly on the message, so protobuf-net writes its
                // numeric value.
                sysaria.player_building_uplevel_req _request = new sysaria.player_building_uplevel_req();
                _request.playerid = _playerId;
                _request.buildid = _buildid;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_building_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerBuildingUpLevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request for information of a resource creator
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        public void GetResourceCreatorBuildingInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_building_resource_req _request = new sysaria.player_building_resource_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_building_resource_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerBuildingResource_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to gain the current resource from all buildings.
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        public void GainResource(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_resource_gain_req _request = new sysaria.player_resource_gain_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_resource_gain_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerResourceGain_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to change the rate of resource creation for an offline player
        /// </summary>
        /// <param name="_playerId">the id of the current player</param>
        /// <param name="_resprovect">resprovect</param>
        public void ChangeResourceRobot(uint _playerId, List<sysaria.res_proditem> _resprovect, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_resource_change_robot_req _request = new sysaria.player_resource_change_robot_req();
                _request.playerid = _playerId;
                // The caller's entries are appended to the message's resprovect field before
                // serialization.
                _request.resprovect.AddRange(_resprovect);
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_resource_change_robot_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerResourceChangeRobot_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to init ExInfo.
        /// </summary>
        /// <param name="_playerId">playerId</param>
        public void InitExInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_init_extrainfo_req _request = new sysaria.player_init_extrainfo_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_init_extrainfo_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerInitExtraInfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        #region time building
        /// <summary>
        /// request to level up a time building.
        /// </summary>
        /// <param name="_playerId">playerId</param>
        /// <param name="_upType">up to level or immediately</param>
        public void TimeBuildingLevelup(uint _playerId, uint _upType, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_timebuild_uplevel_req _request = new sysaria.player_timebuild_uplevel_req();
                _request.playerid = _playerId;
                // _upType is passed through as a number, and its meaning is left to the server.
                _request.uptype = _upType;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_timebuild_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerTimeBuildingUpLevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request for information of time related building.
        /// </summary>
        /// <param name="_playerId">playerId</param>
        public void GetTimeBuildingInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_time_building_req _request = new sysaria.player_time_building_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_time_building_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerTimeBuildingInfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region warehouse building
        /// <summary>
        /// request for information of a ware house building
        /// </summary>
        /// <param name="_playerId">playerId</param>
        public void GetWareHouseInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_warehouse_building_req _request = new sysaria.player_warehouse_building_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_warehouse_building_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerWarehouseInfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region make building
        /// <summary>
        /// request for information by building make.
        /// </summary>
        /// <param name="_playerId">playerId</param>
        public void GetMakeBuildingInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_makebuilding_info_req _request = new sysaria.player_makebuilding_info_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_makebuilding_info_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerMakeBuildingInfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to make an item
        /// </summary>
        /// <param name="_playerId">playerId</param>
        /// <param name="_makeId">the make id</param>
        public void MakeItem(uint _playerId, uint _makeId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_makebuilding_makeitem_req _request = new sysaria.player_makebuilding_makeitem_req();
                _request.playerid = _playerId;
                // Sends the player id and make id.
                _request.makeid = _makeId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_makebuilding_makeitem_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_PlayerMakeItemMaking_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion
        #endregion

        #region player weapon
        /// <summary>
        /// request for weapon level up
        /// </summary>
        public void Weapon_Level_up(uint _playerId, uint _wid, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and weapon ids.
                sysaria.player_weapon_uplevel_req _request = new sysaria.player_weapon_uplevel_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_weapon_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Weapon_Uplevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to sell a weapon.
        /// </summary>
        public void Sell_Weapon(uint _playerId, uint _wid, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and weapon ids.
                sysaria.player_sell_weapon_req _request = new sysaria.player_sell_weapon_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_sell_weapon_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Sell_Weapon_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request for weapon equip.
        /// </summary>
        public void Weapon_Equip_Request(uint _playerId, uint _wid, uint _heroid, sysaria.puton_off_enum _isput, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_putonunput_weapon_req _request = new sysaria.player_putonunput_weapon_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                _request.heroid = _heroid;
                // The puton_off_enum value decides whether the weapon is put on or taken off; it
                // is sent as its protobuf enum number.
                _request.isput = _isput;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_putonunput_weapon_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Weapon_Put_Request),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region player widget
        /// <summary>
        /// request for equip level up.
        /// </summary>
        public void Widget_Level_up(uint _playerId, uint _wid, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and widget ids.
                sysaria.player_widget_uplevel_req _request = new sysaria.player_widget_uplevel_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_widget_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Widget_Uplevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to sell an equip.
        /// </summary>
        public void Sell_Widget(uint _playerId, uint _wid, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and widget ids.
                sysaria.player_sell_widget_req _request = new sysaria.player_sell_widget_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_sell_widget_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Sell_Widget_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request for widget equip.
        /// </summary>
        public void Widget_Equip_Request(uint _playerId, uint _wid, uint _heroid, sysaria.puton_off_enum _isput, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_putonunput_widget_req _request = new sysaria.player_putonunput_widget_req();
                _request.playerid = _playerId;
                _request.wid = _wid;
                _request.heroid = _heroid;
                // Same shape as Weapon_Equip_Request, but for widgets and under a different
                // message id.
                _request.isput = _isput;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_putonunput_widget_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Widget_Put_Request),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region player pet
        /// <summary>
        /// request to get pet list.
        /// </summary>
        /// <param name="_playerId">the player id</param>
        public void Pet_GetList_Request(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_get_pet_list_req _request = new sysaria.player_get_pet_list_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_get_pet_list_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Get_Pet_List_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// request to pet acitived.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_petId">the pet id.</param>
        public void Pet_Actived_Request(uint _playerId, uint _petId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and pet ids.
                sysaria.player_actived_pet_req _request = new sysaria.player_actived_pet_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_actived_pet_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Pet_Actived_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to pet equiped.
        /// </summary>
        /// <param name="_playerId">the id of current player.</param>
        /// <param name="_petId">the id of the current pet.</param>
        public void Pet_Equiped_Request(uint _playerId, uint _petId, List<int> _EquipedIDList, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_pet_equiped_req _request = new sysaria.player_pet_equiped_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                // The equip ids are cast from int to uint one by one; a null list throws, is
                // logged, and nothing is queued.
                for (int nIndex = 0; nIndex < _EquipedIDList.Count; ++nIndex)
                {
                    _request.equipvect.Add((uint)(_EquipedIDList[nIndex]));
                }
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_pet_equiped_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Pet_Equiped_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to pet uprank.
        /// </summary>
        /// <param name="_playerId">the player's id.</param>
        /// <param name="_petId">the pet's id.</param>
        public void Pet_Uprank_Request(uint _playerId, uint _petId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and pet ids.
                sysaria.player_pet_uprank_req _request = new sysaria.player_pet_uprank_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_pet_uprank_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Pet_Uprank_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to pet upstar.
        /// </summary>
        /// <param name="_playerId">the id of current player.</param>
        /// <param name="_petId">the current id of pet.</param>
        public void Pet_Upstar_Request(uint _playerId, uint _petId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and pet ids.
                sysaria.player_pet_upstar_req _request = new sysaria.player_pet_upstar_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_pet_upstar_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Pet_Upstar_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to pet uplevel.
        /// </summary>
        /// <param name="_playerId">the player's id.</param>
        /// <param name="_petId">the pet's id.</param>
        public void Pet_Uplevel_Request(uint _playerId, uint _petId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player and pet ids.
                sysaria.player_pet_uplevel_req _request = new sysaria.player_pet_uplevel_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_pet_uplevel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Pet_Uplevel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to hold the pet off for a hero.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_petId">the id of pet.</param>
        /// <param name="_heroId">the hero id.</param>
        public void Player_HoldOff_Pet_Request(uint _playerId, uint _petId, uint _heroId, bool isReturnRequired = true)
        {
            try
            {
                // Sends the player, pet and hero ids.
                sysaria.player_hero_hold_off_pet_req _request = new sysaria.player_hero_hold_off_pet_req();
                _request.playerid = _playerId;
                _request.petid = _petId;
                _request.heroid = _heroId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_hero_hold_off_pet_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_HoldOff_Pet_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region player item
        /// <summary>
        /// request to use a given item.
        /// </summary>
        /// <param name="_playerId">the id of current player.</param>
        /// <param name="_itemID">the id of item.</param>
        /// <param name="_num">the amount of items to be used.</param>
        public void Player_Use_Item_Req(uint _playerId, uint _itemID, uint _num, bool isReturnRequired = true)
        {
            try
            {
                // _num goes into the num field.
                sysaria.player_use_item_action_req _request = new sysaria.player_use_item_action_req();
                _request.playerid = _playerId;
                _request.itemid = _itemID;
                _request.num = _num;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_use_item_action_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Use_Item_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to sell ceratin amount of given item to get some gold.
        /// </summary>
        /// <param name="_playerId">the id of current player.</param>
        /// <param name="_itemID">the id of given item.</param>
        /// <param name="_num">the amount of items to be sold.</param>
        public void Player_Sell_Item_Req(uint _playerId, uint _itemID, uint _num, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_sell_item_req _request = new sysaria.player_sell_item_req();
                _request.playerid = _playerId;
                _request.itemid = _itemID;
                // The count goes into itemnum, not num as in Player_Use_Item_Req.
                _request.itemnum = _num;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_sell_item_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Sell_Item_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region Endless Mode Info
        /// <summary>
        /// request initial endless mode info.
        /// </summary>
        /// <param name="_playerId">playder id.</param>
        public void GetEndlessModeInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                // Sends only the player id.
                sysaria.player_ulimit_rungun_initinfo_req _request = new sysaria.player_ulimit_rungun_initinfo_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_ulimit_rungun_initinfo_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_InitInfo_req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to start endless mode.
        /// </summary>
        /// <param name="_playerId">the id of player.</param>
        /// <param name="_heroIDList">hero list</param>
        public void EndlessStartGame(uint _playerId, List<int> _heroIDList, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_start_ulimit_rungun_req _request = new sysaria.player_start_ulimit_rungun_req();
                _request.playerid = _playerId;
                // A foreach over a null list throws; the catch logs it and nothing is queued.
                foreach (int _heroid in _heroIDList)
                {
                    _request.hero.Add((uint)_heroid);
                }
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_start_ulimit_rungun_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Start_Ulimit_Rungun_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to stop endless mode.
        /// </summary>
        /// <param name="_playerId">the id of player.</param>
        /// <param name="_heroIDList">hero list.</param>
        /// <param name="_snkScore">score of skin to new record.</param>
        /// <param name="_disScore">score of distance for new record.</param>
        /// <param name="_itemList">item list.</param>
        /// <param name="_uuid">game id for this run.</param>
        /// <param name="_totalspend">total spended time.</param>
        /// <param name="_distance">total run distance.</param>
        public void EndlessEndGame(uint _playerId, List<int> _heroIDList, uint _snkScore, uint _disScore, List<sysaria.player_end_ulimit_level_cacul_item> _itemList, string _uuid, uint _totalspend, uint _distance, sysaria.game_proper_cacul_item _gameopaccum, bool isReturnRequired = true)
        {
            try
            {
                // The hero ids are converted from int to uint. The item list, scores, times and
                // the accumulated item are copied into the request unchanged.
                sysaria.player_end_ulimit_rungun_req _request = new sysaria.player_end_ulimit_rungun_req();
                _request.playerid = _playerId;
                foreach (int _heroid in _heroIDList)
                {
                    _request.hero.Add((uint)_heroid);
                }

                _request.uuid = _uuid;
                _request.caculvect.AddRange(_itemList);
                _request.disscore = _disScore;
                _request.snkscore = _snkScore;
                _request.totalspend = _totalspend;
                _request.distance = _distance;
                _request.gameopaccum = _gameopaccum;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_end_ulimit_rungun_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_End_Ulimit_Rungun_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to buy items for endless mode.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_itemID">item id to use.</param>
        public void EndlessBuyItem(uint _playerId, uint _itemID, uint _itemNum, bool isReturnRequired = true)
        {
            try
            {
                // Sends the item id and count.
                sysaria.player_ulimit_rungun_buyitem_req _request = new sysaria.player_ulimit_rungun_buyitem_req();
                _request.playerid = _playerId;
                _request.itemid = _itemID;
                _request.num = _itemNum;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_ulimit_rungun_buyitem_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_Buyitem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// request to use items for endless mode.
        /// </summary>
        /// <param name="_playerId">the player id.</param>
        /// <param name="_itemList">item id to use.</param>
        public void EndlessUseItem(uint _playerId, List<sysaria.player_ulimit_item_info_data> _itemList, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_ulimit_useitem_rungun_req _request = new sysaria.player_ulimit_useitem_rungun_req();
                _request.playerid = _playerId;
                // The caller's item entries are appended to uitemvect as they are.
                _request.uitemvect.AddRange(_itemList);
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_ulimit_useitem_rungun_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_Useitem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>InitPlayerHero Exception:" + _e.Message);
            }
        }
        #endregion

        #region Exit game pause
        /// <summary>
        /// nCopyId goes into the copyid field.
        /// </summary>
        public void Game_Pause_Exit(uint _playerId, uint nCopyId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_pause_intung_ulimit_req _request = new sysaria.player_pause_intung_ulimit_req();
                _request.playerid = _playerId;
                _request.copyid = nCopyId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_pause_intung_ulimit_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Pause_Or_Exit_IntUng_Ulimit_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Game_Pause_Exit Exception:" + _e.Message);
            }
        }
        #endregion

        #region Guide
        public void ReqCompleteCurGuideIndex(uint _playerId, int nNextGuidIndex, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_set_new_guidesn_req _request = new sysaria.player_set_new_guidesn_req();
                _request.playerid = _playerId;
                // The int index is cast to uint, so a negative index wraps to a large number.
                _request.sn = (uint)nNextGuidIndex;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_set_new_guidesn_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Set_New_GuideSn_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>ReqCompleteCurGuideIndex Exception:" + _e.Message);
            }
        }
        #endregion

        #region rank list
        /// <summary>
        /// The page number and board type are sent together with the requesting player's id.
        /// </summary>
        public void ReqRankList(uint _PlayerId, uint _nPageIndex, uint nRankId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_view_billboard_req _request = new sysaria.player_view_billboard_req();
                _request.playerid = _PlayerId;
                _request.page = _nPageIndex;
                _request.boardtype = nRankId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_view_billboard_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_View_Billboard_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>ReqRankList Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// The playerid field carries the id of the player being viewed, not the caller's.
        /// </summary>
        public void ReqRankDetailInfo(uint _viewPlayerId, sysaria.view_detailinfo_type eType, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_view_detailinfo_req _request = new sysaria.player_view_detailinfo_req();
                _request.playerid = _viewPlayerId;
                _request.viewtype = eType;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_view_detailinfo_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_View_Detailinfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>ReqRankDetailInfo Exception:" + _e.Message);
            }
        }
        #endregion
        #region pvp arena
        /// <summary>
        /// The three int hero ids are cast to uint and fill array_hero_1 to array_hero_3 in order.
        /// </summary>
        public void Req_ChangeDefArray(uint _playerId, int nHeroId1, int nHeroId2, int nHeroId3, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_defend_array_set_req _request = new sysaria.player_defend_array_set_req();
                _request.playerid = _playerId;
                _request.array_hero_1 = (uint)nHeroId1;
                _request.array_hero_2 = (uint)nHeroId2;
                _request.array_hero_3 = (uint)nHeroId3;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_defend_array_set_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Arena_DefendArraySet_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ChangeDefArray Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_ArenaInitInfo(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_arena_init_info_req _request = new sysaria.player_arena_init_info_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_arena_init_info_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Arena_Init_Info_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ArenaInitInfo Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// The opponent's id goes into enemyid.
        /// </summary>
        public void Req_ArenaChallengePlayer(uint _playerId, uint _againstPlayerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_arena_start_challenge_req _request = new sysaria.player_arena_start_challenge_req();
                _request.playerid = _playerId;
                _request.enemyid = _againstPlayerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_arena_start_challenge_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Arena_Challenge_Once_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ArenaChallengePlayer Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_ArenaAgainstRecordList(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_view_arena_challenge_rec_req _request = new sysaria.player_view_arena_challenge_rec_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_view_arena_challenge_rec_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_View_Arena_Challenge_Rec_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ArenaAgainstRecordList Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// _isVictory is a uint, not a bool, and is sent as is; _strUnitCode goes into the uuid
        /// field.
        /// </summary>
        public void Req_ArenaChallengeEnd(uint _playerId, string _strUnitCode, uint _againstPlayerId, uint _consumeTime, uint _isVictory, sysaria.game_proper_cacul_item _gameopaccum, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_arena_challenge_end_req _request = new sysaria.player_arena_challenge_end_req();
                _request.playerid = _playerId;
                _request.enemyid = _againstPlayerId;
                _request.spendtime = _consumeTime;
                _request.isvictory = _isVictory;
                _request.uuid = _strUnitCode;
                _request.gameopaccum = _gameopaccum;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_arena_challenge_end_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Arena_Challenge_End_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ArenaChallengeEnd Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_ArenaClearChallengeCD(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_arena_clear_challengecdtime_req _request = new sysaria.player_arena_clear_challengecdtime_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_arena_clear_challengecdtime_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Arena_Clear_Challege_CDTime_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);

            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ArenaClearChallengeCD Exception:" + _e.Message);
            }
        }
        #endregion

        #region Random Shop
        /// <summary>
        /// The int shop id is cast to uint.
        /// </summary>
        public void Req_RandomShopGetInfo(uint _playerId, int nShopId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_view_rand_shopinfo_req _request = new sysaria.player_view_rand_shopinfo_req();
                _request.playerid = _playerId;
                _request.shopid = (uint)nShopId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_view_rand_shopinfo_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_View_Rand_ShopInfo_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_RandomShopGetInfo Exception:" + _e.Message);
            }
        }
        /// <summary>
        /// The shop id and grid slot are cast from int to uint.
        /// </summary>
        public void Req_RandomShopBuyItem(uint _playerId, int nShopId, int nItemGridSn, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_buy_rand_shop_item_req _request = new sysaria.player_buy_rand_shop_item_req();
                _request.playerid = _playerId;
                _request.shopid = (uint)nShopId;
                _request.gridsn = (uint)nItemGridSn;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_buy_rand_shop_item_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Buy_Rand_Shop_Item_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_RandomShopBuyItem Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// The int shop id is cast to uint.
        /// </summary>
        public void Req_RandomShopRefreshManual(uint _playerId, int nShopId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_manual_refresh_rand_shop_item_req _request = new sysaria.player_manual_refresh_rand_shop_item_req();
                _request.playerid = _playerId;
                _request.shopid = (uint)nShopId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_manual_refresh_rand_shop_item_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Manual_Fresh_Rand_ShopItem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_RandomShopRefreshManual Exception:" + _e.Message);
            }
        }

        #endregion

        #region Mail
        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_GainMailList(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_view_mail_brief_info_req _request = new sysaria.player_view_mail_brief_info_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_view_mail_brief_info_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_View_Mail_Brief_Info_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_GainMailList Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// The mail id goes into the message's id field.
        /// </summary>
        public void Req_GetMailAward(uint _playerId, uint _mailId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_mail_receive_award_req _request = new sysaria.player_mail_receive_award_req();
                _request.playerid = _playerId;
                _request.id = _mailId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_mail_receive_award_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Mail_Receive_Award_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_GainMailList Exception:" + _e.Message);
            }
        }
        #endregion Mail

        #region Task
        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_GetAllTaskItem(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_get_all_taskitem_req _request = new sysaria.player_get_all_taskitem_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_get_all_taskitem_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Get_All_TaskItem_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_GetAllTaskItem Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends the player and task ids.
        /// </summary>
        public void Req_GetTaskAward(uint _playerId, uint _taskId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_receive_task_award_req _request = new sysaria.player_receive_task_award_req();
                _request.playerid = _playerId;
                _request.taskid = _taskId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_receive_task_award_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Receive_Task_Award_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_GetTaskAward Exception:" + _e.Message);
            }
        }
        #endregion

        #region Chat
        /// <summary>
        /// The chat_channel_id enum is sent as its number.
        /// </summary>
        public void Req_InitChat(uint _playerId, sysaria.chat_channel_id _channelId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_init_chat_channel_req _request = new sysaria.player_init_chat_channel_req();
                _request.playerid = _playerId;
                _request.channelid = _channelId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_init_chat_channel_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Init_Chat_Channel_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_InitChat Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// The text is sent unchanged; together with the header it has to fit within the 16384-byte
        /// send buffer.
        /// </summary>
        public void Req_SendChat(uint _playerId, sysaria.chat_channel_id _channelId, string strContent, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_chat_content_req _request = new sysaria.player_chat_content_req();
                _request.playerid = _playerId;
                _request.channelid = _channelId;
                _request.content = strContent;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_chat_content_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Chat_Content_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_SendChat Exception:" + _e.Message);
            }
        }
        #endregion

        #region lottery
        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_InitLotteryReq(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_init_lottery_view_req _request = new sysaria.player_init_lottery_view_req();
                _request.playerid = _playerId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_init_lottery_view_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Init_Lottery_View_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_InitLotteryReq Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends the lottery id and the number of draws.
        /// </summary>
        public void Req_LotteryBuyReq(uint _playerId, uint _lotteryId, uint _times, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_lottery_buy_req _request = new sysaria.player_lottery_buy_req();
                _request.playerid = _playerId;
                _request.lotteryid = _lotteryId;
                _request.times = _times;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_lottery_buy_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Lottery_Buy_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_InitLotteryReq Exception:" + _e.Message);
            }
        }
        #endregion

        #region VIP
        /// <summary>
        /// _times is passed through unchanged.
        /// </summary>
        public void Req_BuyGoldByDiamond(uint _playerId, uint _times, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_vip_buy_goldbydiamond_req _request = new sysaria.player_vip_buy_goldbydiamond_req();
                _request.playerid = _playerId;
                _request.times = _times;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_vip_buy_goldbydiamond_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Vip_Buy_GoldByDiamond_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_BuyGoldByDiamond Exception:" + _e.Message);
            }
        }
        #endregion

        #region Acitive Code
        /// <summary>
        /// The _awardvect string is sent as the activecode field.
        /// </summary>
        public void Req_ActivationCode(uint _playerId, string _awardvect, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_sh_actcode_exchange_award_req _request = new sysaria.player_sh_actcode_exchange_award_req();
                _request.playerid = _playerId;
                _request.activecode = _awardvect;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_sh_actcode_exchange_award_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Sh_Actcode_Exchange_Award_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_BuyGoldByDiamond Exception:" + _e.Message);
            }
        }
        #endregion

        #region Copy Reset
        /// <summary>
        /// Sends the player and copy ids.
        /// </summary>
        public void Req_ClearCopyTimes(uint _playerId, uint _copyId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_vip_clear_copy_todtimes_req _request = new sysaria.player_vip_clear_copy_todtimes_req();
                _request.playerid = _playerId;
                _request.copyid = _copyId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_vip_clear_copy_todtimes_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Vip_Clear_Copy_Times_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ClearCopyTimes Exception:" + _e.Message);
            }
        }

        /// <summary>
        /// Sends only the player id.
        /// </summary>
        public void Req_ClearPVPTimes(uint _playerId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_vip_clear_arena_challenge_times_req _request = new sysaria.player_vip_clear_arena_challenge_times_req();
                _request.playerid = _playerId;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_vip_clear_arena_challenge_times_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Vip_Clear_Arena_Challege_Times_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_ClearPVPTimes Exception:" + _e.Message);
            }
        }
        #endregion Copy Reset

        #region IOS Reciept
        /// <summary>
        /// The base64 receipt string is sent as given; the whole package has to stay within 16384
        /// bytes or SendLogic cannot copy it.
        /// </summary>
        public void Req_CheckFromServer(uint _playerId, string strTranId, string strReceiptBase64, string strOrignalTranId, string strProductId, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_ios_recharge_req _request = new sysaria.player_ios_recharge_req();
                _request.playerid = _playerId;
                _request.tranid = strTranId;
                _request.receiptbase64 = strReceiptBase64;
                _request.origintranid = strOrignalTranId;
                _request.product_id = strProductId;

                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_ios_recharge_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Ios_Recharge_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_CheckFromServer:" + _e.Message);
            }
        }
        #endregion

        #region RechargeFirstAward
        /// <summary>
        /// Both activity enums are sent as their numbers.
        /// </summary>
        public void Req_RechargeFirstAward(uint _playerId, sysaria.player_activity_type eType, sysaria.player_activity_subtype eSubType, bool isReturnRequired = true)
        {
            try
            {
                sysaria.player_activity_finish_award_req _request = new sysaria.player_activity_finish_award_req();
                _request.playerid = _playerId;
                _request.acttype = eType;
                _request.actsubtype = eSubType;
                MemoryStream _stream = new MemoryStream();
                Serializer.Serialize<sysaria.player_activity_finish_award_req>(_stream, _request);
                SendNetPackage(
                    (uint)(DataFormat.BasicProtoBufGameMsg.BasicMsg_Player_Activity_Finish_Award_Req),
                    _stream.GetBuffer(), _stream.Length, isReturnRequired);
            }
            catch (Exception _e)
            {
                PublicHolder.Instance.GlobalData.Logger("============>Req_RechargeFirstAward:" + _e.Message);
            }
        }
        #endregion

        #endregion package
        /// <summary>
        /// network response logic
        /// </summary>
        /// <param name="_msg">request package</param>
        private void CallbackEntry(DataFormat.MsgPackage _msg)
        {
            // Every reply, whatever its id, clears the in-flight id and wakes SendLogic. The wake
            // only sends something if a package is queued and mHasSent is already true.
            mSendingFuncId = -1;
            mSendEvent.Set();
            // Replies with id 1 leave mHasBack unchanged; every other id marks the outstanding
            // request as answered.
            if (_msg.MsgId != 1u)
            {
                mHasBack = true;
            }
            // Dispatches after the flags are updated, so a handler that sends a new request finds
            // HasBack already true.
            PublicHolder.Instance.NetWorkCallBack.CallbackFromServer(_msg);
        }

        /// <summary>
        /// Copies nLen bytes and returns nLen, or copies nothing and returns 0 when a range check
        /// fails, so a result of 0 is ambiguous when nLen is 0. Example: a 38-byte destination
        /// accepts offset 8 with 30 bytes (8 + 30 = 38) but rejects offset 9.
        /// </summary>
        public int memcpy(ref byte[] destBuf, int nDestOffset, byte[] srcBuf, int nSrcOffset, int nLen)
        {
            // Both offsets must point inside their arrays. So a zero-length copy to the very end
            // of the destination, as with an empty body, also returns 0.
            if (nDestOffset > destBuf.Length - 1 || nDestOffset + nLen > destBuf.Length
                || nSrcOffset > srcBuf.Length - 1 || nLen > srcBuf.Length || nSrcOffset + nLen > srcBuf.Length)
            {
                return 0;
            }

            for (int i = 0; i < nLen; ++i)
            {
                destBuf[i + nDestOffset] = srcBuf[nSrcOffset + i];
            }
            return nLen;
        }

        /// <summary>
        /// Zeroes all 20 header bytes; called on each connect and after each finished message.
        /// </summary>
        private void ClearRecvHeadBuffer()
        {
            for (int i = 0; i < mHeadLengthofRecv; ++i)
            {
                mRecvHeadBuffer[i] = 0;
            }
        }
        #endregion
        #endregion

        public delegate void BOOLDELEGATE(bool isSuccess);

        /// <summary>
        /// Holds one pending reconnect callback. It is called at most once and cleared just before
        /// that call. A failed reconnect leaves it in place, so that the login-by-code path can
        /// deliver the later success.
        /// </summary>
        public BOOLDELEGATE On_ReConnect_Event;

        /// <summary>
        /// Creates the client on the first call, which also starts its two worker threads, and
        /// returns that same object from then on.
        /// </summary>
        public static ClientAssistant Instance()
        {
            if (instance == null)
            {
                instance = new ClientAssistant();
            }
            return instance;
        }
        /// <summary>
        /// A new call replaces any callback still pending from an earlier reconnect, so only the
        /// latest caller is told the result.
        /// </summary>
        public void ReconnectServer(BOOLDELEGATE _On_Re_Connected)
        {
            On_ReConnect_Event = null;
            On_ReConnect_Event = _On_Re_Connected;

            ReConnect2Server();
        }

        /// <summary>
        /// On success, resets the queues and flags of the reused socket and hands the result to the
        /// pending callback. On failure, abandons the socket and restarts the connection through
        /// the global data holder; OnConnect2Server_Reconnect picks up from there.
        /// </summary>
        private void OnReConnect2Server(bool isSuccess)
        {
            if (isSuccess)
            {
                // Requests queued before the reconnect are dropped, as in DisableServer, but the
                // socket and its args are kept.
                mQSend.Clear();
                mQRecv.Clear();
                mHasSent = true;
                mHasBack = true;
                // Requests a heartbeat start only when one is not already running, and does it by
                // setting a flag on the shared CallbackEvent object rather than starting it here.
                if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
                {
                    PublicHolder.Instance.CallbackEvent.isNeedStartHeartBeat = true;
                }
                // this is invoked to say "connection opened successfully" thus set
                // callback param to true; the callback runs once, for the request that asked
                BOOLDELEGATE onReConnect = On_ReConnect_Event;
                // Cleared before the call, so a callback that starts another reconnect can store
                // its own callback without having it wiped afterwards.
                On_ReConnect_Event = null;
                if (onReConnect != null)
                {
                    onReConnect(true);
                }
            }
            else
            {
                // Resets the heartbeat counter on the shared instance.
                Instance().HeartBeatOff = 0;
                PublicHolder.Instance.CallbackEvent.isNeedStopHeartBeat = true;
                PublicHolder.Instance.GlobalData.DisableServer();
                PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
                // Removing before adding keeps exactly one subscription even if this path runs
                // several times.
                GlobalDelegate.Instacne().Connect2Server_Event -= OnConnect2Server_Reconnect;
                GlobalDelegate.Instacne().Connect2Server_Event += OnConnect2Server_Reconnect;
                // OnConnect2Server_Reconnect, subscribed just above, handles the
                // Connect2Server_Event that comes after this restart.
                PublicHolder.Instance.GlobalData.EnableServer();
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so each subscription handles one connect result. On failure
        /// it stops there, and the pending reconnect callback is not called.
        /// </summary>
        private void OnConnect2Server_Reconnect(bool isSuccess)
        {
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            GlobalDelegate.Instacne().Connect2Server_Event -= OnConnect2Server_Reconnect;
            if (isSuccess)
            {
                // good. try to loginByCode
                LoginByCode();
            }
        }

        private void LoginByCode()
        {
            // Remove then add, so a repeated login-by-code attempt never leaves two subscriptions
            // in place.
            PublicHolder.Instance.NetWorkCallBack.Callback_Login_By_Code_Event -= On_LoginByCode;
            PublicHolder.Instance.NetWorkCallBack.Callback_Login_By_Code_Event += On_LoginByCode;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // type linked to login already
            // current login code is used to restore state
            LoginByCodeReq(PlayerInfo.Instance ().playerLoginCode);
        }

        /// <summary>
        /// Unsubscribes itself first, so it handles a single reply per LoginByCode call.
        /// </summary>
        private void On_LoginByCode(bool isSuccess, byte[] _buffer)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_Login_By_Code_Event -= On_LoginByCode;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            // this will access the login_reply object
            MemoryStream _stream = new MemoryStream(_buffer);
            // The buffer is parsed before isSuccess is checked; when isSuccess is false, the only
            // other effect is hiding the wait indicator above.
            sysaria.login_bycode_resp _resp = ProtoBuf.Serializer.Deserialize<sysaria.login_bycode_resp>(_stream);
            if (isSuccess)
            {
                // ok. we have connected it manually
                if (_resp.ret == (uint)DataFormat.ResultFlag.ResultFlag_Success)
                {
                    // Starts the heartbeat directly, unlike OnReConnect2Server, which only sets a
                    // request flag.
                    if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
                    {
                        PublicHolder.Instance.CallbackEvent.StartHeartBeat();
                    }

                    // Only this success branch delivers the pending reconnect callback; the other
                    // result codes show a message and leave it pending.
                    BOOLDELEGATE onReConnect = On_ReConnect_Event;
                    On_ReConnect_Event = null;
                    if (onReConnect != null)
                    {
                        onReConnect(isSuccess);
                    }
                }
                else if (_resp.ret == (uint)DataFormat.ResultFlag.ResultFlag_AccountIdInvalid)
                {
                    // An invalid account id shows the re-login message instead of completing the
                    // reconnect.
                    PublicHolder.Instance.CallbackEvent.ShowReLoginMessage();
                }
                else
                {
                    // Any other result code is passed to ShowNetMessage, with 2f as the second
                    // argument.
                    PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
                }
            }
        }
    }
}
