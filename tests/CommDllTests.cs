using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommunicationDll;
using Xunit;

namespace MPControl.Tests
{
	/// <summary>
	/// CommDll on one end of a socat pseudo terminal pair; the test plays the device on the
	/// other end. Opening the port under Mono needs LD_PRELOAD=stubs/ptyioctl.so (test.sh).
	/// </summary>
	public class CommDllTests : IDisposable
	{
		private readonly string m_sLink = "/tmp/commdll_" + Guid.NewGuid().ToString("N").Substring(0, 12);
		private readonly Process m_pSocat;
		private readonly CommDll m_pComm = new CommDll();
		private SerialPort m_pDevice;
		private TranceiverBuffer m_pReply;
		private readonly ManualResetEventSlim m_pReplied = new ManualResetEventSlim();

		public CommDllTests()
		{
			m_pSocat = Process.Start(new ProcessStartInfo("socat",
				"-d pty,raw,echo=0,link=" + m_sLink + "a pty,raw,echo=0,link=" + m_sLink + "b") { UseShellExecute = false });
			for (int i = 0; i < 50 && !(File.Exists(m_sLink + "a") && File.Exists(m_sLink + "b")); i++)
				Thread.Sleep(100);
		}

		public void Dispose()
		{
			m_pComm.Disconnect();
			if (m_pDevice != null)
				m_pDevice.Close();
			if (!m_pSocat.HasExited)
				m_pSocat.Kill();
			m_pSocat.WaitForExit(5000);
			m_pSocat.Dispose();
			File.Delete(m_sLink + "a");
			File.Delete(m_sLink + "b");
		}

		private void Open()
		{
			m_pDevice = new SerialPort(m_sLink + "b", 9600) { ReadTimeout = 3000 };
			m_pDevice.Open();
			Assert.True(m_pComm.Connection(m_sLink + "a", BaudRate.BR9600, DataBits.DB8, Parity.None, StopBits.One, Handshake.None));
			m_pComm.AddReplyCalBack(pMessage => { m_pReply = pMessage; m_pReplied.Set(); });
			Assert.True(m_pComm.Connect());
			Assert.True(m_pComm.IsPortOpen);
		}

		private long Send(string sFrame, int iTimeOut)
		{
			TranceiverBuffer pMessage = new TranceiverBuffer { TimeOutInterval = iTimeOut, ByteDelay = 20 };
			pMessage.SetTxMessage(sFrame);
			return m_pComm.AddMesage(pMessage);
		}

		/// <summary>Reads from the device end until ETX.</summary>
		private string ReadFrame()
		{
			StringBuilder pFrame = new StringBuilder();
			int iByte;
			do
			{
				iByte = m_pDevice.ReadByte();
				pFrame.Append((char)iByte);
			} while (iByte != TranceiverBuffer.EndOfMessage);
			return pFrame.ToString();
		}

		/// <summary>
		/// A queued message reaches the device and its reply comes back through the reply
		/// callback; the ETX and line ends after the data are dropped, STX shows as "{02h}".
		/// </summary>
		[Fact]
		public void QueuedMessageGetsTheDeviceReply()
		{
			Open();
			long lID = Send("\u0002GCF\u0003", 3000);
			Assert.NotEqual(-1, lID);
			Assert.Equal("\u0002GCF\u0003", ReadFrame());
			m_pDevice.Write("\u0002GCF2\u0003\r\n");

			Assert.True(m_pReplied.Wait(5000));
			Assert.Equal((int)ErrorCodes.SUCCESS, m_pReply.ErrorCode);
			Assert.Equal(lID, m_pReply.MessageID);
			Assert.Equal("{02h}GCF2", m_pReply.GetRxMessageAsAsciiString());
			Assert.Equal("{02h}{47h}{43h}{46h}{32h}", m_pReply.GetRxMessageAsString());
		}

		/// <summary>With no answer the reply callback gets the message marked TIMED_OUT.</summary>
		[Fact]
		public void UnansweredMessageTimesOut()
		{
			Open();
			Stopwatch pWatch = Stopwatch.StartNew();
			Send("\u0002GBY\u0003", 300);
			Assert.Equal("\u0002GBY\u0003", ReadFrame());

			Assert.True(m_pReplied.Wait(5000));
			Assert.Equal((int)ErrorCodes.TIMED_OUT, m_pReply.ErrorCode);
			Assert.Equal("TIMED OUT", m_pReply.ErrorMessage);
			Assert.Equal(0, m_pReply.GetRxMessageLenght());
			Assert.True(pWatch.ElapsedMilliseconds >= 300);
		}

		/// <summary>A MODBus reply comes back with the bytes read, no more.</summary>
		[Fact]
		public void ModbusReplyComesBackAsRead()
		{
			Open();
			TranceiverBuffer pMessage = new TranceiverBuffer { TimeOutInterval = 3000, ByteDelay = 20 };
			pMessage.SetTxMobBusMessage(1, (byte)MODBusFunctionCodes.WriteSingleRegisters, 1, 0, new ushort[] { 3 });
			m_pComm.AddMesage(pMessage);
			byte[] pFrame = new byte[] { 1, 6, 0, 1, 0, 3, 0x98, 0x0B };
			byte[] pRequest = new byte[pFrame.Length];
			for (int i = 0; i < pRequest.Length; i++)
				pRequest[i] = (byte)m_pDevice.ReadByte();
			Assert.Equal(pFrame, pRequest);
			m_pDevice.Write(pFrame, 0, pFrame.Length);

			Assert.True(m_pReplied.Wait(5000));
			Assert.Equal(pFrame, m_pReply.GetRxMessageAsBytes());
		}

		/// <summary>Over TCP too, a reply that never comes is TIMED_OUT.</summary>
		[Fact]
		public void UnansweredTcpMessageTimesOut()
		{
			TcpListener pDevice = new TcpListener(IPAddress.Loopback, 0);
			pDevice.Start();
			try
			{
				Assert.True(m_pComm.Connection(IPAddress.Loopback.ToString(), ((IPEndPoint)pDevice.LocalEndpoint).Port));
				m_pComm.AddReplyCalBack(pMessage => { m_pReply = pMessage; m_pReplied.Set(); });
				Assert.True(m_pComm.Connect());
				using (Socket pConnection = pDevice.AcceptSocket())
				{
					Send("\u0002GBY\u0003", 300);

					Assert.True(m_pReplied.Wait(5000));
					Assert.Equal((int)ErrorCodes.TIMED_OUT, m_pReply.ErrorCode);
				}
			}
			finally
			{
				pDevice.Stop();
			}
		}

		/// <summary>
		/// A send that fails on a connection the device reset still answers its message,
		/// with the error, and what comes after is refused rather than queued for nothing.
		/// </summary>
		[Fact]
		public void FailedTcpSendAnswersWithTheError()
		{
			TcpListener pDevice = new TcpListener(IPAddress.Loopback, 0);
			pDevice.Start();
			try
			{
				m_pComm.Connection(IPAddress.Loopback.ToString(), ((IPEndPoint)pDevice.LocalEndpoint).Port);
				m_pComm.AddReplyCalBack(pMessage => { m_pReply = pMessage; m_pReplied.Set(); });
				Assert.True(m_pComm.Connect());
				using (Socket pConnection = pDevice.AcceptSocket())
				{
					pConnection.LingerState = new LingerOption(true, 0);
				}
				Thread.Sleep(200);
				Send("\u0002GBY\u0003", 300);

				Assert.True(m_pReplied.Wait(5000));
				Assert.NotEqual((int)ErrorCodes.SUCCESS, m_pReply.ErrorCode);
				Thread.Sleep(200);
				Assert.Equal(-1, Send("\u0002GBY\u0003", 300));
			}
			finally
			{
				pDevice.Stop();
			}
		}

		/// <summary>
		/// Unsolicited data reaches the receive callback once every enabled line end has
		/// come; here line feed alone, so a chunk ending in CR waits for the rest. Once listening is off
		/// again, the receiver waits for nothing: the line can be closed.
		/// </summary>
		[Fact]
		public void ListeningDeliversDataEndedByTheEnabledLineEnd()
		{
			Open();
			string sReceived = null;
			ManualResetEventSlim pGot = new ManualResetEventSlim();
			m_pComm.AddRecieveCalBack(sMessage => { sReceived = sMessage; pGot.Set(); });
			m_pComm.EnableReceiveETX = false;
			m_pComm.EnableReceiveCarriageReturn = false;
			m_pComm.EnableReceiveLineFeed = true;
			m_pComm.EnableRecListening = true;

			m_pDevice.Write("X\r");
			Assert.False(pGot.Wait(300));
			m_pDevice.Write("STA1\n");
			Assert.True(pGot.Wait(3000));
			Assert.Equal("X\rSTA1\n", sReceived);

			m_pComm.EnableRecListening = false;
			Thread.Sleep(100);
			Task<bool> pDisconnect = Task.Run(() => m_pComm.Disconnect());
			bool bClosed = pDisconnect.Wait(2000);
			// A byte frees a receiver left waiting for one, so that the run goes on.
			m_pDevice.Write("\n");
			Assert.True(bClosed);
		}
	}

	/// <summary>The MODBus frames of TranceiverBuffer: fields in order, CRC low byte first.</summary>
	public class TranceiverBufferTests
	{
		[Theory]
		[InlineData(MODBusFunctionCodes.ReadHoldingRegister, 0, 2, null, new byte[] { 1, 3, 0, 0, 0, 2, 0xC4, 0x0B })]
		[InlineData(MODBusFunctionCodes.WriteSingleRegisters, 1, 0, new ushort[] { 3 }, new byte[] { 1, 6, 0, 1, 0, 3, 0x98, 0x0B })]
		[InlineData(MODBusFunctionCodes.WriteMultipleRegisters, 1, 2, new ushort[] { 0x1234, 5 },
			new byte[] { 1, 0x10, 0, 1, 0, 2, 4, 0x12, 0x34, 0, 5, 0xB6, 0xD6 })]
		[InlineData(MODBusFunctionCodes.WriteMultipleCoils, 0x13, 10, new ushort[] { 0xCD, 1 },
			new byte[] { 1, 0x0F, 0, 0x13, 0, 0x0A, 2, 0xCD, 1, 0x72, 0xCB })]
		public void ModbusRequestFrames(MODBusFunctionCodes eFunction, uint iStart, uint iCount, ushort[] pData, byte[] pFrame)
		{
			TranceiverBuffer pBuffer = new TranceiverBuffer();
			pBuffer.SetTxMobBusMessage(1, (byte)eFunction, iStart, iCount, pData);
			Assert.True(pBuffer.IsModbus);
			Assert.Equal(pFrame, pBuffer.GetTxMessageAsBytes());
		}

		[Fact]
		public void ModbusReplyFields()
		{
			TranceiverBuffer pBuffer = new TranceiverBuffer();
			pBuffer.SetRxMessage(new byte[] { 1, 3, 4, 0, 10, 0x12, 0x34, 0, 0 });
			TranceiverBuffer.ModBusParameters pReply = pBuffer.GetRxModBusMessage();
			Assert.Equal(1, pReply.iDeviceAddress);
			Assert.Equal(MODBusFunctionCodes.ReadHoldingRegister, pReply.eCommand);
			Assert.Equal(4, pReply.iByteCount);
			Assert.Equal(new ushort[] { 10, 0x1234 }, pReply.iData);

			pBuffer.SetRxMessage(new byte[] { 1, 6, 0, 1, 0, 3, 0x98, 0x0B });
			pReply = pBuffer.GetRxModBusMessage();
			Assert.Equal(1, pReply.iStartAdress);
			Assert.Equal(new ushort[] { 3 }, pReply.iData);
		}
	}
}
