// Stand-in for the USB-UIRT managed wrapper (UsbUirt.dll) and its device: codes sent are appended to a log file, and a signal file plays the IR the receiver sees.
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace UsbUirt
{
    /// <summary>
    /// The code format of a transmitted or learned code.
    /// </summary>
    public enum CodeFormat
    {
        Pronto
    }

    /// <summary>
    /// How a learn interprets the received signal.
    /// </summary>
    public enum LearnCodeModifier
    {
        None
    }

    public class ReceivedEventArgs : EventArgs
    {
        public ReceivedEventArgs(string irCode)
        {
            IRCode = irCode;
        }

        public string IRCode { get; private set; }
    }

    public class TransmitCompletedEventArgs : AsyncCompletedEventArgs
    {
        public TransmitCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }

    /// <summary>
    /// Raised while a learn is under way, when the receiver sees the signal.
    /// </summary>
    public class LearningEventArgs : EventArgs
    {
    }

    public class LearnCompletedEventArgs : AsyncCompletedEventArgs
    {
        public LearnCompletedEventArgs(string code, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            Code = code;
        }

        /// <summary>
        /// The learned code; null when the learn was cancelled or failed.
        /// </summary>
        public string Code { get; private set; }
    }

    /// <summary>
    /// One USB-UIRT. Transmitting appends a line (time, format, repeat count, inactivity wait,
    /// code) to the transmit log, USBUIRT_TRANSMIT_LOG (default usbuirt-transmit.log in the temp
    /// folder). The signal file, USBUIRT_SIGNAL_FILE (default usbuirt-signal.txt in the temp
    /// folder), stands for the IR the receiver sees: when a code is written to it, a running learn
    /// completes with that code, and otherwise the code is reported by Received. Either way the
    /// file is then deleted, as a signal is seen once. Events are raised on a worker thread.
    /// </summary>
    public sealed class Controller : IDisposable
    {
        public delegate void ReceivedEventHandler(object sender, ReceivedEventArgs e);
        public delegate void TransmitCompletedEventHandler(object sender, TransmitCompletedEventArgs e);
        public delegate void LearningEventHandler(object sender, LearningEventArgs e);
        public delegate void LearnCompletedEventHandler(object sender, LearnCompletedEventArgs e);

        public event ReceivedEventHandler Received;
        public event TransmitCompletedEventHandler TransmitCompleted;
        public event LearningEventHandler Learning;
        public event LearnCompletedEventHandler LearnCompleted;

        private static readonly object logLock = new object();

        private readonly object signalLock = new object();
        private readonly string transmitLogPath;
        private readonly string signalFilePath;
        private Timer signalTimer;

        // The learn in progress: its user state, and whether a cancel was asked for.
        private bool learning;
        private object learnUserState;
        private bool cancelLearn;

        // The signal file as the previous poll found it; a code is taken only once the file
        // stays the same for a whole poll, so a half-written file is not read.
        private long lastSignalLength = -1;
        private DateTime lastSignalWrite;

        public Controller()
        {
            transmitLogPath = pathFromEnvironment("USBUIRT_TRANSMIT_LOG", "usbuirt-transmit.log");
            signalFilePath = pathFromEnvironment("USBUIRT_SIGNAL_FILE", "usbuirt-signal.txt");
            signalTimer = new Timer(pollSignal, null, 100, 100);
        }

        /// <summary>
        /// The version of the driver API this wrapper talks to.
        /// </summary>
        public static uint DriverVersion
        {
            get { return 0x0100; }
        }

        public uint ProtocolVersion
        {
            get { return 0x0101; }
        }

        public uint FirmwareVersion
        {
            get { return 0x0200; }
        }

        public DateTime FirmwareDate
        {
            get { return new DateTime(2020, 1, 1); }
        }

        /// <summary>
        /// Sends the code (repeatCount extra repeats) and raises TransmitCompleted with userState
        /// once it is written to the transmit log, or with the error that stopped it.
        /// </summary>
        public void TransmitAsync(string code, CodeFormat codeFormat, int repeatCount, TimeSpan inactivityWaitTime, object userState)
        {
            if (code == null)
            {
                throw new ArgumentNullException("code");
            }
            if (repeatCount < 0)
            {
                throw new ArgumentOutOfRangeException("repeatCount");
            }

            ThreadPool.QueueUserWorkItem(delegate
            {
                Exception error = null;
                try
                {
                    string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + codeFormat + "\t" + repeatCount + "\t" +
                        (int)inactivityWaitTime.TotalMilliseconds + "\t" + code.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine;
                    lock (logLock)
                    {
                        File.AppendAllText(transmitLogPath, line);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                TransmitCompletedEventHandler handler = TransmitCompleted;
                if (handler != null)
                {
                    handler(this, new TransmitCompletedEventArgs(error, false, userState));
                }
            });
        }

        /// <summary>
        /// Starts learning; LearnCompleted follows when a code arrives in the signal file, or
        /// when LearnAsyncCancel is called with the same userState.
        /// </summary>
        public void LearnAsync(CodeFormat codeFormat, LearnCodeModifier learnCodeModifier, object userState)
        {
            lock (signalLock)
            {
                if (signalTimer == null)
                {
                    throw new ObjectDisposedException("Controller");
                }
                if (learning)
                {
                    throw new InvalidOperationException("A learn is already in progress.");
                }
                learning = true;
                cancelLearn = false;
                learnUserState = userState;
            }
        }

        /// <summary>
        /// Cancels the learn started with userState; false when there is no such learn.
        /// </summary>
        public bool LearnAsyncCancel(object userState)
        {
            lock (signalLock)
            {
                if (!learning || !Equals(learnUserState, userState))
                {
                    return false;
                }
                cancelLearn = true;
                return true;
            }
        }

        public void Dispose()
        {
            lock (signalLock)
            {
                if (signalTimer != null)
                {
                    signalTimer.Dispose();
                    signalTimer = null;
                }
            }
        }

        private void pollSignal(object state)
        {
            // A poll that finds the previous one still running skips its turn.
            if (!Monitor.TryEnter(signalLock))
            {
                return;
            }

            string code = null;
            bool finishLearn = false;
            bool cancelled = false;
            object userState = null;
            Exception error = null;
            try
            {
                if (signalTimer == null)
                {
                    return;
                }

                if (learning && cancelLearn)
                {
                    finishLearn = true;
                    cancelled = true;
                }
                else
                {
                    try
                    {
                        code = takeSignal();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finishLearn = learning && (code != null || error != null);
                }

                if (finishLearn)
                {
                    userState = learnUserState;
                    learning = false;
                    cancelLearn = false;
                    learnUserState = null;
                }
            }
            finally
            {
                Monitor.Exit(signalLock);
            }

            if (finishLearn)
            {
                if (code != null)
                {
                    LearningEventHandler learningHandler = Learning;
                    if (learningHandler != null)
                    {
                        learningHandler(this, new LearningEventArgs());
                    }
                }

                LearnCompletedEventHandler handler = LearnCompleted;
                if (handler != null)
                {
                    handler(this, new LearnCompletedEventArgs(cancelled ? null : code, cancelled ? null : error, cancelled, userState));
                }
            }
            else if (code != null)
            {
                ReceivedEventHandler handler = Received;
                if (handler != null)
                {
                    handler(this, new ReceivedEventArgs(code));
                }
            }
        }

        /// <summary>
        /// The code in the signal file once the file has stopped changing, after which the file is
        /// deleted; null while there is none.
        /// </summary>
        private string takeSignal()
        {
            FileInfo signal = new FileInfo(signalFilePath);
            if (!signal.Exists)
            {
                lastSignalLength = -1;
                return null;
            }

            if (signal.Length != lastSignalLength || signal.LastWriteTimeUtc != lastSignalWrite)
            {
                lastSignalLength = signal.Length;
                lastSignalWrite = signal.LastWriteTimeUtc;
                return null;
            }

            string code = File.ReadAllText(signalFilePath).Trim();
            File.Delete(signalFilePath);
            lastSignalLength = -1;
            return code.Length > 0 ? code : null;
        }

        private static string pathFromEnvironment(string variable, string defaultName)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), defaultName) : path;
        }
    }
}
