/*
 * Describes a PCM WAVE file and writes the start of one through a BinaryWriter. The settable
 * properties hold the format values, and the derived properties turn them into the sizes and rates
 * the header needs. WriteHeader writes the RIFF header and WriteFormat writes the "fmt " chunk, in
 * that order. No data chunk is written here, and Generate only returns false unless a subclass
 * overrides it.
 */
using System.Text;
using System.IO;

namespace TouchControl
{
#region Short wave generator
    public class PCMWaveGen
    {
        public short AudioFormat
        {
            set { this._audioFormat = value; }
            get { return this._audioFormat; }
        }

        public virtual short NumChannels
        {
            set { this._channels = value; }
            get { return this._channels; }
        }

        public int SampleRate
        {
            set { this._sampleRate = value; }
            get { return this._sampleRate; }
        }

        public short BitsPerSample
        {
            set { this._bitsPerSample = value; }
            get { return this._bitsPerSample; }
        }

        /// <summary>
        /// Integer division drops any bits past a whole byte. With the defaults (38000 Hz, 2
        /// channels, 8 bits) this is 38000 * 2 * 1 = 76000 bytes per second.
        /// </summary>
        public int ByteRate
        {
            get { return this.SampleRate * this.NumChannels * (this.BitsPerSample / 8); }
        }

        /// <summary>
        /// This is the byte count of one frame covering all channels, which is 2 with the defaults.
        /// </summary>
        public short BlockAlign
        {
            get { return (short)(this.NumChannels * (this.BitsPerSample / 8)); }
        }
        /// <summary>
        /// Uses SampleNumber as frames per channel, so the defaults give 200 * 2 * 1 = 400 bytes.
        /// </summary>
        public int DataChunkSize
        {
            get { return this.SampleNumber * this.NumChannels * (this.BitsPerSample / 8); }
        }

        public int FormatChunkSize
        {
            get { return 16; }
        }

        /// <summary>
        /// With the defaults this is 4 + (8 + 16) + (8 + 400) = 436.
        /// </summary>
        public int ChunkSize
        {
            // Chunk    "RIFF",
            // Chunk    FileSize = 4(wave)+FMT Chunk Size +8(DataSignature + DataChunkSize) +DataChunkSize            
            get { return 4 + (8 + this.FormatChunkSize) + (8 + this.DataChunkSize); }
        }

        public int SampleNumber
        {
            set { this._sampleNumber = value; }
            get { return this._sampleNumber; }
        }

        virtual public int SampleHigh
        {
            set { this._sampleMaxVal = value; }
            get { return this._sampleMaxVal; }
        }

        public int SampleLow
        {
            set { this._sampleMinVal = value; }
            get { return this._sampleMinVal; }
        }

        /// <summary>
        /// When no buffer has been assigned, the getter creates one sized for a single one-channel
        /// sample on first read (1 byte at 8 bits) and keeps it for later reads.
        /// </summary>
        public byte[] SampleBuffer
        {
            set { this._buffer = value; }
            get
            {
                if (this._buffer == null)
                {
                    this._buffer = new byte[this.BitsPerSample / 8];
                }
                return this._buffer;
            }
        }
        #region member variables
        protected short _audioFormat = 1;
        protected short _channels = 2;
        protected int _sampleRate = 38000;
        protected short _bitsPerSample = 8;
        protected int _sampleNumber = 200;
        protected int _sampleMaxVal = 255;
        protected int _sampleMinVal = 0;
        protected byte[] _buffer;
        #endregion

        public PCMWaveGen()
        {
        }
        #region Virtual functions
        /// <summary>
        /// In this class it writes nothing and reports failure.
        /// </summary>
        public virtual bool Generate(string filename)
        {
            return false;
        }
        #endregion

        #region WriteString, WriteHeader
        /// <summary>
        /// Writes the raw ASCII bytes with no length prefix, unlike BinaryWriter.Write(string), so
        /// four-character chunk tags take exactly four bytes.
        /// </summary>
        public void WriteString(System.IO.BinaryWriter writer, string stringValue)
        {
            byte[] strArray = System.Text.Encoding.ASCII.GetBytes(stringValue.ToCharArray());
            writer.Write(strArray);
        }

        public void WriteHeader(System.IO.BinaryWriter writer)
        {
            this.WriteString(writer, "RIFF");
            writer.Write(this.ChunkSize);
            this.WriteString(writer, "WAVE");
        }

        /// <summary>
        /// The fields after the size take 2 + 2 + 4 + 4 + 2 + 2 = 16 bytes, because the short and
        /// int properties keep their widths when written. This total matches FormatChunkSize.
        /// </summary>
        public void WriteFormat(System.IO.BinaryWriter writer)
        {
            this.WriteString(writer, "fmt ");
            writer.Write(this.FormatChunkSize);
            writer.Write(this.AudioFormat);
            writer.Write(this.NumChannels);
            writer.Write(this.SampleRate);
            writer.Write(this.ByteRate);
            writer.Write(this.BlockAlign);
            writer.Write(this.BitsPerSample);
        }
        #endregion


    }
#endregion
}
