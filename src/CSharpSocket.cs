/*
 * Keeps one TCP connection to the game server alive across scenes and runs the login-and-join flow
 * over it. Awake connects synchronously, then a 5-second timer sends CN=199 requests until a reply
 * carries a session id, after which a heartbeat timer sends CN=3 every 5 seconds. Every request is
 * framed as a 4-byte big-endian sequence number, a 4-byte big-endian length and the Base64 text of
 * &-joined key=value pairs. OnDataReceived collects replies and hands them to processResponse,
 * which reads each according to lastSentCommand. Socket and timer callbacks only set flags, and
 * Update acts on them so that UI and scene changes happen on Unity's main thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using SmartFoxClientAPI.Util;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using ArrayList = System.Collections.ArrayList;
using System.Timers;
using System.Threading;
using System.Globalization;



public class CSharpSocket : MonoBehaviour
{

    /// <summary>
    /// Created in Start. processResponse passes every decoded reply to it before its own dispatch.
    /// Static, so it is shared by all instances.
    /// </summary>
    public static Subject subject;
    Observer observer1;
    Observer observer2;
    /// <summary>
    /// Room names compared in exact case in the gametime switch of processResponse; their lowercase
    /// forms also fill timergames and gamesnames.
    /// </summary>
    const String roulette36minitimer="lucky36minitimer";
    const String rouletteTimer = "RealRouletteTimer";
    public System.Threading.Timer t;

    /// <summary>
    /// Round lengths in seconds, chosen in processResponse when the joined room is the matching
    /// timer room, and used to turn the server's timer into time remaining.
    /// </summary>
    const int rouletteTimer_gametime = 60;
    const int roulette36minitimer_gametime =40;

    /// <summary>
    /// Lowercase names of rooms whose join reply decides, by its timer, whether the game loads;
    /// checked against currentRoomName.ToLower().
    /// </summary>
    List<String> timergames = new List<String>();
    /// <summary>
    /// Lowercase names looked up in the CN=4 reply to fill gameIds.
    /// </summary>
    List<String> gamesnames = new List<String>();



    /// <summary>
    /// Maps a trimmed lowercase game name to its table id, filled from the CN=4 reply. Static, so
    /// it outlives this object and is shared by every caller of getGameId.
    /// </summary>
    public static Dictionary<String, String> gameIds=new Dictionary<String, String>();
    /// <summary>
    /// Set in sendRequest case 6 only when the table id parses as an int; otherwise it keeps its
    /// previous value, starting at -1.
    /// </summary>
    public static int currentTid=-1;

    string toSend = "hello";
    /// <summary>
    /// Must be a literal IP address, because connect passes it to IPAddress.Parse, which does not
    /// resolve host names.
    /// </summary>
    public string url = "192.168.0.7";
    public int port = 8901;
    /// <summary>
    /// Base64 text of the reply being collected. appendResult adds to it, and it is cleared after
    /// each complete reply.
    /// </summary>
    public string recievedData = "";
    byte[] m_dataBuffer = new byte[10];


    IPEndPoint serverAddress;
    Socket clientSocket;
    public string sessionId ="";
    public string userID = "";


    /// <summary>
    /// Sequence number written as the first header field. It is post-incremented per request, so
    /// the first framed request carries 0. The connection request always sends 0 and does not
    /// advance it.
    /// </summary>
    public int seq;

    public InputField userName;
    public InputField password;
    bool loginFlag;
    public Text errorLabel;
    /// <summary>
    /// Text after CR= in a failed login reply, parsed later by loginFailedMsg.
    /// </summary>
    string crvalue="";
    /// <summary>
    /// Bytes of the current frame received so far, header included. 0 means the next chunk starts a
    /// new frame.
    /// </summary>
    public int rcount;
    /// <summary>
    /// Payload length taken from the current frame's header.
    /// </summary>
    public int totalToRead;
    IAsyncResult m_result;
    /// <summary>
    /// Command whose reply is expected next. processResponse picks its branch from this value, so
    /// each send sets it after writing.
    /// </summary>
    public int lastSentCommand;
    public bool connected;
    public AsyncCallback m_pfnCallBack ;
    String currentRoomName;
    /// <summary>
    /// Real-money balance. It is parsed with the invariant culture from URW= values in login and
    /// leave-table replies, and sent as MAMT on sit-in.
    /// </summary>
    double dRealChips;


    /// <summary>
    /// Raised by socket and timer callbacks and cleared by Update, which then performs the matching
    /// UI or scene step on the main thread.
    /// </summary>
    bool isloginsuccess;
    bool isloginfailed;
    bool isloadgamesucess;
    bool socketclosed;
    /// <summary>
    /// Shared stopwatch, restarted whenever a countdown is started or restarted.
    /// </summary>
    public static Stopwatch st;
    /// <summary>
    /// False only while one of the set...TimerValue methods is adjusting timeValue.
    /// </summary>
    public bool waitFlag = true;
    public bool totflag;


    DateTime present = DateTime.Now;
    DateTime past = DateTime.Now;

    /// <summary>
    /// Round length for the current timer room; -1 until a timer room's join reply is handled.
    /// </summary>
    int gametime = -1;
    private int effectstime;
    /// <summary>
    /// Seconds left in the round, as computed from the join reply; this can be negative.
    /// </summary>
    public int timeValue = -1;

    string xmlFileNamePath = "http://casino-updates.example/unity/versionxml/lobbyDetails.xml";
    /// <summary>
    /// Version read from the update XML; -1 when none was read.
    /// </summary>
    private int remoteversion = -1;
    string ver = "&VER=18";
    /// <summary>
    /// Compared with remoteversion. Any other version that was found means an update is offered.
    /// </summary>
    private int localversion = 35;
    private int vexe = 371;

    bool updateFlag;
    /// <summary>
    /// Thresholds for the set...TimerValue methods. Once v plus timeValue reaches one of them, the
    /// countdown restarts from 0.
    /// </summary>
    int amtimervalue = 74;
    int lucky36timervalue = 64;
    int wlglucky36timervalue = 69;
    int specialroulette12value = 44;
    int rouletteminitimervalue = 49;

    public double DRealChips
    {
        get { return dRealChips; }
    }

    public int Rouletteminitimervalue
    {
        get { return rouletteminitimervalue; }
    }

  

    public int Specialroulette12value
    {
        get { return specialroulette12value; }
    }

    public int Amtimervalue
    {
        get { return amtimervalue; }
    }

    public int Lucky36timervalue
    {
        get { return lucky36timervalue; }
    }

    public int WlgLucky36timervalue
    {
        get { return wlglucky36timervalue; }
    }

    public int getTimeValue
    {
        get { return timeValue; }
    }

    public int GameTime
    {
        get { return gametime; }
    }
    public int EffectsTime
    {
        get { return effectstime; }
    }
    public void setRealChips(double realchips)
    {
        dRealChips = realchips;
    }

    /// <summary>
    /// Must run before any CN=4 reply is handled, because checkAndFetchGameInfo iterates
    /// gamesnames.
    /// </summary>
    void initGamesList()
    {
        timergames.Add(rouletteTimer.ToLower());
        timergames.Add(roulette36minitimer.ToLower());

        gamesnames.Add("EARealRoulette".ToLower());
        gamesnames.Add(rouletteTimer.ToLower());
        gamesnames.Add(roulette36minitimer.ToLower());
        gamesnames.Add("TripleWheel".ToLower());
    }

    void Awake()
    {
        // Awake opens the connection before Start runs, and connect blocks until the TCP connect
        // succeeds or fails. The login button stays hidden until a session id arrives.
        errorLabel.text = "Trying to Establishing Connection...";
        loginbutton.SetActive(false);
        connect();
    }

    void Start()
    {
       
        try
        {


            // A failure to change the resolution is ignored.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);


        }
        catch (Exception e)
        {

        }
        initGamesList();
        // Keeps the socket owner alive through the scene loads done by loginSuccess and loadGame.
        DontDestroyOnLoad(gameObject);
        // FindGameObjectWithTag returns only active objects, so the panel must start active in the
        // scene; it is hidden right after being found.
        showupdates = GameObject.FindGameObjectWithTag("Disable");
        showupdates.SetActive(false);
        //checking updates available
        if (networkTest()) {

            // In the shown code, updateFlag is set only by checkUpdates.
            if (updateFlag)
            {

                errorLabel.text = "";
                loginbutton.SetActive(false);
                showupdates.SetActive(true);
                buttonok.SetActive(true);
                quitapp.SetActive(false);
                updateslabel.text = "New game version is available please download and install to continue.";
            }
        }
        else
        {

            // With no reachable site, the panel explains the problem and neither the login nor the
            // OK button is offered.
            errorLabel.text = "";
            showupdates.SetActive(true);
        
            buttonok.SetActive(false);
            quitapp.SetActive(false);
            updateslabel.text = "Unable to connect to the server, Please check your device internet connectivity & Please Reopen the Application.";
            loginbutton.SetActive(false);



        }




        userName.text = "";
        password.text = "";
        // subject is created last, after connect has already started receiving; processResponse
        // copes with a reply that arrives before this.
        subject = new Subject();
    }


    /// <summary>
    /// Returns true when any response comes back. A timeout, a DNS failure or an HTTP error status
    /// throws, and the method returns false.
    /// </summary>
    public bool netTest(string url)
    {

        try {
            WebRequest.Create(url).GetResponse();

            return true;
        } catch(Exception e)
        {
            return false;
        }

    }

    /// <summary>
    /// Tries three public sites in order and stops at the first that answers, so one reachable site
    /// is enough. Returns false only when all three fail.
    /// </summary>
    public bool networkTest()
    {
        string[] urls = new string[3];
        urls[0] = "http://google.co.in";
        urls[1] = "http://www.bing.com";
        urls[2] = "http://www.ask.com";
        bool testnetconnection = false;
        for (int i = 0; i < urls.Length; i++)
        {
            if (testnetconnection)
            {
                break;
            }
            testnetconnection = netTest(urls[i]);
        }

        return testnetconnection;

    }

    /// <summary>
    /// Reads the remote XML and takes the version of the first build element named desktop,
    /// compared case-insensitively; reading stops once it is found. Example: remote 36 against
    /// local 35 sets updateFlag. If the fetch or int.Parse fails, remoteversion keeps -1 and no
    /// update is flagged.
    /// </summary>
    void checkUpdates()
    {

        bool parseflag = false;
        try
        {
            using (XmlReader reader = XmlReader.Create(xmlFileNamePath))
            {

                while (reader.Read() && !parseflag)
                {


                    if (reader.IsStartElement())

                    {
                        if (reader.Name == "build")
                        {
                            String bulidname = reader["name"];
                            String bulidversion = reader["version"];


                            // A build element with no name attribute makes Equals throw, and the
                            // catch ends parsing.
                            if (bulidname.Equals("desktop", StringComparison.OrdinalIgnoreCase))
                            {
                                remoteversion = int.Parse(bulidversion);
                                parseflag = true;
                                
                            }


                        }
                    }

                }
            }

        } catch (Exception e)
        {
            parseflag = false;
        }




        if(remoteversion!=localversion && remoteversion!=-1)
        {
            updateFlag = true;
        }




    }

    GameObject showupdates;
    public GameObject loginbutton;
    public Text updateslabel;
    public GameObject buttonok;
    public GameObject quitapp;
    /// <summary>
    /// Opens the download page in the platform's browser and hides the update panel.
    /// </summary>
    public void takeUpdates()
    {
        Application.OpenURL("http://casino-updates.example/downloads/unity/casino.apk");
        showupdates.SetActive(false);
        


    }

    public bool initTimeFlag = false;
    /// <summary>
    /// Connection requests sent so far. sendConnection gives up once this passes MaxAttempts.
    /// </summary>
    int attempt = 0;
    int MaxAttempts = 20;
    System.Timers.Timer conTimer;

    bool isconnectionDone;
    bool isconnectionFailed;

    /// <summary>
    /// Sends the connection request. Connection command=199
    /// </summary>
    public void sendConnectionRequest()
    {
        // The attempt is counted before sending, so a failed send still uses one up.
        attempt++;
        
        int sobjectlength = 0;
        // There is no session yet, so CSID=null is sent with sequence 0.
        string toSend1 = "CSID=null&CN=" + 199;

        toSend1 = Base64.encode (toSend1);

        // Length of the Base64 text, which is also its ASCII byte count.
        int intlength = toSend1.Length;

        // SwapEndianness makes BitConverter's little-endian output go out big-endian. Example:
        // SwapEndianness(16) is 0x10000000, which is written as 00 00 00 10.
        byte[] lenarra = BitConverter.GetBytes(SwapEndianness(sobjectlength));
        byte[] contsize = BitConverter.GetBytes(SwapEndianness(intlength));

        byte[] msgdata = Encoding.ASCII.GetBytes(toSend1);

        MemoryStream ms = new MemoryStream();
        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            writer.Write(lenarra);
            writer.Write(contsize);
            writer.Write(msgdata);
        }
        byte[] senddataarray = ms.ToArray();

        sendDataToTCP(senddataarray);

        lastSentCommand = 199;



    
        

        
    }

    /// <summary>
    /// Sends the data to T.
    /// </summary>
    /// <param name="bytes">Bytes.</param>
    void sendDataToTCP(byte[] bytes)
    {

       
        try
        {
            // Any send failure marks the connection as closed, which stops sendHTBT from sending
            // further heartbeats.
            clientSocket.Send(bytes);
        }
        catch(Exception e)
        {
            logMsg("Exception while sending bytes to tcp socket" + e.Message);
            connected = false;
            socketclosed = true;

        }
        

    }

    /// <summary>
    /// Sends the heart beat. Cn=3
    /// </summary>
    public void sendHeartBeat()
    {


        // Heartbeats take a sequence number like any other framed request.
        int sobjectlength = seq++;


        string toSend1 = "CSID=" + sessionId;
        toSend1 = toSend1 + "&CN=" + 3;

        toSend1 = Base64.encode(toSend1);

        int intlength = toSend1.Length;

        byte[] lenarra = BitConverter.GetBytes(SwapEndianness(sobjectlength));
        byte[] contsize = BitConverter.GetBytes(SwapEndianness(intlength));

        byte[] msgdata = Encoding.ASCII.GetBytes(toSend1);

        MemoryStream ms = new MemoryStream();

        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            writer.Write(lenarra);
            writer.Write(contsize);
            writer.Write(msgdata);
        }
        byte[] senddataarray = ms.ToArray();

        try
        {
            sendDataToTCP(senddataarray);
        }
        catch (Exception err)
        {
            logMsg("SOCKET WRITE Exception for cn=3");

        }

        // The heartbeat gets no reply: it leaves lastSentCommand, on which processResponse dispatches the reply awaited.





    }


    void sendTableRequest(string msg)
    {

        
    }
    /// <summary>
    /// Sends the login request. Login command=2
    /// </summary>
    public void sendLoginRequest()
    {



        // The login takes the next sequence number.
        int sobjectlength = seq++;


        string toSend1 = "CSID=" + sessionId;
        string uname = userName.text.Trim();
        string password1 = password.text.Trim();
        // User name and password are inserted as typed after trimming, so an & or = in them would
        // be read as a field separator.
        toSend1 = toSend1 + "&CN=" + 2 + "&UN=" + uname + "&UP=" + password1 + "&UT=&AFF=pir" + ver;

        toSend1 = Base64.encode(toSend1);

        int intlength = toSend1.Length;

        byte[] lenarra = BitConverter.GetBytes(SwapEndianness(sobjectlength));
        byte[] contsize = BitConverter.GetBytes(SwapEndianness(intlength));

        byte[] msgdata = Encoding.ASCII.GetBytes(toSend1);

        MemoryStream ms = new MemoryStream();

        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            writer.Write(lenarra);
            writer.Write(contsize);
            writer.Write(msgdata);
        }
        byte[] senddataarray = ms.ToArray();


        sendDataToTCP(senddataarray);


        // Set after sending, so processResponse handles the reply in its CN=2 branch.
        lastSentCommand = 2;

        errorLabel.text = "Connecting....";




    }



    ///////////////////////////////////////////////////receiving responses from server/////////////////////////////////////////////	



    /// <summary>
    /// Receives the data synchro.First send the login request and wait till get response
    /// </summary>
    /// <param name="client">Client.</param>
    public void Receive(Socket client)
    {

        // Reads one frame synchronously: a 4-byte sequence number, a 4-byte big-endian length, and
        // then that many payload bytes, which are Base64-decoded to UTF-8 text.
        try
        {
            //Size to receive the content
            byte[] sizearray = new byte[4];


            //Get the data from server
            client.Receive(sizearray);

            //Next 4 bytes to read content length
            sizearray = new byte[4];
            client.Receive(sizearray);


         

            // The length is converted from big-endian before the buffer is sized. Example: bytes
            // 00 00 00 40 give 64.
            byte[] datareceived2 = new byte[SwapEndianness(System.BitConverter.ToInt32(sizearray, 0))];
            client.Receive(datareceived2);
            //convert to ascii
            string datastr = System.Text.Encoding.ASCII.GetString(datareceived2);
            datastr = Encoding.UTF8.GetString(Base64.decode(datastr));
           

        }
        catch (Exception e)
        {
            Debug.Log("exception : " + e);
        }

    }
    private void ReceiveCallback(IAsyncResult ar)
    {

        try
        {
            //Size to accept data
            byte[] sizearray = new byte[4];
            clientSocket.Receive(sizearray);

            sizearray = new byte[4];
            //Get the data from server
            clientSocket.Receive(sizearray);


            int rlen = System.BitConverter.ToInt32(sizearray, 0);

        }
        catch (Exception err)
        {

        }



    }

    /// <summary>
    /// Reverses the four bytes of value, so 0x11223344 becomes 0x44332211. Applying it twice
    /// returns the original, so it serves for both sending and reading.
    /// </summary>
    public static int SwapEndianness(int value)
    {
        var b1 = (value >> 0) & 0xff;
        var b2 = (value >> 8) & 0xff;
        var b3 = (value >> 16) & 0xff;
        var b4 = (value >> 24) & 0xff;

        return b1 << 24 | b2 << 16 | b3 << 8 | b4 << 0;
    }


    /// <summary>
    /// Reads a 4-byte length in host byte order and then that many bytes.
    /// </summary>
    void serverResponse()
    {
        //Size to receive the content

        byte[] sizearray = new byte[4];


        //Get the data from server
        clientSocket.Receive(sizearray);

        //Next 4 bytes to read content length

        byte[] datareceived2 = new byte[System.BitConverter.ToInt32(sizearray, 0)];
        clientSocket.Receive(datareceived2);
        //convert to ascii

        string datastr = System.Text.Encoding.ASCII.GetString(datareceived2);
    }

    //connect to server..tcp or sockets
    void connect()
    {
        //using Windows sockets
        try
        {
            //connecting to the specified url...
            clientSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            //Parsing the host Ip..
            IPAddress ipAddress = System.Net.IPAddress.Parse(url);
            int port1 = port;


            //sending IP and port
            IPEndPoint remoteEndPoint = new System.Net.IPEndPoint(ipAddress, port1);

            //Connecting to the socket
            clientSocket.Connect(remoteEndPoint);
            

            // On success, the connection-request timer and the first asynchronous read start at
            // once. On failure nothing is scheduled and only a log line is left.
            if (clientSocket.Connected)
            {

                startConnectionSchedular();

                WaitForData();
                

                
                

            }
        }
        catch (Exception e)
        {
            logMsg("Socket Connection exception " + e.Message);
        }
    }


    public void WaitForData()
    {

        try
        {
            // One callback delegate is created and reused for every read.
            if (m_pfnCallBack == null)
            {

                m_pfnCallBack = new AsyncCallback(OnDataReceived);

            }
            // A fresh SocketPacket for each read carries the socket and its buffer into
            // OnDataReceived through AsyncState.
            SocketPacket theSocPkt = new SocketPacket();
            theSocPkt.thisSocket = clientSocket;
            // now start to listen for any data...
             m_result = clientSocket.BeginReceive(theSocPkt.dataBuffer,
                                                    0, theSocPkt.dataBuffer.Length,
                                                    SocketFlags.None,
                                                    m_pfnCallBack,
                                                    theSocPkt);

        }

        catch (SocketException se)
        {
            logMsg(se.Message);
        }

    }

    /// <summary>
    /// Copies array from start up to, but not including, end into a new array. Example: (buf, 8,
    /// 20) returns 12 bytes. An end below start makes the allocation throw.
    /// </summary>
    byte[] getByteArray(byte[] array, int start, int end)
    {
        byte[] returnarray = new byte[end - start];
        for(int i = 0, j = start; j < end; i++, j++)
        {
            returnarray[i] = array[j];
        }

        return returnarray;
    }

    /// <summary>
    /// Sends the HTBT after every 5 sec for the session 
    /// </summary>
    void startHTBTSchedular()
    {

        // Elapsed fires on a thread-pool thread, not on Unity's main thread.
        System.Timers.Timer timer = new System.Timers.Timer();
        // Tell the timer what to do when it elapses
        timer.Interval = 5000;
        timer.Elapsed += new ElapsedEventHandler(sendHTBT);
        // Enable it
        timer.Start();
    }

    /// <summary>
    /// Skips the heartbeat once connected is false, for example after a failed send or a closed
    /// socket.
    /// </summary>
    void sendHTBT(object sender, ElapsedEventArgs e)
    {
        if (connected)
            sendHeartBeat();
        
    }

    /// <summary>
    /// Runs on the socket callback thread. The reply first goes to subject and its observers.
    /// Exceptions there, including subject still being null before Start creates it, are swallowed
    /// so that the dispatch below still runs. The dispatch reads the reply by lastSentCommand, so a
    /// reply that arrives after a newer send is read under the newer command.
    /// </summary>
    public void processResponse(string response)
    {
        try
        {
            subject.setResponse(response);
            subject.NotifyObservers();
        } catch (Exception e)
        {
        }
        switch (lastSentCommand)
        {

            case 2:

                // CR=1 means the login was accepted.
                if (response.Contains("CR=1"))
                {

                    string[] datarray = response.Split('&');

                    for (int i = 0; i < datarray.Length; i++)
                    {
                        if (datarray[i].Contains("URW"))
                        {
                            
                                dRealChips = double.Parse(datarray[i].Split('=')[1], CultureInfo.InvariantCulture);
                            // Moving i past the end leaves the loop after the first URW field.
                            i = datarray.Length + 10;
                        }
                    }
                    
                    userID = userName.text;

                    // Requests user data (CN=4). Its reply fills the game ids and leads to
                    // MainMenu.
                    sendRequest(4, null, null);
                }
                else
                {


					try
					{
						// Takes the text between CR= and the next &, so ...&CR=23&... gives 23.
						// With no CR= the index throws, and crvalue keeps its last value.
						crvalue = response.Split(new String[] { "CR=" }, StringSplitOptions.None)[1].Split('&')[0];
					}
					catch(Exception ex)
					{
						
					}
                    // Update shows the failure message on the main thread.
                    isloginfailed=true;
                    logMsg("Login Failed");
                }

                break;

            case 4:
                if (response.Contains("RNAME=4"))
                {

                    // Game ids are filled before isloginsuccess is raised, so they exist when
                    // MainMenu loads.
                    checkAndFetchGameInfo(response);
                    isloginsuccess=true;
                }

                break;
            case 6:



                if (response.Contains("RNAME=6"))
                {
                    // The sit-in is sent as soon as the join reply arrives, before the timer is
                    // read.
                    sendSitin(currentRoomName);
                    int timerValue2=0;
					try
					{
						if(response.Contains(",timer="))
						{
                            
							// Takes the number after ,timer= up to the next comma.
							timeValue=int.Parse(response.Split (new string[]{",timer="},StringSplitOptions.None)[1].Split(',')[0]);
							timerValue2 = timeValue;

                            // Matches the room name in exact case. Any other room keeps the
                            // previous gametime.
                            switch (currentRoomName)
                            {
                                case rouletteTimer:
                                    gametime = rouletteTimer_gametime;
                                    break;
                                case roulette36minitimer:
                                    gametime = roulette36minitimer_gametime;
                                    break;
                               
                            }
                            effectstime = 9;
							// Both branches compute seconds left as gametime minus the timer.
							// Example: in RealRouletteTimer a timer of 15 gives 60 - 15 = 45 and
							// restarts st, while a timer of 70 gives -10.
							if(timeValue < gametime)
							{
								timeValue = gametime-timeValue;
								st = Stopwatch.StartNew();
							}
							else
							{
								timeValue = gametime-timeValue;
								st = Stopwatch.StartNew();
							}
                            
						}


					}catch(Exception e){}

                    
                    // In timer rooms the game loads only when the raw timer is at most gametime +
                    // 9. Example: 75 in RealRouletteTimer exceeds 69, so nothing loads. A missing
                    // timer leaves timerValue2 at 0, which always loads.
                    if(timergames.Contains(currentRoomName.ToLower()))
					{
                        
                        if(timerValue2 > gametime+effectstime)
						{
							
						}
						else
						{
							totflag=false;
							isloadgamesucess=true;
							
						}
                        
					}
                    else
					{
						isloadgamesucess=true;
					}
				}



                break;

            case 3:

                break;
            case 5:

                break;
            case 9:

                //leave table response

                if (response.Contains("RNAME=20") && response.Contains("URW="))
                {
                    // Balance after leaving a table, which leaveTable records as command 9.
                    dRealChips = (double.Parse(response.Split(new String[] { "URW=" }, StringSplitOptions.None)[1].Split('&')[0], CultureInfo.InvariantCulture));
                }

                break;
            case 199:
                //cn=199
                //CSID=AUTO20181218..
                if(response.Contains("CSID"))
                {
                    // Takes the value after the first = of the first CSID field. The reply then
                    // sets the session, starts heartbeats and, through isconnectionDone, shows the
                    // login button. Once sessionId is non-empty, sendConnection stops its timer.
                    string[] twoArray = response.Split('&');
                    for (int i = 0; i < twoArray.Length; i++)
                    {
                        if (twoArray[i].Contains("CSID"))
                        {
                            sessionId = (twoArray[i].Split('=')[1]);
                            connected = true;
                            isconnectionDone = true;
                            startHTBTSchedular();
                            i = twoArray.Length + 10;
                        }
                    }
                }
                
                break;


        }

    }


    /// <summary>
    /// Finds the table id for one lowercase game name. Example: the entry
    /// G=id=101,min=0,name=triplewheel yields gameidstr 101 from G=id=101, and finalflag is set
    /// because name=triplewheel has the exact value. This stores gameIds[triplewheel] = 101.
    /// </summary>
    void fetchGameIDFromResponse(string response,string gamename)
    {

        try
        {
            string[] datarray = response.Split('&');

            for (int i = 0; i < datarray.Length; i++)
            {
                if (datarray[i].Contains("=id="))
                {
                    //datarray[i]contains...id=myuui,min=0,max=1....infomration of one game
                    String gameinfo=datarray[i];
                    bool finalflag=false;
                    // A cheap filter on the whole entry before the exact check on each field.
                    if (gameinfo.ToLower().Contains(gamename))
                    {
                        String[] infoarray=gameinfo.Split(',');
                        

                        String gameidstr="";//id=AppTesting
                        try
                        {
                            for (int j = 0;j < infoarray.Length;j++)
                            {
                                if (infoarray[j].Contains("=id="))
                                {
                                    gameidstr = infoarray[j].Split(new String[] { "id=" }, StringSplitOptions.None)[1];

                                }

                                if (infoarray[j].ToLower().Contains(gamename.ToLower()))
                                {
                                    // Requires an exact match: the value after the first = must
                                    // equal gamename, so a field whose value merely contains the
                                    // name does not count.
                                    if (infoarray[j].Split(new String[] { "=" }, StringSplitOptions.None)[1].ToLower().Equals(gamename.ToLower()))
                                    {
                                        finalflag = true;
                                    }
                                }

                            }
                        } catch(Exception e)
                        {
                            logMsg("exception alex:"+e);
                        }


                        // Add throws on a key that is already present, for example on a second
                        // CN=4 reply in the same run. The outer catch logs it and stops scanning
                        // this reply for this name.
                        if (gamename.Length > 1 && gameidstr.Length>1 && finalflag)
                        {
                            gameIds.Add(gamename.Trim().ToLower(), gameidstr);
                        }
                            

                    }


                }



            }
        } catch(Exception e)
        {
            Debug.Log("exception came alex:" + e);
        }


    }

    /// <summary>
    /// Runs the lookup once per name in gamesnames, rescanning the whole reply each time.
    /// </summary>
    void checkAndFetchGameInfo(string response)
    {
        for(int i = 0; i < gamesnames.Count; i++)
        {
            String varg = gamesnames[i];
            fetchGameIDFromResponse(response, varg);
        }
    }

    /// <summary>
    /// A crvalue that does not parse leaves 100, which falls to the default branch and shows msg.
    /// </summary>
    void loginFailedMsg(string msg)
    {
        int crint = 100;
        try
        {
            crint =int.Parse( crvalue);
        }
        catch(Exception e)
        {

        }
        switch (crint)
        {
            case 0:
            case 29:
                errorLabel.text = "Invalid user details";
                break;
            case 23:
                errorLabel.text = "Already login";
                break;
            case 35:
                errorLabel.text = "Affiliate mismatch";
                break;
            default:
                errorLabel.text = msg;
                break;

        }
    }
    void loginSuccess()
    {
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Rebuilds one framed reply from successive chunks. On the first chunk, the first 8 bytes are
    /// the header and bytes 4 to 7 give the payload length; the rest is appended as ASCII. rcount
    /// includes the 8 header bytes, so the frame is complete when rcount - 8 equals totalToRead.
    /// Example: with totalToRead 100, chunks of 60 and then 48 bytes give rcount 108, and 108 - 8 =
    /// 100 triggers decoding.
    /// </summary>
    public void OnDataReceived(IAsyncResult asyn)
    {
        try
        {

            SocketPacket socketData = (SocketPacket)asyn.AsyncState;
            int iRx = socketData.thisSocket.EndReceive(asyn);

            if (iRx > 0)
            {
                char[] chars = new char[iRx + 1];

                System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                // charLen, the number of characters the UTF-8 decoder produced, is used from here
                // on as the byte count of this chunk.
                int charLen = d.GetChars(socketData.dataBuffer, 0, iRx, chars, 0);
                byte[] bytestoread;
                byte[] lenarray = new byte[8];

                // A new frame is assumed to start at the beginning of a chunk. A chunk holding the
                // end of one frame and the start of the next is appended as one piece.
                if (rcount == 0)
                {

                    bytestoread = getByteArray(socketData.dataBuffer, 0, 8);
                    lenarray = getByteArray(socketData.dataBuffer, 8, charLen);
                    if (bytestoread.Length >= 4)
                    {

                        try
                        {
                            // The sequence bytes are copied but only the length field is used.
                            byte[] firstobjLength = new byte[] { bytestoread[0], bytestoread[1], bytestoread[2], bytestoread[3] };
                            byte[] contLength = new byte[] { bytestoread[4], bytestoread[5], bytestoread[6], bytestoread[7] };

                            totalToRead = SwapEndianness(System.BitConverter.ToInt32(contLength, 0));
                        }
                        catch (Exception e)
                        {
                            logMsg(e.Message);
                        }



                    }

                }
                else
                {


                    lenarray = getByteArray(socketData.dataBuffer, 0, charLen);



                }
                string contentString = Encoding.ASCII.GetString(lenarray);

                appendResult(contentString);

                rcount += charLen;

            }
            if ((rcount - 8) == totalToRead)
            {

                if(recievedData.Length > 0) {
                    // The payload is decoded from Base64 only once complete, and the state is then
                    // reset for the next frame.
                    recievedData = Encoding.UTF8.GetString(Base64.decode(recievedData));
                    processResponse(recievedData);
                    rcount = 0;
                    recievedData = "";
                }
                
            }
            if (iRx > 0) WaitForData(); // 0 bytes: the server closed the connection; reading again would recurse without end
            else
            {
                connected = false;
                socketclosed = true;
            }


        }

        catch (ObjectDisposedException )
        {
            // The socket was closed while a read was pending, so no new read is started.
            logMsg(0.ToString()+"1\nOnDataReceived: Socket has been closed\n");

        }
        catch (SocketException se)
        {
            logMsg(se.Message);
        }

    }


    //reading a streamdata
    public void appendResult(string result)
    {
        // Called once per chunk, so the chunks join in the order they arrive.
        recievedData += result;
    }

    void logMsg(string msg)
    {
        UnityEngine.Debug.Log("<<Log>>" + msg);
    }

    /// <summary>
    /// Logout (CN=15), disconnect and close are each wrapped on their own, so a failure in one does
    /// not skip the next. Unity also calls this on quit, so after quitApp it can run again on a
    /// closed socket, and the try blocks swallow those exceptions.
    /// </summary>
    public void OnApplicationQuit()
    {

        try
        {
            sendLogoutRequest();
            
        }
        catch(Exception e) { }
        try
        {
            if(clientSocket.Connected)
                clientSocket.Disconnect(false);
           
        }
        catch (Exception e) { }

        try
        {
            
            clientSocket.Close();
        }
        catch (Exception e) { }
    }

    public void quitApp()
    {
        Debug.Log("quitapp called");
        OnApplicationQuit();
        clientSocket.Close();
        Application.Quit();
    }

    public void reLoadLoginScreen()
    {
        loginFlag = false;
        connected = false;
        socketclosed = false;
        // Destroys this persistent object before scene 0 loads, so it does not carry over into the
        // reloaded scene.
        Destroy(gameObject);
        Application.LoadLevel(0);
    }

    private void socketClosed()
    {
        OnApplicationQuit();
        try
        {
            // Closes the session first, then loads the Loading scene; a failed load is ignored.
            Application.LoadLevel("Loading");

        }catch(Exception e)
        {

        }

    }

    /// <summary>
    /// Each flag is cleared before its action runs, so one raised flag triggers its action once.
    /// </summary>
    void Update()
    {
        if (isloginsuccess)
        {

            isloginsuccess = false;
            loginSuccess();

        }
        if (isloginfailed)
        {
            isloginfailed = false;
            loginFailedMsg("Login Failed");
        }
        
        if(isloadgamesucess)
        {
            isloadgamesucess = false;
            loadGame();
        }

        if (socketclosed)
        {
            socketclosed = false;
        }

        // Raised by the CN=199 reply. Shows the login button.
        if (isconnectionDone)
        {
            isconnectionDone = false;
            readyTOLogin();
        }
        // Raised by sendConnection after MaxAttempts; the app then quits.
        if (isconnectionFailed)
        {
            isconnectionFailed = false;
            quitApp();
        }


    }
    void readyTOLogin()
    {

        loginbutton.SetActive(true);
        errorLabel.text = "Please Try Login";
    }
    void loadGame()
    {
        // currentRoomName doubles as the scene name, so each joinable game needs a scene of that
        // exact name in the build.
        SceneManager.LoadScene(currentRoomName);
    }

    /// <summary>
    /// Sits in with MV=10 and the whole balance as MAMT. An unknown game gives an empty TID.
    /// </summary>
    public void sendSitin(string gamename)
    {
        string gameid=getGameId(gamename);

        string toSend1="CSID="+sessionId;
        int cnrequestid= 7;

        toSend1=toSend1+"&CN="+cnrequestid+"&MV="+10+"&MAMT="+dRealChips.ToString(CultureInfo.InvariantCulture)+"&MPOS=0&TID="+gameid+"&MD=null";
        
        writeRequest(toSend1, 7);
    }


    void sendLogoutRequest()
    {

        string toSend1 = "CSID=" + sessionId;

        toSend1 = toSend1 + "&CN=" + 15;




        // No branch of processResponse handles command 15.
        writeRequest(toSend1, 15);
    }

    /// <summary>
    /// Sent as CN=7 with MV=9 but recorded as command 9, so processResponse reads the URW of the
    /// leave reply.
    /// </summary>
    public void leaveTable(string gamename)
    {
        string gameid=getGameId(gamename);
        string toSend1="CSID="+sessionId;
        toSend1 = toSend1 + "&CN=" + 7 + "&MV=" + 9 + "&TID=" + gameid + "&MAMT=0&MPOS=0&MD=null";
        writeRequest(toSend1,9);
    }

    

    public void sendRequest(int command,String gamename,String MD)
    {
        string toSend1;
        int cnrequestid;
        string gameid;
        switch (command)
        {

            // Sends CN=4 with MASK=0. Its reply fills gameIds and marks the login as successful.
            case 4: //user request
                toSend1 = "CSID=" + sessionId;

                toSend1 = toSend1 + "&CN=" + 4 + "&MASK=0";




                writeRequest(toSend1, command);
                break;
            case 6:
                gameid = getGameId(gamename);
                int parsedTid;
                // A non-numeric id leaves currentTid unchanged.
                if (int.TryParse(gameid, out parsedTid))
                    currentTid = parsedTid;
                //get games request
                if (!(gameid.Length <= 1))
                {

                    // Only ids longer than one character are requested. An unknown game gives an
                    // empty id, sends nothing and leaves lastSentCommand unchanged.
                    toSend1 = "CSID=" + sessionId;
                    toSend1 = toSend1 + "&CN=" + 6 + "&TID=" + gameid + ver;

                    writeRequest(toSend1, command);
                }

                break;
            case 7:
                 gameid = getGameId(gamename);
                //sitin request
                toSend1 = "CSID=" + sessionId;
                // MD is appended as given; a null MD concatenates as empty text.
                toSend1 = toSend1 + "&CN=" + 7 + "&MV=50&MAMT=0.0&MPOS=0&MTEAM=0&GRID=-1&TID=" + gameid + "&MD=" + MD;


                writeRequest(toSend1, command);
                break;
            case 5:

                break;
        }
    }
    /// <summary>
    /// Normalises the name the same way the keys were stored, trimmed and lowercase. An unknown
    /// name returns an empty string, and a null name throws.
    /// </summary>
    string getGameId(string gamename)
    {
        String gemeid="";
        gamename = gamename.Trim().ToLower();
        if (gameIds.ContainsKey(gamename))
            gemeid = gameIds[gamename];


        return gemeid;
    }
    public void sendGameJoinRequest(string gamename)
    {
        // Must be set before the CN=6 reply arrives, because handling that reply reads it for the
        // sit-in, the timer and the scene to load.
        currentRoomName = gamename;
        sendRequest(6,gamename,null);
        
    }
    




    /////////////////////////////////////////////////////////////////////////////////////////////
    void writeRequest(string str,int command)
    {

        // Shared framing for requests that already include the session id: sequence number, Base64
        // length and Base64 text, after which lastSentCommand is updated.
        int sobjectlength = seq++;

        string toSend1 = str;
        //send session Id in every request
        
        
        toSend1 = Base64.encode(toSend1);

        int intlength = toSend1.Length;
        byte[] lenarra = BitConverter.GetBytes(SwapEndianness(sobjectlength));
        byte[] contsize = BitConverter.GetBytes(SwapEndianness(intlength));

        byte[] msgdata = Encoding.ASCII.GetBytes(toSend1);

        MemoryStream ms = new MemoryStream();
        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            writer.Write(lenarra);
            writer.Write(contsize);
            writer.Write(msgdata);
        }
        byte[] senddataarray = ms.ToArray();



        sendDataToTCP(senddataarray);

        

        lastSentCommand = command;




    }



    public void ResetStopwatch()
    {
        // Restarts the shared round clock without touching timeValue.
        st = Stopwatch.StartNew();
    }


    /// <summary>
    /// Restarts the countdown once v plus timeValue reaches lucky36timervalue (64). Example: with
    /// timeValue 20, v 44 restarts it and v 43 does not.
    /// </summary>
    public void setLucky36TimerValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= lucky36timervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Uses the 69 threshold, and also restarts when timeValue is negative and v exactly cancels
    /// it, for example timeValue -5 with v 5.
    /// </summary>
    public void setWlgLucky36TimerValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= wlglucky36timervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        else if (timeValue < 0 && v + timeValue == 0)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Threshold amtimervalue (74). Example: timeValue 30 with v 44 gives 74, which restarts the
    /// countdown.
    /// </summary>
    public void setTimeValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= amtimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Threshold specialroulette12value (44). Example: timeValue 4 with v 40 restarts the
    /// countdown.
    /// </summary>
    public void setTimeValue12(int v)
    {
        waitFlag = false;
        if (v + timeValue >= specialroulette12value)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;

    }

    /// <summary>
    /// Threshold rouletteminitimervalue (49). Like the WLG variant, it also restarts when a
    /// negative timeValue is exactly cancelled by v.
    /// </summary>
    public void setMiniTimerValue(int v)
    {

        waitFlag = false;
        if (v + timeValue >= rouletteminitimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        else if (timeValue < 0 && v + timeValue == 0)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;

    }



    public void sendChangePasswordRequest(String username,String oldpassword,String newpwd,String repeatPwd)
    {
        int sobjectlength = seq++;

        // Both new-password fields are sent as given, so the server receives them side by side.
        string toSend1 = "CSID=" + sessionId + "&UN=" + username + "&UP=" + oldpassword + "&NP1=" + newpwd + "&NP2=" + repeatPwd;
        //send session Id in every request

        toSend1 = toSend1 + "&CN=" + 53;
        
        toSend1 = Base64.encode(toSend1);

        int intlength = toSend1.Length;
        byte[] lenarra = BitConverter.GetBytes(SwapEndianness(sobjectlength));
        byte[] contsize = BitConverter.GetBytes(SwapEndianness(intlength));

        byte[] msgdata = Encoding.ASCII.GetBytes(toSend1);

        MemoryStream ms = new MemoryStream();
        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            writer.Write(lenarra);
            writer.Write(contsize);
            writer.Write(msgdata);
        }
        byte[] senddataarray = ms.ToArray();





        try
        {
            sendDataToTCP(senddataarray);
        }
        catch (Exception err)
        {
            logMsg("SOCKET WRITE Exception for cn=" + 53);

        }

        lastSentCommand = 53;
    }
    /// <summary>
    /// The first connection request goes out only after the first 5-second interval has elapsed.
    /// </summary>
    void startConnectionSchedular()
    {
        conTimer = new System.Timers.Timer();
        // Tell the timer what to do when it elapses
        conTimer.Interval = 5000;
        conTimer.Elapsed += new ElapsedEventHandler(sendConnection);
        // Enable it
        conTimer.Start();
    }

    /// <summary>
    /// Runs on a timer thread. attempt starts at 0 and counts up with each send, so requests go out
    /// on elapses 1 to 21. On the 22nd, attempt is 21, the timer stops and isconnectionFailed is
    /// raised. Once sessionId is set, the last branch stops the timer instead.
    /// </summary>
    void sendConnection(object sender, ElapsedEventArgs e)
    {
        if (sessionId.Trim().Length <= 0 && attempt<=MaxAttempts)
        {
            logMsg("attempt " + attempt + "/" + MaxAttempts);
            sendConnectionRequest();
        }
        else if(attempt>MaxAttempts)
        {
            logMsg("Max Attempts Reached");
            try
            {
                conTimer.Stop();
            } catch(Exception ex)
            {
                Debug.Log("ex for stop " + ex);
            }
            isconnectionFailed = true;
            

        }
        else
        {
            conTimer.Stop();
            
        }
    }
}
