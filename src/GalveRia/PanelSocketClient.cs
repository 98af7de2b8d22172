/*
 * Keeps a TCP connection to a panel server and turns its byte stream into NUL-terminated text
 * messages for subscribers. ConnectClient opens the socket and starts an asynchronous receive
 * loop. OnDataReceived gathers the incoming ASCII text and cuts it at the last NUL. It drops short
 * messages, removes ping tags and characters not legal in XML, and raises DataReceived with the
 * client's page ID. Send adds the NUL terminator on the way out. Creation and activity times feed
 * Age and ActivityAge; a lazily built shared instance can be dropped and rebuilt.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;
using System.Diagnostics;

public class PanelSocketClient
{
	/// <summary>
	/// Rebuilt by Instance after DestroySingleton sets it to null, so the next access creates a new
	/// client with a fresh singleton timestamp.
	/// </summary>
	private static Lazy<PanelSocketClient> _instance = new Lazy<PanelSocketClient>(() => new PanelSocketClient(true));
	/// <summary>
	/// Receive-loop state: buffer is refilled by each read, while sb keeps text that has arrived
	/// but not yet ended with a NUL.
	/// </summary>
	public class StateObject
	{
		public Socket workSocket = null;
		public const int BufferSize = 16384;
		public byte[] buffer = new byte[BufferSize];
		public StringBuilder sb = new StringBuilder();
		public Guid id;
	}

	private static ManualResetEvent receiveDone = new ManualResetEvent(false);

	byte[] m_dataBuffer = new byte[10];
	IAsyncResult m_result;
	public AsyncCallback m_pfnCallBack;
	public Socket m_clientSocket;
	static public PanelSocketClient Instance {
		get {
			if (_instance == null) _instance = new Lazy<PanelSocketClient>(() => new PanelSocketClient(true));
			return _instance.Value;
		}
	}

	public delegate void DataReceivedDelegate(string data, string pageId);
	public event DataReceivedDelegate DataReceived;

	private bool connecting = false;
	private DateTime _created;
	private DateTime _lastActivity;
	private string pageId;
	private DateTime singletonCreated;
	private object _myLockToken = new Object(); //Object for locking access to thread

	public PanelSocketClient(bool singlton = false)
	{
		_created = DateTime.Now;
		_lastActivity = _created;
		if(singlton) singletonCreated = DateTime.Now;
	}

	public PanelSocketClient(string id)
	{
		_created = DateTime.Now;
		_lastActivity = _created;
		pageId = id;
	}

	/// <summary>
	/// Returns seconds since the shared instance was built, or -1 for clients made without the
	/// singleton flag, whose singletonCreated stays DateTime.MinValue.
	/// </summary>
	public int SingltonAge()
	{
		if (singletonCreated != DateTime.MinValue) {
			return (int)(DateTime.Now - singletonCreated).TotalSeconds;
		}
		return -1;
	}

	public static void DestroySingleton() {
		_instance = null;
	}

	public string PageId => pageId;
	public int Age => (int)(DateTime.Now - _created).TotalSeconds;
	public int ActivityAge => (int)(DateTime.Now - _lastActivity).TotalSeconds;

	public int GetSubscribers() {
		if (DataReceived == null) return 0;
		return DataReceived.GetInvocationList().Length;
	}

	/// <summary>
	/// Removing first keeps the same delegate from being registered twice, so repeated connects
	/// with one handler still deliver each message once.
	/// </summary>
	public void Subscribe(DataReceivedDelegate dataDel) {
		if (dataDel != null) {
			DataReceived -= dataDel;
			DataReceived += dataDel;
		}
	}

	public void UnsubscribeAll() {
		DataReceived = null;
	}

	public void Unsubscribe(DataReceivedDelegate dataDel) {
		DataReceived -= dataDel;
	}

	/// <summary>
	/// While another connect is in progress, the connecting flag makes this return false without
	/// trying; the handler is still subscribed. Any failure, such as an address that does not
	/// parse, is logged and yields false.
	/// </summary>
	public bool ConnectClient(string url, DataReceivedDelegate dataDel = null) {
		bool retVal = false;

		Subscribe(dataDel);

		if (!connecting) {
			connecting = true;

			try {
				m_clientSocket?.Close(); // the previous socket, if any
				// Create The Socket
				m_clientSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream, ProtocolType.Tcp);

				// Parse the url to an IP address
				IPAddress ip = IPAddress.Parse(url);

				// This is the listening port on the panel server
				int iPortNo = 9999;

				// IP Address and port number combined to an endpoint
				IPEndPoint ipEnd = new IPEndPoint(ip,iPortNo);

				m_clientSocket.Connect(ipEnd);

				if (m_clientSocket.Connected) {
					retVal = true;
					// The receive loop starts only after the blocking connect has succeeded.
					WaitForData(m_clientSocket);
				}
			} catch (SocketException se) {
				Debug.WriteLine("ConnectClient: " + se.Message);
			} catch (FormatException fe) {
				Debug.WriteLine("ConnectClient: " + fe.Message);
			} catch (Exception e) {
				Debug.WriteLine("ConnectClient: " + e.Message);
			}
			// All exceptions are caught above, so the flag is always cleared and later attempts
			// can proceed.
			connecting = false;
		}

		if (retVal) {
			Debug.WriteLine("Client connected");
		}

		return retVal;
	}

	public void DisconnectClient() {
		if (m_clientSocket != null) {
			try {
				Debug.WriteLine("Disconnecting client");
				// Shutdown is only attempted on a connected socket; Close runs either way.
				if (m_clientSocket.Connected) m_clientSocket.Shutdown(SocketShutdown.Both);
				m_clientSocket.Close();
				m_clientSocket = null;
			} catch (Exception e) {
				Debug.WriteLine("Error disconnecting client. " + e.Message);
			}
		}
	}

	public bool IsConnected() {
		bool retVal = false;

		if (m_clientSocket != null) {
			retVal = m_clientSocket.Connected;
		}

		return retVal;
	}

	public void WaitForData(Socket handler) {
		try {
			// Create the state object.  
			StateObject state = new StateObject {
				workSocket = handler,
				id = Guid.NewGuid()
			};
			// OnDataReceived continues the loop with this same state object, so sb carries partial
			// text across reads.
			m_clientSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(OnDataReceived), state);
		} catch (SocketException) {
		}
	}


public void OnDataReceived(IAsyncResult asyn) {
		try {
			// Retrieve the state object and the handler socket
			// from the asynchronous state object.  
			StateObject state = (StateObject)asyn.AsyncState;
			// A result of 0 means the peer closed the connection; no new read is issued then, and
			// the loop ends.
			int bytesRead = state.workSocket.EndReceive(asyn);
			if (bytesRead > 0) {
				// Serialises message handling and subscriber calls across overlapping callbacks.
				lock (_myLockToken) {
					state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
					String content = "";
					try {
						content = state.sb.ToString();
					} catch (Exception exp) {
						Debug.WriteLine(exp.Message);
					}
					// A message is handled only when a NUL appears after the first character;
					// otherwise another read is issued and text keeps building up. Example:
					// accumulated "A\0B" yields "A\0" for delivery and keeps "B" for later.
					if (content.IndexOf('\0') > 0) {
						content = content.Substring(0, content.LastIndexOf('\0') + 1); // the rest is the start of the next message
						if (DataReceived != null) {
						    // Messages of 40 characters or fewer are dropped unless they contain
						    // PANELLIMIT or PANELLICENSE, so a lone ping neither reaches
						    // subscribers nor refreshes _lastActivity.
						    if ((content.Length > 40 || content.Contains("PANELLIMIT")) || content.Contains("PANELLICENSE")) {
                                _lastActivity = DateTime.Now;

						        // Ping tags inside longer batches are removed before the text
						        // reaches subscribers.
						        content = content.Replace("<PING>0</PING>", "");
						        content = content.Replace("<PING>1</PING>", "");
						        // NUL is not a legal XML character, so this also strips the
						        // message terminators.
						        content = ToValidXmlCharactersString(content);
                                DataReceived(content, pageId);
						    }
						}
					} else { // Not all data received. Get more.
						state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(OnDataReceived), state);
						return;
					}
					// Drops everything up to and including the last NUL and keeps the start of the
					// next message, then issues the next read.
					state.sb.Remove(0, state.sb.ToString().LastIndexOf('\0') + 1);
					state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(OnDataReceived), state);
				}
			}
		} catch (ObjectDisposedException) {
			// Each of these catches ends the receive loop, because no further BeginReceive is
			// issued.
			Console.WriteLine("OnDataReceived: Socket has been closed");
		} catch (SocketException se) {
			Console.WriteLine("OnDataReceived: " + se.Message);
		} catch (Exception ex) {
			Console.WriteLine("OnDataReceived: " + ex.Message);
		}
	}

	public void SendPing() {
		Send("<PING>1</PING>");
	}

	public void Send(string text) {
		// Convert string to byte data
		try {
			// Each outgoing message is NUL-terminated, the same framing OnDataReceived expects on
			// input.
			string finalText = text + "\0";
			byte[] byData = Encoding.ASCII.GetBytes(finalText);
			// Send data over socket
			if (m_clientSocket != null) {
				m_clientSocket.Send(byData);
				// Only a real send refreshes _lastActivity; with no socket the text is discarded
				// without notice.
				_lastActivity = DateTime.Now;
			}
		} catch (SocketException se) {
			Debug.WriteLine("Send: " + se.Message);
		}
	}

	/// <summary>
	/// Copies the part before the first illegal character in one step, then filters the rest one
	/// character at a time. A string with no illegal characters, or null, is returned as is.
	/// Example: "a\0b" becomes "ab".
	/// </summary>
	public static string ToValidXmlCharactersString(string s, int startIndex = 0)
	{
		int index = IndexOfFirstInvalidXMLChar(s, startIndex);

		if (index < 0) return s;

		startIndex = index;
		int len = s.Length;
		StringBuilder sb = new StringBuilder(len);

		if (startIndex > 0) sb.Append(s, 0, startIndex);

		for (int i = startIndex; i < len; i++)
			if (IsLegalXmlChar(s[i])) sb.Append(s[i]);

		return sb.ToString();
	}

	public static int IndexOfFirstInvalidXMLChar(string s, int startIndex = 0)
	{
		// Null, empty or past-the-end input all return -1, the same as having no illegal
		// character; a negative start is treated as 0.
		if (s != null && s.Length > 0 && startIndex < s.Length)
		{
			if (startIndex < 0) startIndex = 0;

			int len = s.Length;
			for (int i = startIndex; i < len; i++)
				if (!IsLegalXmlChar(s[i])) return i;
		}

		return -1;
	}

	/// <summary>
	/// Accepts tab, line feed and carriage return, but no other character below space, so NUL is
	/// rejected. Surrogate code units and U+FFFE/U+FFFF are also rejected.
	/// </summary>
	public static bool IsLegalXmlChar(char c)
	{
		return
		   (c == 0x9 /* == '\t' == 9   */          ||
			c == 0xA /* == '\n' == 10  */          ||
			c == 0xD /* == '\r' == 13  */          ||
			(c >= 0x20 && c <= 0xD7FF) ||
			(c >= 0xE000 && c <= 0xFFFD) ||
			(c >= 0x10000 && c <= 0x10FFFF));
	}
}
