/*
 * Parses and builds Pronto CCF infrared codes in raw format, written as words of four hex digits.
 * FromString reads a format ID, a frequency divider and two pair counts, then fills Signals[0]
 * with the first burst and Signals[1] with the repeat burst. ToString writes these values back in
 * the same order. GenerateSignal joins the two bursts into one array. FreqDivider and
 * CarrierFrequency share state, so setting either one resets the other.
 */
using System;
using System.Text;

namespace TouchControl
{
	public class ProntoCCF
	{
		/// <summary>
		/// CarrierFrequency divides this by the carrier to get the divider.
		/// </summary>
		public const int MajorFrequency = 4218000;
		public int FormatID;
        public int _freqDivider = 0;
        public int _carrierFreq = 0;


        /// <summary>
        /// Any nonzero divider sets the carrier to a fixed 38000; the carrier is not computed from
        /// the divider. Zero sets both to 0.
        /// </summary>
        public int FreqDivider
        { 
            set { this._freqDivider = value;
                if (this._freqDivider != 0) {
                    this._carrierFreq = 38000; }
                else { this._carrierFreq = 0; } }
            get { return this._freqDivider; } }

        /// <summary>
        /// For example, 38000 gives 4218000 / 38000 = 111 (0x006F). Integer division truncates
        /// other values.
        /// </summary>
        public int CarrierFrequency
        { 
            set { 
                this._carrierFreq = value;
                if (this._carrierFreq != 0) {
                    this._freqDivider = MajorFrequency/this._carrierFreq; }
                else { this._freqDivider = 0; } }
            get { return this._carrierFreq; } }
        /// <summary>
        /// Element 0 is the first burst and element 1 the repeat burst. Each holds two words per
        /// pair. Both start null until FromString or other code assigns them.
        /// </summary>
        public short[][] Signals = new short[2][];

        public string StringDelimiter=" ";

        public ProntoCCF()
        {
        }
        public ProntoCCF(string ccfIrCode)
        {
            this.FromString(ccfIrCode);
        }

        /// <summary>
        /// Both Signals arrays must be assigned first. Example: FormatID 0, divider 111, first
        /// burst {0x10, 0x20} and no repeat give "0000 006F 0001 0000 0010 0020". There is a
        /// delimiter after every word except the last one written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            b.Append(this.Format(this.FormatID));
            b.Append(this.Format(this.FreqDivider));
            b.Append(this.Format(Signals[0].Length/2));
            b.Append(this.Format(Signals[1].Length/2));
            for(int i=0; i<Signals[0].Length;i++) {
                b.Append(this.Format(Signals[0][i],((Signals[1].Length!=0)||(i<Signals[0].Length-1))) );
                
            }
            for(int i=0; i<Signals[1].Length;i++) {
                b.Append(this.Format(Signals[1][i],(i<Signals[1].Length-1)));
            }
            return b.ToString();

        }

        private string Format(int thisValue)
        {
            return this.Format(thisValue,true);
        }

        /// <summary>
        /// X4 pads to at least four uppercase hex digits; larger values print with more digits.
        /// </summary>
        private string Format(int thisValue, bool useDelimiter)
        {
            return String.Format("{0:X4}{1}",thisValue,(useDelimiter)?this.StringDelimiter:"");
        }

        /// <summary>
        /// Both arrays are reset to empty before parsing. Because of this, input with no burst
        /// counts leaves empty bursts instead of data from an earlier parse.
        /// </summary>
        public void FromString(string ccfIrCode)
        {
            char[] delims={' ',',','\t','\n','\r'};
            string[] items = ccfIrCode.Split(delims);
            int index = 0;
            string item;
            int iIndex=0;
            int iRepIndex=0;

            this.Signals[0]=new short[0];
            this.Signals[1]=new short[0];

            foreach(string thisItem in items) {
                item=thisItem.Replace('\r',' ');
                item=item.Replace('\n',' ');
                // Runs of delimiters produce empty tokens, which are skipped without advancing the
                // token index.
                if(item.Trim().Length!=0) {
                    // AllowHexSpecifier accepts bare hex digits only, with no "0x" prefix. A bad
                    // token throws a FormatException.
                    int val = int.Parse(item,System.Globalization.NumberStyles.AllowHexSpecifier);
                    switch(index) {
                        case 0:
                            this.FormatID = val;
                            if(this.FormatID!=0) {
                                throw new System.Exception("Invalid CCF format. Only raw formats currently supported.");
                            }
                            break;
                        case 1:
                            this.FreqDivider = val;
                            break;
                        case 2:
                            // Counts are in pairs, so a count of 3 allocates 6 words.
                            this.Signals[0]=new short[val*2];
                            break;
                        case 3:
                            this.Signals[1]=new short[val*2];
                            break;
                        default:
                            // Words fill the first burst and then the repeat burst. Any tokens
                            // beyond both declared lengths are ignored.
                            if(iIndex<this.Signals[0].Length) {
                                Signals[0][iIndex++]=(short)val;
                            } else if(iRepIndex<this.Signals[1].Length) {
                                this.Signals[1][iRepIndex++]=(short)val;
                            }
                            break;
                    }
                    index++;
                }
            }
            // Throws when fewer words arrived than the declared counts require.
            if(iIndex<this.Signals[0].Length) {
                throw new System.Exception("Invalid CCF ir format. First signal length too small.");
            }
            if(iRepIndex<this.Signals[1].Length) {
                throw new System.Exception("Invalid CCF ir format. Repeat signal length too small.");
            }
        }
        /// <summary>
        /// Returns a new array with the first burst followed by the repeat burst once. For example,
        /// {a, b} and {c, d} give {a, b, c, d}. When one burst is empty, the result is just the
        /// other one. Null is returned only if Signals itself has been replaced by an empty array.
        /// </summary>
        public short[] GenerateSignal()
        {
            if(this.Signals.Length==0) {
                return null;
            }
            short[] returnSignal=null;
            int i=0;
            if(this.Signals[0].Length==0) {
                returnSignal = new short[this.Signals[1].Length];
                for(int signalIndex=0; signalIndex<Signals[1].Length;signalIndex++) {
                    returnSignal[i++]=this.Signals[1][signalIndex];
                }
            } else if(this.Signals[1].Length==0) {
                returnSignal= new short[this.Signals[0].Length];
                for(int signalIndex=0; signalIndex<Signals[0].Length;signalIndex++) {
                    returnSignal[i++]=this.Signals[0][signalIndex];
                }
            }else {
                returnSignal = new short[Signals[0].Length+Signals[1].Length];
                for(int signalIndex=0; signalIndex<this.Signals[0].Length; signalIndex++) {
                    returnSignal[i++]=this.Signals[0][signalIndex];
                }
                for(int signalIndex=0; signalIndex<this.Signals[1].Length; signalIndex++) {
                    returnSignal[i++]=this.Signals[1][signalIndex];
                }
            }

            return returnSignal;
        }
	}
}
