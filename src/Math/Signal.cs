/*
 * Wraps a native signal generator that fills a double array with a sine waveform built from one or
 * more parameter sets. The public overloads size the output buffer, pass the parameters and the
 * buffer by reference to the native export, and return the filled array.
 */
using System;
using System.Runtime.InteropServices;

namespace RALDAREN.Math
{
	/// <summary>
	/// Summary description for Signal.
	/// </summary>
	public sealed class Signal
	{
		public enum WaveType : int { DC = 0, Sine = 1, Square = 2, Triangle = 3 }

		[DllImport("SigGenLib.dll")]
        private static extern int GetSineWave(ref GeneratorParameters Gen, int gen_count, 
                                              ref double OutputArray, int sample_count, 
                                              double fSamp, double amp, short complex_data, short res);

        /// <summary>
        /// Sequential layout with 4-byte packing fixes the field order and offsets that the native
        /// side reads, so any change to the fields must match it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        public struct GeneratorParameters
        {
            public double freq;      // Frequency in Hertz (Hz)
            public double fund_db;      // Amplitude in dB
            public double phase_deg; // Phase angle in degrees
            public double noise_db;  // Noise level in dB
            public double idc_db;       // I DC Level in dB
            public double qdc_db;       // Q DC Level in dB
            public double phaseErr_deg; // Phase Error in degrees
            public double ampErr_db;    // Amplitude Error in dB
            public double min_db;       // Minimum resolution in dB

            /// <summary>
            /// Fills the other six fields with fixed defaults, leaving only frequency, amplitude
            /// and phase to choose.
            /// </summary>
            public GeneratorParameters(double freq, double fund_db, double phase_deg)
                : this(freq, fund_db, phase_deg, -1000, -1000, -1000, 0.0, 0.0, -500)
            {
            }

            public GeneratorParameters(double freq, double fund_db, double phase_deg, double noise_db, 
                                        double idc_db, double qdc_db, double phaseErr_deg, double ampErr_db, double min_db)
            {
                this.freq = freq;
                this.fund_db = fund_db;
                this.phase_deg = phase_deg;
                this.noise_db = noise_db;
                this.idc_db = idc_db;
                this.qdc_db = qdc_db;
                this.phaseErr_deg = phaseErr_deg;
                this.ampErr_db = ampErr_db;
                this.min_db = min_db;
            }
        }

        /// <summary>
        /// Complex output needs twice sample_count doubles. Passing Gen[0] and OutputArray[0] by
        /// reference hands the native code the address of each array's first element, so it writes
        /// straight into OutputArray. Neither array may be empty, or indexing element 0 throws.
        /// </summary>
        public static double[] GetSineWave(GeneratorParameters[] Gen, int gen_count, int sample_count, double fSamp, double amp, bool ComplexData, short res)
        {
            double[] OutputArray=new double[ComplexData ? sample_count * 2 : sample_count];

            GetSineWave(ref Gen[0], gen_count, ref OutputArray[0], sample_count, fSamp, amp, Convert.ToInt16(ComplexData), res);

            return OutputArray;
        }

        /// <summary>
        /// Passes a single parameter set by reference; ComplexData goes over as 1 or 0.
        /// </summary>
        public static double[] GetSineWave(GeneratorParameters Gen, int gen_count, int sample_count, double fSamp, double amp, bool ComplexData, short res)
        {
            double[] OutputArray = new double[ComplexData ? sample_count * 2 : sample_count];

            GetSineWave(ref Gen, gen_count, ref OutputArray[0], sample_count, fSamp, amp, Convert.ToInt16(ComplexData), res);

            return OutputArray;
        }
	}
}
