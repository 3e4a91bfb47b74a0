/*
 * Runs the client's session with the global login server. It picks a host, connects and retries,
 * and sends hello, login, registration, resource-config and server-list requests. Replies are
 * dispatched through a per-instance table of handlers indexed by opcode. Login, token-login and
 * register requests made while disconnected record their kind in m_opStatus along with the
 * credentials, then call Connect, and OnConnect resends them once the socket reports CONNECTED.
 * Reply handlers read packets field by field and push results into shared singletons such as
 * ServerDataCache, the hero, DownLoadManager and AppGame, then raise MPEventManager events.
 */
using System;
using System.Collections.Generic;
using ZalleVik;
using System.IO;
using UnityEngine;

public class GlobalSession : NetSession
{
    public static bool _initHandleFunc = false;
    /// <summary>
    /// Handler table filled by RegisterHandler and read by HandlePacket; it has 32 slots, so every
    /// opcode registered there must be below 32 or registration throws IndexOutOfRangeException.
    /// </summary>
    public NetSession.HandleFunc[] _handles = new NetSession.HandleFunc[32];
    /// <summary>
    /// Sent in login and resource requests and compared against the server's _appVersion in
    /// OnSelectResConfig and against DLS_NewVersion; changing it changes which builds the server
    /// and the update check treat as current.
    /// </summary>
    private const uint CS_PROTOCOL_VERSION = 1013;
    public static string LOCAL_SERVER_IP = "127.0.0.1";
    public static string EXTERNAL_SERVER_IP = "203.0.113.10";
    public static int LOCAL_SERVER_PORT = 8024;
    /// <summary>
    /// Static initializers run in declaration order, so this copies the local port once at type
    /// initialization; later assignments to LOCAL_SERVER_PORT do not change it.
    /// </summary>
    public static int EXTERNAL_SERVER_PORT = GlobalSession.LOCAL_SERVER_PORT;
    public static GlobalSession m_Instance = null;
    public int m_ConnectedCount = 0;
    public int m_ConnectedCountIP = 1;
    /// <summary>
    /// Records which request Connect was started for; OnConnect reads it on CONNECTED to resend
    /// that request with the saved credentials.
    /// </summary>
    public GlobalSession.OpStatus m_opStatus = GlobalSession.OpStatus.eOpStat_None;
    private Hero m_hero = null;
    private string m_myOuterIp;
    private uint m_myOuterPort;
    private float m_fStartConnectTime = 0f;
    /// <summary>
    /// Milliseconds of Time.fixedTime when the last hello was sent; HandleHelloClient subtracts it
    /// from the reply time to log the round-trip delay.
    /// </summary>
    private int m_helloSendTime;
    /// <summary>
    /// Replaced wholesale by each notice push; UI reads it after SYSTEM_NOTICE_LIST_UPDATE.
    /// </summary>
    public List<NoticeDef> mNoticeList = new List<NoticeDef>();

    //临时登陆信息
    private string m_userName;
    private string m_password;
    private string m_token;
    private string m_userid;

    public bool m_bShowNotice = true;
    
    /// <summary>
    /// Registers handlers before storing the hero, since reply handlers dereference MyHero and
    /// m_hero.
    /// </summary>
    public GlobalSession(Hero Hero)
    {
        this.RegisterHandler();
        this.MyHero = Hero;
    }

    /// <summary>
    /// Only this constructor sets the static _initHandleFunc flag; the hero must be assigned
    /// through MyHero before any reply that touches it arrives.
    /// </summary>
    public GlobalSession()
    {
        this.RegisterHandler();
        GlobalSession._initHandleFunc = true;
    }

    public Hero MyHero
    {
        get
        {
            return this.m_hero;
        }
        set
        {
            this.m_hero = value;
        }
    }

    /// <summary>
    /// Adding a delegate to a null slot yields that delegate alone, so each slot holds exactly one
    /// handler per instance; calling this twice on one instance would make every handler run twice
    /// per packet.
    /// </summary>
    private void RegisterHandler()
    {
        _handles[(int)GLOBAL_OPCODE.CL_PONG] += new NetSession.HandleFunc(HandlePong);
        _handles[(int)GLOBAL_OPCODE.CL_KICK] += new NetSession.HandleFunc(HandleKicked);
        _handles[(int)GLOBAL_OPCODE.LC_ENTER_MAP] += new NetSession.HandleFunc(HandlerEnterMap);
        _handles[(int)GLOBAL_OPCODE.LC_NOTICE_PUSH] += new NetSession.HandleFunc(this.HandleNoticePush);
        _handles[(int)GLOBAL_OPCODE.CL_HELLO_CLIENT] += new NetSession.HandleFunc(this.HandleHelloClient);
        _handles[(int)GLOBAL_OPCODE.LC_ACCOUNT_LOGIN_RESP] += new NetSession.HandleFunc(this.HandleAccountLoginResp);
        _handles[(int)GLOBAL_OPCODE.LC_ACCOUNT_LOGOUT_RESP] += new NetSession.HandleFunc(this.HandleAccountLoginOutResp);
        _handles[(int)GLOBAL_OPCODE.LC_GET_SERVER_LIST_RESP] += new NetSession.HandleFunc(this.HandlerGetServerListResp);
        _handles[(int)GLOBAL_OPCODE.LC_GET_CHARACTER_LIST_RESP] += new NetSession.HandleFunc(this.HandlerGetCharacterListResp);
        _handles[(int)GLOBAL_OPCODE.LC_SEND_RECOMMAND_LIST] += new NetSession.HandleFunc(this.HandlerGetRecommandServerList);
        _handles[(int)GLOBAL_OPCODE.LC_ACCOUNT_REGISTER_RESP] += new NetSession.HandleFunc(this.HandlerRegisterAccountResp);
        _handles[(int)GLOBAL_OPCODE.LC_RES_SERVER_RESP] += new NetSession.HandleFunc(this.HandleResServerResp);
        _handles[(int)GLOBAL_OPCODE.CL_ACCOUNT_LOGIN_TOKEN_RESP] += new NetSession.HandleFunc(this.HandleAccountLoginTokenResp);
        _handles[(int)GLOBAL_OPCODE.LC_SEND_ACCOUNT_CREATE] += new NetSession.HandleFunc(this.HandleAccountLoginAccountCreate);
        _handles[(int)GLOBAL_OPCODE.LC_YODA_SDK_PRE_LOGIN_RESP] += new NetSession.HandleFunc(this.HandleYodaSdkLoginResp);
        _handles[(int)GLOBAL_OPCODE.LC_PHONE_BIND_RESP] += new NetSession.HandleFunc(this.HandlePhoneBindResp);
    }

    /// <summary>
    /// Opcodes below CL_COUNT with a registered handler are consumed here; any other opcode, or a
    /// slot left null, falls through to the base session's handling.
    /// </summary>
    public override void HandlePacket(NetPacket packet)
    {
        if (packet.OpCode < (int)GLOBAL_OPCODE.CL_COUNT && _handles[packet.OpCode] != null)
        {
            _handles[packet.OpCode](packet);
            return;
        }

        base.HandlePacket(packet);
    }

    public void SendNoticeRequest()
    {
        // Asks for notices with the platform as a uint and the channel type as written by AppGame.
        NetPacket notice = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_NOTICE_REQUEST, 0);
        notice.Write((uint)AppGame.Instance.m_platform);
        notice.Write(AppGame.Instance.channelType);
        SendPacket(notice);
    }

    public void SendHelloServer()
    {
        NetPacket helloServer = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_HELLO_SERVER, 0);
        // Stamped before sending so the delay logged in HandleHelloClient covers the full round
        // trip; fixedTime only advances once per physics step, so the delay is measured at that
        // resolution.
        m_helloSendTime = (int)(Time.fixedTime * 1000);
        string version = "0.0.1";
        // The literal assigned just above is always overwritten by the build's
        // Application.version.
        version = Application.version;
        helloServer.Write(version);
        helloServer.Write(AppGame.Instance.identifer);
        helloServer.Write((uint)AppGame.Instance.m_platform);
        this.SendPacket(helloServer);
        // Each hello discards the cached server list config, so server and recommend lists must be
        // requested again after any call that sends a hello (both logins and SendGetResServerInfo
        // do).
        ServerDataCache.Instance._serverListConfig.Clear();
    }

    public void SendGetResServerInfo()  //登陆资源服务器
    {
        // The hello goes out first on the same connection; the CL_RES_SERVER reply is handled by
        // HandleResServerResp.
        this.SendHelloServer();
        NetPacket getAppServer = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_RES_SERVER, 0);
        getAppServer.InitMemory();
        getAppServer.Write((int)AppGame.Instance.channelType);
        getAppServer.Write(GlobalSession.CS_PROTOCOL_VERSION);
        this.SendPacket(getAppServer);
    }

    /// <summary>
    /// The reply arrives as LC_GET_SERVER_LIST_RESP and fills one page of _serverListConfig in
    /// HandlerGetServerListResp.
    /// </summary>
    public void SendGetServerLst(int id)
    {
        NetPacket getAppServerList = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_GET_SERVER_LIST, 0);
        getAppServerList.InitMemory();
        getAppServerList.Write(id);
        getAppServerList.Write(AppGame.Instance.buildserverversion);
        this.SendPacket(getAppServerList);
    }

    public void SendGetAllCharacters()
    {
        NetPacket getCharacterList = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_GET_CHARACTER_LIST, 0);
        getCharacterList.InitMemory();
        getCharacterList.Write(AppGame.Instance.buildserverversion);
        this.SendPacket(getCharacterList);
    }

    /// <summary>
    /// Reads a nested layout: a server count, then per server name, id, status, ip, port and a
    /// character count followed by that many CharacterBriefInfo records. The sequence of Read calls
    /// must match the server's write order exactly, because reads carry no offsets. Entries are
    /// added to CharacterList without clearing it first.
    /// </summary>
    public void HandlerGetCharacterListResp(NetPacket recvPacket)
    {
        uint serverCount = 0;
        recvPacket.Read(out serverCount);
        for (int i = 0; i < serverCount; i++)
        {
            string sName = string.Empty;
            uint id = 0;
            uint status = 0;
            string ip = string.Empty;
            ushort port = 0;

            recvPacket.Read(out sName);
            recvPacket.Read(out id);
            recvPacket.Read(out status);
            recvPacket.Read(out ip);
            recvPacket.Read(out port);

            GameServerInfo info = new GameServerInfo();
            info.ServerName = sName;
            info.ServerIp = ip;
            info.Status = status;
            info.Port = port;

            ServerDataCache.Instance.CharacterList.AddServerInfo(id, info);
            
            uint count = 0;
            recvPacket.Read(out count);
            for (int j = 0; j < count; j++)
            {
                // Each character is tagged with the id of the server block it appears in.
                CharacterBriefInfo detail = new CharacterBriefInfo(id);
                detail.FromPacket(recvPacket);
                
                ServerDataCache.Instance.CharacterList.AddInfo(detail);
            }
        }

        Debug.Log("Accept characterList resp, serverCount: " + serverCount);
        // No event is raised for an empty reply, so UI listening for CHARACTER_LIST_UPDATE is not
        // notified when the account has no servers.
        if (serverCount > 0)
        {
            MPEventArgs e = new MPEventArgs();
            e.Type = MPETypes.CHARACTER_LIST_UPDATE;
            MPEventManager.Instance.AddNewEvent(e);
        }
    }

    /// <summary>
    /// Does nothing while the connection is already up. Otherwise it picks the host: in external
    /// mode the AppStart address if set, else the built-in external address; in local mode the
    /// AppStart address, possibly replaced by the plugin's DoGetServerIp value, else loopback. It
    /// then resets the retry timer used by Update.
    /// </summary>
    public void Connect()
    {
        if (!this.IsConnectionOk())
        {
            if (AppStart.Instance.useExternalServer)
            {
                if (!AppStart.Instance.External_Server_IP.Equals(string.Empty))
                {
                    OpenSession(AppStart.Instance.External_Server_IP, EXTERNAL_SERVER_PORT);
                }
                else
                {
                    OpenSession(EXTERNAL_SERVER_IP, EXTERNAL_SERVER_PORT);
                }
            }
            else
            {
                if (!AppStart.Instance.Server_IP.Equals(String.Empty))
                {
                    // A non-empty plugin address overwrites AppStart.Server_IP permanently, so
                    // later reconnects reuse it even if the plugin returns nothing.
                    string ip = AppGame.Instance.m_UnityPlugin1.DoGetServerIp();
                    if (!string.IsNullOrEmpty(ip))
                    {
                        AppStart.Instance.Server_IP = ip;
                    }
                    OpenSession(AppStart.Instance.Server_IP, LOCAL_SERVER_PORT);
                }
                else
                {
                    OpenSession(LOCAL_SERVER_IP, LOCAL_SERVER_PORT);
                }
            }
            m_fStartConnectTime = 0;
        }
    }

    /// <summary>
    /// While a socket exists but is not connected, elapsed time accumulates; once it passes 4
    /// seconds the session is torn down and Connect starts over, which zeroes the timer. For
    /// example, at 60 frames per second with deltaTime about 0.0167, the retry fires after roughly
    /// 240 frames.
    /// </summary>
    public override void Update()
    {
        if (GetClientSocket() == null)
        {
            return;
        }
             
        if (GetClientSocket().IsConnected == false)
        {
            m_fStartConnectTime += Time.deltaTime;
            if (m_fStartConnectTime > 4)
            {
                StopSession();
                Connect();
            }
        }
        base.Update();
    }

    /// <summary>
    /// When connected, sends the registration and copies the credentials onto the hero. Otherwise
    /// it saves them, marks eOpStat_Register and connects. The replay in OnConnect uses
    /// AppStart.accountType and AppGame.channelType rather than the arguments given here.
    /// </summary>
    public void SendRegisterAccount(string username, string password, uint accountType, uint channelType)
    {
        if (this.IsConnectionOk())
        {
            NetPacket registerAccount = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_ACCOUNT_REGISTER, 0);
            registerAccount.InitMemory();
            registerAccount.Write(username);
            registerAccount.Write(password);
            registerAccount.Write(accountType);
            registerAccount.Write(channelType);
            registerAccount.Write(AppGame.Instance.GetPhoneType());
            registerAccount.Write(AppGame.Instance.m_UnityPlugin.GetDeviceId());
            this.SendPacket(registerAccount);
            this.MyHero.username = username;
            this.MyHero.password = password;
        }
        else
        {
            m_opStatus = OpStatus.eOpStat_Register;
            this.Connect();
            m_userName = username;
            m_password = password;
        }
    }

    /// <summary>
    /// Sends nothing for an empty activation code. There is no connection check or hello here. The
    /// layout matches SendLogonLS up to the bool, which is true here and is followed by the code
    /// string.
    /// </summary>
    public void SendLoginWithActiveCode(string username, string password, int accountType, int channelType, string activeCode)
    {
        if (activeCode.Length > 0)
        {
            uint version = GlobalSession.CS_PROTOCOL_VERSION;
            NetPacket loginAccount = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_ACCOUNT_LOGIN, 0);
            loginAccount.InitMemory();
            loginAccount.Write(username);
            loginAccount.Write(password);
            loginAccount.Write(version);
            loginAccount.Write(accountType);
            loginAccount.Write(channelType);
            loginAccount.Write(AppGame.Instance.GetPhoneType());
            loginAccount.Write(GameSetting.Instance.m_lastLoginGsId);
            loginAccount.Write(AppGame.Instance.m_UnityPlugin.GetDeviceId());
            loginAccount.Write(true);
            loginAccount.Write(activeCode);
            this.SendPacket(loginAccount);
        }
    }

    /// <summary>
    /// Same connected/deferred split as SendLogonLS: when connected it sends a hello and then the
    /// token login; otherwise it stores the token and user id under eOpStat_LoginToken and
    /// connects, and OnConnect sends it again later.
    /// </summary>
    public void SendLogonLSToken(string token, string userid, int accountType, int channelType)
    {
        if (this.IsConnectionOk())
        {
            this.SendHelloServer();
            uint version = GlobalSession.CS_PROTOCOL_VERSION;
            NetPacket loginAccount = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_ACCOUNT_LOGIN_TOKEN, 0);
            loginAccount.InitMemory();
            loginAccount.Write(token);
            loginAccount.Write(version);
            loginAccount.Write(accountType);
            loginAccount.Write(channelType);
            loginAccount.Write(AppGame.Instance.GetPhoneType());
            loginAccount.Write(GameSetting.Instance.m_lastLoginGsId);
            loginAccount.Write(AppGame.Instance.m_UnityPlugin.GetDeviceId());
            loginAccount.Write(AppGame.Instance.m_platform);
            loginAccount.Write(userid);
            loginAccount.Write(AppGame.Instance.appid);
            this.SendPacket(loginAccount);
        }
        else
        {
            m_opStatus = OpStatus.eOpStat_LoginToken;
            m_token = token;
            m_userid = userid;

            this.Connect();
        }
    }

    public void SendLogout()
    {
        // Clears the account id on the global Hero.MyHero, not on this session's MyHero, before
        // the logout request goes out.
        Hero.MyHero.accountId = 0;
        NetPacket logoutAccount = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_ACCOUNT_LOGOUT, 0);
        SendPacket(logoutAccount);
    }

    /// <summary>
    /// Sends only when connected and the username is not empty; every other case takes the deferred
    /// path, which saves the credentials under eOpStat_Login and calls Connect. The trailing false
    /// marks the packet as carrying no activation code, unlike SendLoginWithActiveCode.
    /// </summary>
    public void SendLogonLS(string username, string password, int accountType, int channelType)
    {
        if (this.IsConnectionOk() && username != string.Empty)
        {
            this.SendHelloServer();
            uint version = GlobalSession.CS_PROTOCOL_VERSION;
            NetPacket loginAccount = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_ACCOUNT_LOGIN, 0);
            loginAccount.InitMemory();
            loginAccount.Write(username);
            loginAccount.Write(password);
            loginAccount.Write(version);
            loginAccount.Write(accountType);
            loginAccount.Write(channelType);
            loginAccount.Write(AppGame.Instance.GetPhoneType());
            loginAccount.Write(GameSetting.Instance.m_lastLoginGsId);
            loginAccount.Write(AppGame.Instance.m_UnityPlugin.GetDeviceId());
            loginAccount.Write(false);
            // Credentials are copied to the hero on both paths so later code can read them whether
            // or not the send was deferred.
            this.MyHero.username = username;
            this.MyHero.password = password;
            this.SendPacket(loginAccount);
        }
        else
        {
            m_opStatus = OpStatus.eOpStat_Login;
            m_userName = username;
            m_password = password;
            this.MyHero.username = username;
            this.MyHero.password = password;

            this.Connect();
        }
    }

    private void HandleKicked(NetPacket packet)
    {
        uint kickReason;
        packet.Read(out kickReason);
    }

    /// <summary>
    /// Reads the client's outer address and port as seen by the server. The server time is optional
    /// and is read only if bytes remain; it is truncated from ulong to uint. Example delay: hello
    /// sent at fixedTime 12.34 (12340 ms) and reply handled at 12.50 (12500 ms) gives 160 ms.
    /// </summary>
    private void HandleHelloClient(NetPacket packet)
    {
        packet.Read(out m_myOuterIp);
        packet.Read(out m_myOuterPort);
        if (packet.CanRead())
        {
            ulong time = 0;
            packet.Read(out time);
            MyHero.GlobalServerTime = (uint)time;
        }
        int now = (int)(Time.fixedTime * 1000);
        Debug.Log("----------------delay is : " + (now - m_helloSendTime) + m_myOuterIp + m_myOuterPort);
    }

    private void HandlerEnterMap(NetPacket packet)
    {
    }

    private void HandlePong(NetPacket packet)
    {


    }

    /// <summary>
    /// The count is read first and then that many NoticeDef records follow. The list is cleared
    /// even when the count is zero, but the update event fires only if at least one notice arrived.
    /// </summary>
    public void HandleNoticePush(NetPacket recvPacket)
    {
        uint num = 0;
        recvPacket.Read(out num);
        
        mNoticeList.Clear();

        for (int i = 0; i < num; i++)
        {
            NoticeDef def = new NoticeDef();
            def.PacketTo(recvPacket);
            mNoticeList.Add(def);
        }

        if (mNoticeList.Count > 0)
        {
            MPEventArgs e = new MPEventArgs();
            e.Type = MPETypes.SYSTEM_NOTICE_LIST_UPDATE;
            MPEventManager.Instance.AddNewEvent(e);
        }
    }

    /// <summary>
    /// Field order is a whitelist flag (uint), the total server count, a one-byte recommend count
    /// (so at most 255 entries), the entries, a hasDefault bool and, only if true, the default
    /// server record.
    /// </summary>
    private void HandlerGetRecommandServerList(NetPacket recvPacket)
    {
        UInt32 TotalServerNum = 0;
        UInt32 whitlistFlag = 0;
        Byte recommendNum = 0;
        bool hasDefault = false;
        recvPacket.Read(out whitlistFlag);

        m_hero.isWhitelist = false;
        // Only the exact value 1 sets whitelist; any other flag value clears it.
        if (whitlistFlag == 0x01)
        {
            m_hero.isWhitelist = true;
        }

        recvPacket.Read(out TotalServerNum);
        ServerDataCache.Instance._serverListConfig.TotalServerNum = TotalServerNum;
        recvPacket.Read(out recommendNum);
        ServerDataCache.Instance._serverListConfig._recommand.Clear();

        for (int j = 0; j < recommendNum; j++)
        {
            ServerItem server = new ServerItem();
            server.PacketToStruct(recvPacket);
            // For non-whitelisted accounts, entries with gsStatus 5 are dropped; whitelisted
            // accounts keep every entry.
            if (!m_hero.isWhitelist)
            {
                if (server.gsStatus != 5)
                {
                    ServerDataCache.Instance._serverListConfig._recommand.Add(server);
                }
            }
            else
            {
                ServerDataCache.Instance._serverListConfig._recommand.Add(server);
            }
        }

        recvPacket.Read(out hasDefault);

        if (hasDefault)
        {
            ServerDataCache.Instance._serverListConfig.defaultRecommandServer.PacketToStruct(recvPacket);
        }

        // Sorted ascending by gsLogicId after the whole packet is read; the event passes
        // hasDefault so listeners know whether defaultRecommandServer was refreshed.
        ServerDataCache.Instance._serverListConfig._recommand.Sort(CompareItem);
        MPEventArgs e = new MPEventArgs();
        e.Type = MPETypes.RECOMMEND_SERVER_LIST;
        e.Params.Add(hasDefault);
        MPEventManager.Instance.AddNewEvent(e);
    }

    /// <summary>
    /// Stores one page of the full server list. The page index comes from integer division of the
    /// start offset, so with SERVER_PAGE_NUM 10, a start of 20 or 29 both map to page 2. That page
    /// is created if missing, cleared, then refilled with the same gsStatus 5 filter used for
    /// recommendations.
    /// </summary>
    private void HandlerGetServerListResp(NetPacket recvPacket)
    {
        uint whitlistFlag = 0;
        int nStart = 0;
        byte count = 0;
        recvPacket.Read(out whitlistFlag);

        m_hero.isWhitelist = false;
        if (whitlistFlag == 0x01)
        {
            m_hero.isWhitelist = true;
        }

        recvPacket.Read(out nStart);
        recvPacket.Read(out count);
        int page = nStart / GameUIServerSelector.SERVER_PAGE_NUM;

        if (!ServerDataCache.Instance._serverListConfig._serverList.ContainsKey(page))
        {
            ServerDataCache.Instance._serverListConfig._serverList.Add(page, new List<ZalleVik.UIItemData>());
        }

        ServerDataCache.Instance._serverListConfig._serverList[page].Clear();

        for (int i = 0; i < count; i++)
        {
            ServerItem server = new ServerItem();
            server.PacketToStruct(recvPacket);
            if (!m_hero.isWhitelist)
            {
                if (server.gsStatus != 5)
                {
                    ServerDataCache.Instance._serverListConfig._serverList[page].Add(server);
                }
            }
            else
            {
                ServerDataCache.Instance._serverListConfig._serverList[page].Add(server);
            }
        }

        // The page number travels with the event so listeners can redraw just that page.
        MPEventManager.Instance.AddNewEvent(MPETypes.SERVER_LIST_UPDATE, (uint)page);
    }

    /// <summary>
    /// Orders items by gsLogicId ascending, returning 1, -1 or 0. Both items must be ServerItem
    /// instances, or the casts throw InvalidCastException during Sort.
    /// </summary>
    public int CompareItem(UIItemData a, UIItemData b)
    {
        ServerItem item1 = (ServerItem)a;
        ServerItem item2 = (ServerItem)b;
        UInt32 Id1 = item1.gsLogicId;
        UInt32 Id2 = item2.gsLogicId;
        
        if (Id1 > Id2)
        {
            return 1;
        }

        return Id1 < Id2 ? -1 : 0;
    }

    /// <summary>
    /// A success stores the account id and token, reports the new user to the plugin and replaces
    /// the server list config with a fresh one. strMsg stays empty in that case, so no box pops.
    /// Every other code selects a localized error and shows it with an OK button.
    /// </summary>
    private void HandlerRegisterAccountResp(NetPacket packet)
    {
        AccountRegisterResp registerResp = new AccountRegisterResp();
        registerResp.PacketToStruct(packet);
        string strMsg = string.Empty;

        switch (registerResp.RespCode)
        {
            case AccountRegisterResp.ReturnCode.Success:
                {
                    MyHero.accountId = registerResp.AccountID;
                    MyHero.accountToken = registerResp.AccountToken;
                    AppGame.Instance.m_UnityPlugin.OnCreateUser("ucid", registerResp.AccountID.ToString());
                    ServerDataCache.Instance._serverListConfig = new ServerListConfig();
                    break;
                }
            case AccountRegisterResp.ReturnCode.Account_Exit:
                {
                    strMsg = DataManager.GetStringLangById(400000672);	//"账户已经存在，请重新注册"
                    break;
                }
            case AccountRegisterResp.ReturnCode.eAccValidErr_AccChar:
                {
                    strMsg = DataManager.GetStringLangById(400000673);	//"账户名不能有中文"
                    break;
                }
            case AccountRegisterResp.ReturnCode.eAccValidErr_PwdChar:
                {
                    strMsg = DataManager.GetStringLangById(400000674);	//"密码不能有中文"
                    break;
                }
            case AccountRegisterResp.ReturnCode.DataBase_Error:
                {
                    strMsg = DataManager.GetStringLangById(400000675);	//"数据库错误"
                    break;
                }
            default:
                {
                    strMsg = DataManager.GetStringLangById(400000676);	//"账户未知错误"
                    break;
                }
        }

        if (strMsg != string.Empty)
        {
            MessageManager.Instance.PopMsgBox(
            strMsg,
            DataManager.GetCommandName(CommandName.eOK),
            null);
        }
    }

    /// <summary>
    /// Callback for login codes 6 and 7; the OK button opens the SendActiveCode form.
    /// </summary>
    private void PushActiveAccountForm(MessageBox messagebox)
    {
        UIMainLayer.Instance.PushForm("SendActiveCode");
    }

    /// <summary>
    /// Reads user, password, then the channel type directly into AppGame.alChannelType; the order
    /// must match the server. Split always returns at least one element, so for "abc#7" strs[15]
    /// becomes "abc", and a user with no '#' is stored whole.
    /// </summary>
    private void HandleAccountLoginTokenResp(NetPacket packet)
    {
        string user;
        packet.Read(out user);

        string pwd;
        packet.Read(out pwd);

        packet.Read(out AppGame.Instance.alChannelType);

        string[] userTags = user.Split(new char[] { '#' });

        if (userTags.Length > 0)
        {
            AppGame.Instance.m_UnityPlugin.strs[15] = userTags[0];
        }

        MyHero.username = user;
        MyHero.password = pwd;

        AppGame.Instance.m_UnityPlugin.GM_DoTrackEvent(UnityPlugin.GM_TrackEvent.FirstLogin);
    }

    /// <summary>
    /// Reports account creation to the plugin only when the created flag is exactly 1; the account
    /// id is read in every case to keep the packet position consistent.
    /// </summary>
    private void HandleAccountLoginAccountCreate(NetPacket packet)
    {
        int created;
        packet.Read(out created);

        uint accid;
        packet.Read(out accid);

        if (created == 1)
        {
            AppGame.Instance.m_UnityPlugin.OnCreateUser("ucid", accid.ToString());
        }
    }

    /// <summary>
    /// Reads mod, uid and time in that order and hands them unchanged to the plugin.
    /// </summary>
    private void HandleYodaSdkLoginResp(NetPacket packet)
    {
        string mod;
        packet.Read(out mod);

        string uid;
        packet.Read(out uid);

        int time;
        packet.Read(out time);

        AppGame.Instance.m_UnityPlugin.YodaSdkLoginResp(mod, uid, time);
    }

    /// <summary>
    /// Carries a download URL from a message box to DownGame through MessageBox.data.
    /// </summary>
    private class MessageDataIp : MessageData
    {
        public string ip;
    }

    /// <summary>
    /// Pending operation kinds replayed by OnConnect; eOpStat_None, the initial value, means
    /// nothing is replayed.
    /// </summary>
    public enum OpStatus
    {
        eOpStat_Register = 0,
        eOpStat_Login = 1,
        eOpStat_LoginToken = 2,
        eOpStat_GetRes = 3,
        eOpStat_None = 4
    }

    /// <summary>
    /// Applies the chosen Android resource config. If the server names an app version other than
    /// CS_PROTOCOL_VERSION (-1 means none), it only shows a download prompt and stops. Otherwise it
    /// sets server and client versions for the resource, DLL and app steps, queues the DLL or new
    /// app package where IsShouldUpdate says so, and restores the local resource state from
    /// RawFile.flag. Only the path that neither prompts nor queues the app raises RES_UPDATE.
    /// </summary>
    public void OnSelectResConfig(GlobalRes resConfig)
    {
        resConfig.Log();
        if (resConfig._appVersion != -1 
            && resConfig._appVersion != GlobalSession.CS_PROTOCOL_VERSION)
        {
            MessageBox dialog = MessageManager.Instance.PopMsgBox(
                DataManager.GetStringLangById(400000682),
                DataManager.GetCommandName(CommandName.eOK),
                new Response(DownGame));
            MessageDataIp data = new MessageDataIp();
            data.ip = resConfig._resUrl + "Android/AndroidVersion/" + resConfig._appName;
            dialog.data = data;
            return;
        }

        DownLoadManager.Instance.SetServerVersion(DownLoadStep.DLS_EnterDown, resConfig._resVersion);
        DownLoadManager.SERVER_RES_URL = resConfig._resUrl;
        // Split on '|' turns "a.png|b.png" into two URLs, and an empty string into a list holding
        // one empty entry.
        LoadingForm.sLoadingTexUrlList = new List<string>(resConfig._loadingTexUrl.Split('|'));

        DownLoadManager.Instance.SetServerVersion(DownLoadStep.DLS_DllDown, resConfig._dllVersion);
        ResourceManager.Instance.InitLocalCsharp();
        // Forcing a DLL update reports the client DLL version as 0 instead of the local C#
        // version, so the comparison runs against 0.
        if (GameSetting.Instance.m_bForceUpdateDll)
            DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_DllDown, 0);
        else
            DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_DllDown, ResourceManager.Instance.m_localCsharpVersion);
        if (DownLoadManager.Instance.IsShouldUpdate(DownLoadStep.DLS_DllDown))
        {
            int size = resConfig._dllSize;
            // Negative sizes are clamped to 0 before the cast, so a bad size cannot wrap to a huge
            // uint.
            DownLoadManager.Instance.AddNeedDownLoadFiles(DownLoadStep.DLS_DllDown, resConfig._dllName, (uint)(size > 0 ? size : 0));
        }

        // The DLL entry is queued while SERVER_RES_URL is still the bare _resUrl; the platform
        // suffix is added after that, and a non-empty plugin URL then replaces the whole value.
        DownLoadManager.SERVER_RES_URL += "Android/";
        string cusresurl = AppGame.Instance.m_UnityPlugin.GetResServerUrl();
        if (!string.IsNullOrEmpty(cusresurl))
            DownLoadManager.SERVER_RES_URL = cusresurl;

        DownLoadManager.Instance.SetServerVersion(DownLoadStep.DLS_NewVersion, resConfig._appVersion);
        DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_NewVersion, (int)GlobalSession.CS_PROTOCOL_VERSION);
        if (DownLoadManager.Instance.IsShouldUpdate(DownLoadStep.DLS_NewVersion))
        {
            DownLoadManager.Instance.AddNeedDownLoadFiles(DownLoadStep.DLS_NewVersion, "/AndroidVersion/" + resConfig._appName, (uint)(resConfig._appSize));

            AppGame.Instance.AppFileName = resConfig._appName;
            AppGame.Instance.AppFileSize = resConfig._appSize;

            // When a new app package is queued, the resource-state restore and RES_UPDATE event
            // below are skipped.
            return;           
        }
        else
        {
            bool hasPath = Directory.Exists(ResourcePath.GetPersistentPath());
            // The flag file holds an int32 resource version, an int32 client resource type and a
            // length-prefixed string app version, read in that order by BinaryReader.
            bool hasFile = File.Exists(ResourcePath.GetPersistentPath() + "RawFile.flag");    
            if (hasPath == true && hasFile == true)
            {
                FileStream fs = new FileStream(ResourcePath.GetPersistentPath() + "RawFile.flag", FileMode.OpenOrCreate);
                BinaryReader reader = new BinaryReader(fs);
                try
                {
                    int res_version = reader.ReadInt32();
                    int client_versionid = reader.ReadInt32();
                    string version = reader.ReadString();
                    // Cached resource versions are trusted only if they were written by the same
                    // app version. Otherwise the client resource type becomes NONE and EnterDown's
                    // client version is set to -1.
                    if (Application.version == version)
                    {
                        DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_EnterDown, res_version);
                        DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_Initialize, res_version);
                        AppGame.Instance.m_ClientResType = (AppGame.CLIENTRESTYPE)client_versionid;
                        AppGame.Instance.m_DownType = (AppGame.CLIENTRESTYPE)client_versionid;
                    }
                    else
                    {
                        AppGame.Instance.m_ClientResType = AppGame.CLIENTRESTYPE.NONE;
                        DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_EnterDown, -1);
                    }

                    // OnAppStartup runs only after a successful read; if reading throws, the
                    // streams are closed and the error is logged without it.
                    reader.Close();
                    fs.Close();
                    AppGame.Instance.m_UnityPlugin.OnAppStartup();
                    
                }
                catch (NullReferenceException e)
                {
                    reader.Close();
                    fs.Close();
                    Debug.LogErrorFormat("Ex {0} OnSelectResConfig 空异常", e.ToString());
                }
                catch(Exception e)
                {
                    reader.Close();
                    fs.Close();
                    Debug.Log(e.ToString());
                }
            }
            else
            {
                AppGame.Instance.m_UnityPlugin.OnAppActivation();
                AppGame.Instance.m_UnityPlugin.OnAppStartup();
                AppGame.Instance.m_ClientResType = AppGame.CLIENTRESTYPE.NONE;
                DownLoadManager.Instance.SetClientVersion(DownLoadStep.DLS_EnterDown, -1);
            }
        }
            MPEventManager.Instance.AddNewEvent(MPETypes.RES_UPDATE);
    }
    /// <summary>
    /// Picks the best Android config by specificity. 4 means identifier and build client version
    /// both match, 3 means identifier matches with version -1, 2 means empty identifier with
    /// matching version, and 1 means empty identifier with -1. A lower tier never replaces a higher
    /// one, but an equal or higher one replaces the earlier pick. Example: [generic, exact] and
    /// [exact, generic] both end with the exact entry.
    /// </summary>
    private void HandleResServerResp(NetPacket packet)
    {
        bool isDebug = true;
        GlobalRes buildVersion = null;
        GlobalRes buildIosVersion = null;
        uint count = 0;
        packet.Read(out count);
        int specificty = -1;
        for (int i = 0; i < count; i++)
        {
            GlobalRes resData = new GlobalRes();
            resData.PacketTo(packet);
            if(resData._resName == "Android" && resData._Identifer == AppGame.Instance.identifer && resData._ClientVersion == AppGame.Instance.buildclientversion)
            {
                specificty = 4;
                buildVersion = resData;
                continue;
            }
            if (resData._resName == "Android" && resData._Identifer == AppGame.Instance.identifer && resData._ClientVersion == -1)
            {
                if (specificty > 3)
                    continue;
                specificty = 3;
                buildVersion = resData;
                continue;
            }
            if (resData._resName == "Android" && resData._Identifer == string.Empty && resData._ClientVersion == AppGame.Instance.buildclientversion)
            {
                if (specificty > 2)
                    continue;
                specificty = 2;
                buildVersion = resData;
                continue;
            }
            if (resData._resName == "Android" && resData._ClientVersion == -1 && resData._Identifer == string.Empty)
            {
                if (specificty > 1)
                    continue;
                specificty = 1;
                buildVersion = resData;
            }
			// For iOS, an identifier match always wins, and an empty-identifier entry is taken
			// only while nothing is chosen yet.
			if (resData._resName == "iOS" && resData._Identifer == AppGame.Instance.identifer)
			{
				buildIosVersion = resData;
			}
			if (resData._resName == "iOS" && resData._Identifer == string.Empty && buildIosVersion == null)
			{
				buildIosVersion = resData;
			}
		}
        // The debug flag follows all entries and switches Unity logging on or off globally.
        packet.Read(out isDebug);
        UnityEngine.Debug.unityLogger.logEnabled = isDebug;
    
        // Both an Android and an iOS config must be present; if either is missing, a warning box
        // shows and no download setup runs.
        if (buildVersion == null||buildIosVersion==null)
        {
            MessageManager.Instance.PopMsgBox(
                "资源配置不完整！",
                DataManager.GetCommandName(CommandName.eOK),
                null);
            return;
        }

        OnSelectResConfig(buildVersion);
    }
    private void HandleAccountLoginOutResp(NetPacket packet)
    {
        MPEventManager.Instance.AddNewEvent(MPETypes.SYSTEM_PLAYER_LOGOUT);
        return;
    }

    /// <summary>
    /// Only code 0 reads the rest of the packet as GL_AccountLogin_Resp and stores the account id
    /// and token. Other codes show a localized box. Codes 6 and 7 open the activation form on OK,
    /// and unlisted codes reuse the message for code 2.
    /// </summary>
    private void HandleAccountLoginResp(NetPacket packet)
    {
        GL_AccountLogin_Resp logonResp = new GL_AccountLogin_Resp();

        uint retCode = 0;
        packet.Read(out retCode);
        switch (retCode)
        {
            case 0:
                {
                    logonResp.PacketToStruct(packet);
                    Debug.Log("Login Success \n");
                    MyHero.accountId = logonResp.accountID;
                    MyHero.accountToken = logonResp.accountToken;	//账户凭证	
                    AppGame.Instance.m_UnityPlugin.OnlineUser("ucid", logonResp.accountID.ToString());
                    CollectionData.Instance.SendCollectionMsg(CollectionData.COLLECTION_DATA_TYPE.COLLECTION_SDK_LOGIN_SUCCESS);
				}
                break;
            case 1: //密码错误
				{
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000420),
                        DataManager.GetCommandName(CommandName.eOK),
                        null);
			    }
			    break;
            case 2: //账户不存在
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000677),
                        DataManager.GetCommandName(CommandName.eOK),
                        null);
                }
                break;
            case 8: //版本号不一致
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000678),
                        DataManager.GetCommandName(CommandName.eOK),
                        null);
                }
                break;
            case 6:
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000679),
                        DataManager.GetCommandName(CommandName.eOK),
                        this.PushActiveAccountForm);
                }
                break;
            case 7:
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000680),
                        DataManager.GetCommandName(CommandName.eOK),
                        this.PushActiveAccountForm);
                }
                break;
            case 111:
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000681),
                        DataManager.GetCommandName(CommandName.eOK),
                        null);
                }
                break;
            // Stops the session before reading the download URL that follows the code. OK opens
            // that URL through DownGame; Cancel just closes the box.
            case 101:       //版本号过低有更新
                {
                    this.StopSession();
                    string ip;
                    packet.Read(out ip);

                    MessageBox dialog = MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000682),
                        DataManager.GetCommandName(CommandName.eOK),
                        new Response(this.DownGame),
                        DataManager.GetCommandName(CommandName.eCancel));
                    MessageDataIp data = new MessageDataIp();
                    data.ip = ip;
                    dialog.data = data;
                }
                break;
            default:
                {
                    MessageManager.Instance.PopMsgBox(
                        DataManager.GetStringLangById(400000677),
                        DataManager.GetCommandName(CommandName.eOK),
                        null);
                }
                break;
        }
    }

    private void HandlePhoneBindResp(NetPacket packet)
    {
        uint retCode = 2;
        packet.Read(out retCode);
    }

    /// <summary>
    /// Expects the box to have been given a MessageDataIp; the ip field holds the URL to open.
    /// </summary>
    private void DownGame(MessageBox box)
    {
        MessageDataIp data = box.data as MessageDataIp;
        Application.OpenURL(data.ip);
    }

    /// <summary>
    /// A CONNECTING result shows one waiting box, reused if already present, and restarts the
    /// connection. CONNECTED dismisses the box and replays the request recorded in m_opStatus with
    /// the saved credentials. The base handler runs for every result except CONNECTING.
    /// </summary>
    public override void OnConnect(int errCode)
    {
        if (errCode == NetSession.CONNECTRESULT_CODE.CONNECTING)
        {
            if (this.m_WaitingBox == null)
            {
                string strContent = DataManager.GetStringLangById(400000683);
                this.m_WaitingBox = (UIMainLayer.Instance.PushForm("WaitingBox", new FormParamter(strContent, 0f)) as WaitingBox);
            }
            this.StopSession();
            this.Connect();
            return;
        }
        base.OnConnect(errCode);
        if (errCode == NetSession.CONNECTRESULT_CODE.CONNECTED)
        {
            if (this.m_WaitingBox != null)
            {
                this.m_WaitingBox.Dismiss();
                this.m_WaitingBox = null;
            }
            if (m_opStatus == OpStatus.eOpStat_Login)
            {
                this.SendLogonLS(
                    m_userName,
                    m_password,
                    (int)AppStart.Instance.accountType,
                    (int)AppGame.Instance.channelType);
            }
            else if (m_opStatus == OpStatus.eOpStat_LoginToken)
            {
                this.SendLogonLSToken(
                    m_token,
                    m_userid,
                    (int)AppStart.Instance.accountType,
                    (int)AppGame.Instance.channelType);
            }
            else if (m_opStatus == OpStatus.eOpStat_Register)
            {
                this.SendRegisterAccount(
                    m_userName,
                    m_password,
                    AppStart.Instance.accountType,
                    AppGame.Instance.channelType);
            }
            else if (m_opStatus == OpStatus.eOpStat_GetRes)
            {
                // The GetRes replay sends a hello and then the resource request, the same as a
                // direct SendGetResServerInfo call.
                SendGetResServerInfo();
            }
        }
    }

    public override void OnDisconnect(int errCode)
    {
        // The socket is reset only when this session belongs to the global hero.
        if (Hero.MyHero == MyHero)
        {
            this.GetClientSocket().Reset();
        }
    }

    /// <summary>
    /// Writes thirteen strings in a fixed order taken from the global Hero.MyHero and its game
    /// server session, with several literals written as they stand and the channel type twice. The
    /// hero's username, GUID, name and game server session must all be set, or ToString and member
    /// access throw NullReferenceException.
    /// </summary>
    public void SendYodaSdkPreLogin()
    {
        NetPacket yodaPreLogin = NetPacket.CreateNetPacket((ushort)GLOBAL_OPCODE.CL_YODA_SDK_PRE_LOGIN, 0);
        yodaPreLogin.InitMemory();
        yodaPreLogin.Write(Hero.MyHero.accountId.ToString());
        yodaPreLogin.Write(Hero.MyHero.username.ToString());
        yodaPreLogin.Write("meiyou");
        yodaPreLogin.Write(Hero.MyHero.Guid.UID.ToString());
        yodaPreLogin.Write(Hero.MyHero.Name.ToString());
        yodaPreLogin.Write(AppGame.Instance.channelType.ToString());
        yodaPreLogin.Write(AppGame.Instance.channelType.ToString());
        yodaPreLogin.Write("998");
        yodaPreLogin.Write("da qu name");
        yodaPreLogin.Write("123");
        yodaPreLogin.Write("xiao qu name");
        yodaPreLogin.Write(Hero.MyHero.GameServerSession.GsLoginId.ToString());
        yodaPreLogin.Write(Hero.MyHero.GameServerSession.GsName);
        SendPacket(yodaPreLogin);
    }

    /// <summary>
    /// Opens the plugin's app store URL, and does nothing if the plugin returns null or empty.
    /// </summary>
    private void GoToDownLoadApp(MessageBox box)
    {
        string versionUrl = AppGame.Instance.m_UnityPlugin1.GetAppStoreUrl();
        if (string.IsNullOrEmpty(versionUrl))
        {
            return;
        }
        Application.OpenURL(versionUrl);
    }
}
