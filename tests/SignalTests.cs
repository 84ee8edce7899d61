using System;
using RALDAREN.Math;
using Xunit;

namespace RALDAREN.Tests
{
    public class SignalTests
    {
        [Fact]
        public void Log2OfAValueAndOfAnArray()
        {
            Assert.Equal(10.0, Common.Log2(1024.0));
            Assert.Equal(new[] { -1.0, 0.0, 1.5 }, Common.Log2(new[] { 0.5, 1.0, System.Math.Pow(2, 1.5) }));
            // Empty input gives an empty array.
            Assert.Empty(Common.Log2(new double[0]));
        }

        /// <summary>
        /// Converts a dB level relative to amp: -20 dB gives a tenth of amp, and -6 dB about half.
        /// </summary>
        static double Level(double amp, double db) { return amp * System.Math.Pow(10, db / 20); }

        [Fact]
        public void SineWaveOfTwoGeneratorsRealAndComplex()
        {
            Signal.GeneratorParameters[] gen =
            {
                new Signal.GeneratorParameters(100, -6, 30),
                new Signal.GeneratorParameters(250, -20, 0, -1000, -10, -30, 5, 2, -500),
            };
            const double fs = 1000, amp = 2;
            double[] real = Signal.GetSineWave(gen, 2, 16, fs, amp, false, 0);
            double[] iq = Signal.GetSineWave(gen, 2, 16, fs, amp, true, 0);

            Assert.Equal(16, real.Length);
            Assert.Equal(32, iq.Length);
            for (int n = 0; n < 16; n++)
            {
                double i = 0, q = 0;
                foreach (Signal.GeneratorParameters g in gen)
                {
                    double angle = 2 * System.Math.PI * g.freq * n / fs;
                    i += Level(amp, g.fund_db) * System.Math.Cos(angle + g.phase_deg * System.Math.PI / 180) + Level(amp, g.idc_db);
                    q += Level(amp, g.fund_db + g.ampErr_db) * System.Math.Sin(angle + (g.phase_deg + g.phaseErr_deg) * System.Math.PI / 180) + Level(amp, g.qdc_db);
                }
                Assert.Equal(i, real[n], 9);
                Assert.Equal(i, iq[2 * n], 9);
                Assert.Equal(q, iq[2 * n + 1], 9);
            }
        }

        [Fact]
        public void TermsBelowMinDbAreLeftOutAndNoiseAboveItIsAdded()
        {
            Signal.GeneratorParameters quiet = new Signal.GeneratorParameters(0, -40, 0, -1000, -10, -10, 0, 0, -30);
            // Every value equals the -10 dB offset level alone, so the -40 dB tone and the other
            // terms are left out.
            Assert.All(Signal.GetSineWave(quiet, 1, 8, 1000, 1, true, 0), v => Assert.Equal(Level(1, -10), v, 12));

            Signal.GeneratorParameters noisy = new Signal.GeneratorParameters(0, -1000, 0, 0, -1000, -1000, 0, 0, -500);
            // With every other level far down, the output is the noise, and its RMS over 4000
            // samples should be near 1.
            double[] noise = Signal.GetSineWave(noisy, 1, 4000, 1000, 1, false, 0);
            double power = 0;
            foreach (double v in noise) power += v * v;
            Assert.InRange(System.Math.Sqrt(power / noise.Length), 0.9, 1.1);
        }

        [Fact]
        public void ResolutionQuantisesToSignedStepsOfTheAmplitude()
        {
            Signal.GeneratorParameters tone = new Signal.GeneratorParameters(37, 0, 0);
            double[] fine = Signal.GetSineWave(tone, 1, 64, 1000, 1, false, 0);
            double[] coarse = Signal.GetSineWave(tone, 1, 64, 1000, 1, false, 3);

            for (int n = 0; n < fine.Length; n++)
            {
                // A resolution of 3 gives 8 codes from -4 to 3, in steps of amp/4 = 0.25 with
                // rounding to the nearest code.
                double code = System.Math.Min(System.Math.Max(System.Math.Floor(fine[n] / 0.25 + 0.5), -4), 3);
                Assert.Equal(code * 0.25, coarse[n], 12);
            }
            // -1 is reachable, but +1 is not, because the top code is 0.75.
            Assert.Contains(-1.0, coarse);
            Assert.DoesNotContain(1.0, coarse);
        }
    }
}
