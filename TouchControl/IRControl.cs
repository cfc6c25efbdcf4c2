/*
 * Wraps a USB-UIRT Controller to send, learn and relay infrared codes. The constructor checks the
 * driver version, creates the controller and hooks its Received event, which rebroadcasts incoming
 * codes over UDP and records them in a list passed in by the caller. TransmitCode blocks on a
 * ManualResetEvent that the completion handler signals, while TransmitCodeAsync starts a send and
 * returns at once. LearnCode starts an asynchronous learn and returns; LearnCompletedArgs stays
 * null until mc_LearnCompleted stores the outcome, and CancelLearning may end it early. Transmit
 * and learn first create the controller if it is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;

using UsbUirt;

namespace TouchControl
{
	public class IRControl
	{
		#region Variables

		private Controller mc;
		private string version = "";

		/// <summary>
		/// Both transmit methods send in this format, so every code passed to them must be in
		/// Pronto form.
		/// </summary>
		private static CodeFormat transmitFormat = CodeFormat.Pronto;
		private bool shouldStopLearning = false;
		private string error;
		private LearnCompletedEventArgs learnCompletedArgs;
		private string learnedCode;

		private bool shouldBroadcast = false;
		private double repeatBroadcastTimeout = 1000;
		private string lastBroadcastCode;
		private DateTime lastBroadcastTime;
		private List<string> broadcastLog;

		#endregion

		#region Constructor

		/// <summary>
		/// On a driver version mismatch the constructor returns before any other setup, so
		/// broadcasting stays off and the log is never stored. If Controller creation throws, mc
		/// stays null and the version text stays empty.
		/// </summary>
		public IRControl(string irHardware, bool broadcast, ref List<string> log)
		{
			if (Controller.DriverVersion != 0x0100)
			{
				version = "ERROR: Invalid USBUIRT version!\n";
				return;
			}

			shouldBroadcast = broadcast;
			// The caller's list object is kept and mutated by mc_Received, so the caller sees each
			// broadcast code.
			broadcastLog = log;
			// Starting the clock here means codes received in the first second after construction
			// are not broadcast.
			lastBroadcastTime = DateTime.Now;

			try
			{
				this.mc = new Controller();
			}
			catch
			{
			}

			if (this.mc != null)
			{
				version =
					"USBUIRT: Protocol=" + this.mc.ProtocolVersion + "; Firmware=" +
					this.mc.FirmwareVersion + " (" + this.mc.FirmwareDate.ToShortDateString() + ")";

				this.mc.Received += new Controller.ReceivedEventHandler(mc_Received);
			}
		}

		#endregion Constructor

		#region Publics

		public bool ShouldBroadcast
		{
			get
			{
				return this.shouldBroadcast;
			}
			set
			{
				this.shouldBroadcast = value;
			}
		}

		public LearnCompletedEventArgs LearnCompletedArgs
		{
			get
			{
				return this.learnCompletedArgs;
			}
			set
			{
				this.learnCompletedArgs = value;
			}
		}

		#endregion Publics

		#region Privates

		/// <summary>
		/// The ManualResetEvent comes back as UserState and is signalled to release TransmitCode.
		/// If the completion arrives after a timeout has disposed the event, Set throws and the
		/// catch absorbs it.
		/// </summary>
		private void mc_TransmitCompleted(object sender, TransmitCompletedEventArgs e)
		{
			try
			{
				(e.UserState as ManualResetEvent).Set();
			}
			catch
			{
			}
		}

		#endregion Privates

		#region Properties

		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		public string Error
		{
			get
			{
				return this.error;
			}
			set
			{
				this.error = value;
			}
		}

		public bool ShouldStopLearning
		{
			get
			{
				return this.shouldStopLearning;
			}
			set
			{
				this.shouldStopLearning = value;
			}
		}

		public string LearnedCode
		{
			get
			{
				return this.learnedCode;
			}
			set
			{
				this.learnedCode = value;
			}
		}

		#endregion Properties

		#region Transmit

		public string TransmitCode(string irCode, int irRepeat)
		{
			string result = "";

			if (this.mc == null)
			{
				this.mc = new Controller();
			}

			using (ManualResetEvent mre = new ManualResetEvent(false))
			{
				// Subscribed per call and removed in finally, so repeated calls never stack
				// handlers; removal with a new delegate works because delegates to the same method
				// and target compare equal.
				this.mc.TransmitCompleted += new Controller.TransmitCompletedEventHandler(mc_TransmitCompleted);
				try
				{
					this.mc.TransmitAsync(irCode, transmitFormat, irRepeat, TimeSpan.Zero, mre);
					// Waits at most 5000 ms for the completion handler to signal.
					if (mre.WaitOne(5000, false))
					{
						result = "Finished transmitting code.";
					}
					else
					{
						result = "Timed out transmitting code.";
					}
				}
				catch (Exception e)
				{
					result = e.Message;
					throw;
				}
				finally
				{
					this.mc.TransmitCompleted -= new Controller.TransmitCompletedEventHandler(mc_TransmitCompleted);
				}
			}


			return result;
		}

		/// <summary>
		/// Does not subscribe to TransmitCompleted, so nothing waits on the event; the result is
		/// empty whether the send was started or no controller exists.
		/// </summary>
		public string TransmitCodeAsync(string irCode, int irRepeat)
		{
			string result = "";

			if (this.mc == null)
			{
				try
				{
					this.mc = new Controller();
				}
				catch
				{
				}
			}

			using (ManualResetEvent mre = new ManualResetEvent(false))
			{
				try
				{
					if (this.mc != null)
					{
						this.mc.TransmitAsync(irCode, transmitFormat, irRepeat, TimeSpan.Zero, mre);
					}
				}
				catch (Exception e)
				{
					result = e.Message;
					throw;
				}
			}


			return result;
		}

		#endregion Transmit

		#region Learn

		public void LearnCode()
		{
			if (this.mc == null)
			{
				try
				{
					this.mc = new Controller();
				}
				catch
				{
				}
			}

			CodeFormat learnFormat = CodeFormat.Pronto;
			LearnCodeModifier modifier = LearnCodeModifier.None;

			// Cleared so a waiter sees a non-null value only after this learn completes.
			this.learnCompletedArgs = null;

			// These handlers are removed either in mc_LearnCompleted or in CancelLearning, so each
			// learn leaves none behind.
			this.mc.Learning += new Controller.LearningEventHandler(mc_Learning);
			this.mc.LearnCompleted += new Controller.LearnCompletedEventHandler(mc_LearnCompleted);

			try
			{
				this.mc.LearnAsync(learnFormat, modifier, this.learnCompletedArgs);
			}
			catch (Exception ex)
			{
				this.error = ex.Message;
				throw;
			}
		}

		public void CancelLearning()
		{
			try
			{
				// Passes the same field used as the learn state; any failure here, such as no
				// controller, is swallowed.
				this.mc.LearnAsyncCancel(this.learnCompletedArgs);
				this.mc.Learning -= mc_Learning;
				this.mc.LearnCompleted -= mc_LearnCompleted;
			}
			catch
			{
			}
		}

		private static void mc_Learning(object sender, LearningEventArgs e)
		{
		}

		private void mc_LearnCompleted(object sender, LearnCompletedEventArgs e)
		{
			// LearnedCode keeps its old value when a learn is cancelled or fails. It is set before
			// LearnCompletedArgs, which the learn loop on the UI thread waits for.
			if (e != null && !e.Cancelled && e.Error == null)
			{
				this.learnedCode = e.Code;
			}
			this.learnCompletedArgs = e;
			this.mc.Learning -= mc_Learning;
			this.mc.LearnCompleted -= mc_LearnCompleted;
		}

		#endregion Learn

		#region Receive

		private void mc_Received(object sender, ReceivedEventArgs e)
		{
			// When the broadcast is turned on it floods the local net with UDP
			// messages, so repeated codes within the timeout are skipped
			if (shouldBroadcast)
			{
				// Any code, not only a repeat, within repeatBroadcastTimeout of the last broadcast
				// is dropped: after a send at 0 ms, a code at 600 ms is skipped and one at 1200 ms
				// is sent.
				if (DateTime.Now > lastBroadcastTime.AddMilliseconds(repeatBroadcastTimeout))
				{
					// Sends to the IPv4 broadcast address on UDP port 8851, with the code as ASCII
					// bytes.
					IPEndPoint host = new IPEndPoint(IPAddress.Broadcast, 8851);
					Socket sock = new Socket(
						AddressFamily.InterNetwork, 
						SocketType.Dgram, 
						ProtocolType.Udp)
					{
						EnableBroadcast = true
					};

					byte[] msg = System.Text.Encoding.ASCII.GetBytes(e.IRCode);
					sock.SendTo(msg, msg.Length, SocketFlags.None, host);

					if (broadcastLog != null)
					{
						// Removing before adding keeps each code once in the log, with the most
						// recently broadcast code last.
						if (broadcastLog.Contains(e.IRCode))
						{
							broadcastLog.Remove(e.IRCode);
						}
						broadcastLog.Add(e.IRCode);
					}
					sock.Close();
					sock.Dispose();

					lastBroadcastCode = e.IRCode;
					lastBroadcastTime = DateTime.Now;
				}
			}
		}

		#endregion Receive
	}
}
