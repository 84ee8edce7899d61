/*
 * Checks the SI prefix and unit tables and SI.PrefixFormatProvider. The provider formats numbers
 * with a metric prefix and unit, and Unformat parses them back. Format strings end in S followed
 * by a prefix symbol or by *, which picks the prefix from the magnitude.
 */
using System;
using RALDAREN.Math;
using Xunit;

namespace RALDAREN.Tests
{
    public class SITests
    {
        [Fact]
        public void PrefixNamesSymbolsAndValues()
        {
            Assert.Equal("kilo", SI.GetPrefixName(SI.Prefixes.k_kilo));
            Assert.Equal("none", SI.GetPrefixName(SI.Prefixes.none));
            Assert.Equal("da", SI.GetPrefixSymbol(SI.Prefixes.da_deca));
            // none has no symbol, so it appears as an empty string in symbol lists.
            Assert.Equal("", SI.GetPrefixSymbol(SI.Prefixes.none));
            Assert.Equal(1e-3, SI.GetPrefixValue(SI.Prefixes.m_milli), 15);
            Assert.Equal("Ohm", SI.GetUnitSymbol(SI.Units.Ohm_ohm));
            Assert.Equal("hertz", SI.GetUnitName(SI.Units.Hz_hertz));
            // The range includes none, shown as an empty string between d and da.
            Assert.Equal(new[] { "m", "c", "d", "", "da", "h", "k" }, SI.GetPrefixSymbols(SI.Prefixes.m_milli, SI.Prefixes.k_kilo));
            // With the larger prefix given first, the list runs from that prefix down.
            Assert.Equal(new[] { "G", "M", "k" }, SI.GetPrefixSymbols(SI.Prefixes.G_giga, SI.Prefixes.k_kilo));
            Assert.Equal(new[] { 1e3, 1e6 }, SI.GetPrefixValues(SI.Prefixes.k_kilo, SI.Prefixes.M_mega));
            // With no bounds, all 21 prefixes are returned.
            Assert.Equal(21, SI.GetPrefixValues().Length);
        }

        [Fact]
        public void FormatAndUnformatAKilovoltReading()
        {
            SI.PrefixFormatProvider provider = new SI.PrefixFormatProvider(SI.Units.V_volt);
            // 4700 under S* becomes 4.7 with the k prefix and the V symbol.
            string text = String.Format(provider, "{0:0.0S*}", 4700);

            Assert.Equal("4.7 kV", text);
            Assert.Equal(4700.0, (double)provider.Unformat(text), 9);
        }

        [Fact]
        public void FormatPicksThePrefixByMagnitudeOrByName()
        {
            SI.PrefixFormatProvider provider = new SI.PrefixFormatProvider(SI.Units.V_volt);

            Assert.Equal("-4.7 kV", provider.Format("0.0S*", -4700, null));
            Assert.Equal("4.7 mV", provider.Format("0.0S*", 0.0047, null));
            // Lowercase s with m scales by the milli value and prints no prefix or unit: 4.7 /
            // 1e-3 = 4700.0.
            Assert.Equal("4700.0", provider.Format("0.0sm", 4.7, null));
            // 4.7 / 10 = 0.47, printed with da and V.
            Assert.Equal("0.47 daV", provider.Format("0.00Sda", 4.7, null));
            // q is not a prefix symbol, so the value prints unscaled and without a unit.
            Assert.Equal("4.70", provider.Format("0.00Sq", 4.7, null));
            Assert.Equal("4.7", provider.Format(null, 4.7, null));
            // A null argument throws ArgumentNullException, unlike a null format.
            Assert.Throws<ArgumentNullException>(() => provider.Format("0", null, null));
        }

        [Fact]
        public void UnformatReadsOneDigitValuesAndLeavesTextWithoutANumber()
        {
            SI.PrefixFormatProvider provider = new SI.PrefixFormatProvider(SI.Units.V_volt);

            Assert.Equal(5000.0, (double)provider.Unformat("5 kV"), 9);
            Assert.Equal(12.0, (double)provider.Unformat("12 V"), 9);
            // The lowercase v is still read as volts, and m applies milli.
            Assert.Equal(-2e-3, (double)provider.Unformat("-2 mv"), 12);
            Assert.Equal(1500.0, (double)provider.Unformat("1.5E3 V"), 9);
            // With the metre as the unit, mm is read as milli plus m.
            Assert.Equal(5e-3, (double)new SI.PrefixFormatProvider(SI.Units.m_meter).Unformat("5 mm"), 12);
            // a is atto, 1e-18, so multiplying by 1e18 gives 3.
            Assert.Equal(3.0, (double)new SI.PrefixFormatProvider(SI.Units.A_ampere).Unformat("3 aA") * 1e18, 9);
            Assert.Equal(7e-3, (double)new SI.PrefixFormatProvider(SI.Units.s_second).Unformat("7 ms"), 12);
            // Text without a number comes back unchanged as a string.
            Assert.Equal("kV", provider.Unformat("kV"));
            // With no unit set, the kV suffix is ignored and the result is 3, not 3000.
            Assert.Equal(3.0, (double)new SI.PrefixFormatProvider().Unformat("3 kV"), 9);
        }
    }
}
