using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace InterActiveSyslogViewer
{
	/// <summary>
	/// Raised on the receiver's thread for each message: szIP is the sender address, szSource the
	/// source (the sender address until parsing finds a host), szMessage the decoded text.
	/// </summary>
	public delegate void SyslogReceiverProcessSyslogMessage(object sender, EventArgs e, string szIP, string szSource, string szMessage, int iSyslogCountNum);
	/// <summary>
	/// Raised on the receiver's thread when a socket fails and the listener has stopped.
	/// </summary>
	public delegate void SyslogReceiverAborted(object sender, EventArgs e, string szReason);

	/// <summary>
	/// Priority, the low three bits of the PRI.
	/// </summary>
	public enum SyslogPriorities
	{
		LOG_UNKNOWN = -1,
		LOG_EMERG = 0,
		LOG_ALERT = 1,
		LOG_CRIT = 2,
		LOG_ERR = 3,
		LOG_WARNING = 4,
		LOG_NOTICE = 5,
		LOG_INFO = 6,
		LOG_DEBUG = 7
	}

	/// <summary>
	/// Facility, the PRI divided by 8.
	/// </summary>
	public enum SyslogFacilities
	{
		LOG_KERN = 0, LOG_USER, LOG_MAIL, LOG_DAEMON, LOG_AUTH, LOG_SYSLOG, LOG_LPR, LOG_NEWS,
		LOG_UUCP, LOG_CRON, LOG_AUTHPRIV, LOG_FTP, LOG_NTP, LOG_SECURITY, LOG_CONSOLE, LOG_CLOCK,
		LOG_LOCAL0, LOG_LOCAL1, LOG_LOCAL2, LOG_LOCAL3, LOG_LOCAL4, LOG_LOCAL5, LOG_LOCAL6, LOG_LOCAL7
	}

	/// <summary>
	/// Text encodings, in the order of the toolbar's encoding list.
	/// </summary>
	public enum EncodingType
	{
		Ansi,
		UnicodeBig,
		UnicodeLittle,
		UTF8,
		UTF8WithPreamble
	}

	/// <summary>
	/// One received message as frmMain parses it.
	/// </summary>
	public class SyslogMsgDetails
	{
		public System.Drawing.Color clBackColor;
		public int iSyslogCountNum;
		public int iFacility;
		public int iProirity;
		public DateTime myDateTime;
		public string szSource;
		public string szRealSource;
		public string szFinalMessage;
		public int iSyslogVersion;
		public string szSyslogAppname;
		public string szSyslogProcID;
		public string szSyslogMSGID;
		public string szSyslogStructData;
		public string szSyslogSyslogTag;
	}

	/// <summary>
	/// The syslog server: a UDP listener, and a TCP listener taking one message a line, on one
	/// port. All sockets live on the receiver's own thread. Start, Stop and Pause only post the
	/// request and return; the thread carries it out, and GetThreadBusy is true until it has.
	/// </summary>
	public class CSyslogReceiver
	{
		public event SyslogReceiverProcessSyslogMessage ProcessSyslogMessage;
		public event SyslogReceiverAborted SyslogReceiverAborted;

		private const int REQ_NONE = 0, REQ_PAUSE = 1, REQ_RESUME = 2, REQ_STOP = 3;

		private Thread myThread;
		private volatile bool bRunning = false;
		private volatile bool bPaused = false;
		private volatile bool bBusy = false;
		private int iRequest = REQ_NONE;
		private int nPort = 514;
		private bool bEnableUdp = true;
		private bool bEnableTcp = false;
		private Encoding myEncoding = Encoding.Default;
		private int iSyslogCountNum = 0;

		/// <summary>
		/// The five encodings by toolbar index.
		/// </summary>
		private static Encoding GetEncoding(EncodingType myType)
		{
			switch (myType)
			{
				case EncodingType.UnicodeBig: return new UnicodeEncoding(true, false);
				case EncodingType.UnicodeLittle: return new UnicodeEncoding(false, false);
				case EncodingType.UTF8: return new UTF8Encoding(false);
				case EncodingType.UTF8WithPreamble: return new UTF8Encoding(true);
				default: return Encoding.Default;
			}
		}

		public bool GetRunning() { return bRunning; }
		public bool GetPaused() { return bPaused; }
		public bool GetThreadBusy() { return bBusy; }
		public int GetSyslogPort() { return nPort; }
		public void SetSyslogPort(int nNewPort) { nPort = nNewPort; }
		public void SetEnableUdpListener(bool bEnable) { bEnableUdp = bEnable; }
		public void SetEnableTcpListener(bool bEnable) { bEnableTcp = bEnable; }

		/// <summary>
		/// iIndex is the toolbar's encoding index.
		/// </summary>
		public void SetEncoding(int iIndex)
		{
			myEncoding = GetEncoding((EncodingType)iIndex);
		}

		/// <summary>
		/// Starts the listener thread, or resumes when paused.
		/// </summary>
		public void StartSyslogListener()
		{
			if (bPaused)
			{
				ResumeSyslogListener();
				return;
			}
			if (bRunning || bBusy)
				return;
			bBusy = true;
			Interlocked.Exchange(ref iRequest, REQ_NONE);
			myThread = new Thread(new ThreadStart(ListenThread));
			myThread.Name = "SyslogReceiver";
			myThread.IsBackground = true;
			myThread.Start();
		}

		public void ResumeSyslogListener()
		{
			if (bPaused)
				PostRequest(REQ_RESUME);
		}

		public void PauseSyslogListener()
		{
			if (bRunning)
				PostRequest(REQ_PAUSE);
		}

		public void StopSyslogListener()
		{
			if (bRunning || bPaused)
				PostRequest(REQ_STOP);
		}

		private void PostRequest(int iNewRequest)
		{
			bBusy = true;
			Interlocked.Exchange(ref iRequest, iNewRequest);
		}

		/// <summary>
		/// Binds the sockets, then waits on all of them in turns of 100 ms so that requests are
		/// seen. A socket failure closes everything and raises SyslogReceiverAborted.
		/// </summary>
		private void ListenThread()
		{
			Socket myUdp = null;
			Socket myTcp = null;
			Dictionary<Socket, TcpClientState> myClients = new Dictionary<Socket, TcpClientState>();
			string szAbortReason = null;
			try
			{
				if (bEnableUdp)
				{
					myUdp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
					// Mono shares UDP ports by default; a port in use has to fail here
					myUdp.ExclusiveAddressUse = true;
					myUdp.Bind(new IPEndPoint(IPAddress.Any, nPort));
				}
				if (bEnableTcp)
				{
					myTcp = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					myTcp.Bind(new IPEndPoint(IPAddress.Any, nPort));
					myTcp.Listen(16);
				}
				bRunning = true;
				bBusy = false;

				byte[] bBuffer = new byte[65536];
				while (true)
				{
					int iReq = Interlocked.Exchange(ref iRequest, REQ_NONE);
					if (iReq == REQ_STOP)
						break;
					if (iReq == REQ_PAUSE)
					{
						bRunning = false;
						bPaused = true;
						bBusy = false;
					}
					else if (iReq == REQ_RESUME)
					{
						bPaused = false;
						bRunning = true;
						bBusy = false;
					}

					List<Socket> aRead = new List<Socket>(myClients.Keys);
					if (myUdp != null)
						aRead.Add(myUdp);
					if (myTcp != null)
						aRead.Add(myTcp);
					if (aRead.Count == 0)
					{
						Thread.Sleep(100);
						continue;
					}
					Socket.Select(aRead, null, null, 100000);
					foreach (Socket mySocket in aRead)
					{
						if (mySocket == myUdp)
						{
							EndPoint myRemote = new IPEndPoint(IPAddress.Any, 0);
							int iLen = myUdp.ReceiveFrom(bBuffer, ref myRemote);
							string szIP = ((IPEndPoint)myRemote).Address.ToString();
							RaiseMessage(szIP, myEncoding.GetString(bBuffer, 0, iLen));
						}
						else if (mySocket == myTcp)
						{
							Socket myClient = myTcp.Accept();
							myClients.Add(myClient, new TcpClientState(((IPEndPoint)myClient.RemoteEndPoint).Address.ToString(), myEncoding));
						}
						else
						{
							TcpClientState myState = myClients[mySocket];
							int iLen = 0;
							try
							{
								iLen = mySocket.Receive(bBuffer);
							}
							catch (SocketException)
							{
								// a client that resets ends only its own connection
							}
							if (iLen > 0)
							{
								foreach (string szLine in myState.AddBytes(bBuffer, iLen))
									RaiseMessage(myState.szIP, szLine);
							}
							else
							{
								if (myState.sbLine.Length > 0)
									RaiseMessage(myState.szIP, myState.sbLine.ToString());
								myClients.Remove(mySocket);
								mySocket.Close();
							}
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
				// the program is ending; Mono aborts background threads
			}
			catch (Exception ex)
			{
				szAbortReason = ex.Message;
				CMisc.WriteError(Thread.CurrentThread.Name, "CSyslogReceiver", "Listener failed: " + ex.ToString());
			}
			foreach (Socket myClient in myClients.Keys)
				myClient.Close();
			if (myUdp != null)
				myUdp.Close();
			if (myTcp != null)
				myTcp.Close();
			bRunning = false;
			bPaused = false;
			bBusy = false;
			if (szAbortReason != null && SyslogReceiverAborted != null)
				SyslogReceiverAborted(this, EventArgs.Empty, szAbortReason);
		}

		/// <summary>
		/// Counts and hands on a message; while paused it is dropped.
		/// </summary>
		private void RaiseMessage(string szIP, string szMessage)
		{
			if (bPaused)
				return;
			iSyslogCountNum++;
			if (ProcessSyslogMessage != null)
				ProcessSyslogMessage(this, EventArgs.Empty, szIP, szIP, szMessage, iSyslogCountNum);
		}

		/// <summary>
		/// A TCP sender's text not yet ended by a line feed. Bytes are decoded as they come, so a
		/// character split across two reads is kept whole.
		/// </summary>
		private class TcpClientState
		{
			public string szIP;
			public StringBuilder sbLine = new StringBuilder();
			private Decoder myDecoder;

			public TcpClientState(string szNewIP, Encoding myEncoding)
			{
				szIP = szNewIP;
				myDecoder = myEncoding.GetDecoder();
			}

			/// <summary>
			/// Returns the lines completed by these bytes, without CR or LF.
			/// </summary>
			public List<string> AddBytes(byte[] bData, int iLen)
			{
				List<string> aLines = new List<string>();
				char[] cChars = new char[myDecoder.GetCharCount(bData, 0, iLen)];
				int iChars = myDecoder.GetChars(bData, 0, iLen, cChars, 0);
				for (int i = 0; i < iChars; i++)
				{
					if (cChars[i] == '\n')
					{
						aLines.Add(sbLine.ToString().TrimEnd('\r'));
						sbLine.Length = 0;
					}
					else
						sbLine.Append(cChars[i]);
				}
				return aLines;
			}
		}
	}
}
