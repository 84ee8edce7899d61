/*
 * Specifies BitVector behaviour: parsing and printing in bases 2 and 16, reading and writing bit
 * sections, the bitwise, concatenation and shift operators, reversal, casts and IConvertible, and
 * unsigned-value comparison. Each hex digit parses to four bits and each binary digit to one, and
 * bytes come out low byte first.
 */
using System;
using DortaTor.Common;
using Xunit;

namespace RALDAREN.Tests
{
    public class BitVectorTests
    {
        /// <summary>
        /// A binary parse makes the vector exactly as long as the string.
        /// </summary>
        static BitVector Bits(string binary) { return BitVector.Parse(binary, 2); }

        [Fact]
        public void ParseAndToStringInBases2And16()
        {
            BitVector hex = BitVector.Parse("1ABC");
            Assert.Equal(16, hex.Length);
            // 0x1ABC gives BC then 1A, low byte first.
            Assert.Equal(new byte[] { 0xBC, 0x1A }, hex.ToBytes());
            Assert.Equal("1ABC", hex.ToString());
            Assert.Equal("ABC", BitVector.Parse("abc", 16).ToString(16));
            // A length of 8 keeps only the low eight bits of FFC, leaving FC.
            Assert.Equal("FC", BitVector.Parse("FFC", 16, 8).ToString());
            // With a length of 4, only one F survives, so the cast gives 15.
            Assert.Equal(15, (int)BitVector.Parse("FF", 16, 4));

            BitVector bin = Bits("10011");
            Assert.Equal(5, bin.Length);
            Assert.Equal("10011", bin.ToString(2));
            // Five bits print in hex as 13, with the top digit holding the one leftover bit.
            Assert.Equal("13", bin.ToString(16));

            // Only bases 2 and 16 are accepted; another base throws ArgumentException, while a bad
            // digit throws FormatException.
            Assert.Throws<ArgumentException>(() => BitVector.Parse("12", 10));
            Assert.Throws<ArgumentException>(() => bin.ToString(8));
            Assert.Throws<FormatException>(() => BitVector.Parse("1G"));
        }

        [Fact]
        public void SectionsAreReadAndWrittenWithinOneOrManyBytes()
        {
            BitVector one = BitVector.Parse("FF");
            // Section [5, 2] spans bits 5 down to 2. Writing 0101 over 11111111 gives 11010111,
            // which is D7.
            one[5, 2] = Bits("0101");
            Assert.Equal("D7", one.ToString());
            Assert.Equal("0101", one[5, 2].ToString(2));
            // Bit 3 of D7 is 0.
            Assert.Equal("0", one[3].ToString(2));

            BitVector wide = new BitVector(16);
            // Bits 11 to 4 receive 1AB; only the low eight bits AB fit, so the word becomes 0AB0.
            wide[BitVector.CreateSection(11, 4)] = BitVector.Parse("1AB");
            Assert.Equal("0AB0", wide.ToString());
            Assert.Equal("AB", wide[11, 4].ToString());
            // A section can also come from an XElement's Index attribute; bit 4 of 0AB0 is 1.
            Assert.Equal("1", wide[BitVector.CreateSection(new System.Xml.Linq.XElement("F", new System.Xml.Linq.XAttribute("Index", 4)))].ToString(2));

            // Index 16 is past a 16-bit vector, and [2, 3] has its high index below its low one;
            // both throw, as does a zero length.
            Assert.Throws<ArgumentException>(() => wide[16]);
            Assert.Throws<ArgumentException>(() => wide[2, 3]);
            Assert.Throws<ArgumentException>(() => new BitVector(0));
        }

        [Fact]
        public void OperatorsKeepBitsWithinTheLength()
        {
            BitVector a = Bits("1100");
            BitVector b = Bits("1010");

            Assert.Equal("0011", (~a).ToString(2));
            Assert.Equal("1000", (a & b).ToString(2));
            Assert.Equal("1110", (a | b).ToString(2));
            Assert.Equal("0110", (a ^ b).ToString(2));
            // For operands of different lengths, the result has the longer length, 9 bits, and the
            // shorter operand is read as zero-extended.
            Assert.Equal("000001000", (a & Bits("111111000")).ToString(2));
            // + concatenates, with the left operand in the high bits.
            Assert.Equal("11001010", (a + b).ToString(2));
            // * repeats the vector, here 10 three times.
            Assert.Equal("101010", (Bits("10") * 3).ToString(2));
            Assert.Equal("1000", (a << 1).ToString(2));
            Assert.Equal("0110", (a >> 1).ToString(2));
            // A negative left shift shifts right: 1100 becomes 0011.
            Assert.Equal("0011", (a << -2).ToString(2));
            Assert.Equal("0000", (a >> 4).ToString(2));
            // 0C00 shifted right by 3 keeps all 16 bits: 0000110000000000 becomes
            // 0000000110000000.
            Assert.Equal("0000000110000000", (BitVector.Parse("0C00") >> 3).ToString(2));
            // 1001 hex is 16 bits, so shifting left by 4 drops the top digit and leaves 0010.
            Assert.Equal("0010", (BitVector.Parse("1001") << 4).ToString());
            BitVector c = a;
            // ++ appends a copy of the vector to itself, turning 1100 into 11001100.
            c++;
            Assert.Equal("11001100", c.ToString(2));
        }

        [Fact]
        public void ReverseKeepsTheMiddleBitOfOddLengths()
        {
            Assert.Equal("111", Bits("111").Reverse().ToString(2));
            Assert.Equal("1", Bits("1").Reverse().ToString(2));
            Assert.Equal("011", Bits("110").Reverse().ToString(2));
            Assert.Equal("11001", Bits("10011").Reverse().ToString(2));
            Assert.Equal("110000000101", Bits("101000000011").Reverse().ToString(2));
        }

        [Fact]
        public void ConversionsReadTheBitsAndRefuseLongerVectors()
        {
            Assert.Equal(15, (int)Bits("1111"));
            // The bits are read as two's complement, so FF becomes -1 as an sbyte.
            Assert.Equal(-1, (sbyte)BitVector.Parse("FF"));
            Assert.Equal(0x1234, (ushort)BitVector.Parse("1234"));
            Assert.Equal(1.0, (double)(BitVector)1.0);
            // A double is stored as its IEEE 754 bits, so 1.0 is 3FF0000000000000.
            Assert.Equal("3FF0000000000000", ((BitVector)1.0).ToString());
            // An int always gives a 32-bit vector, whatever its value.
            Assert.Equal(32, ((BitVector)5).Length);
            Assert.Equal("FF", ((BitVector)(sbyte)-1).ToString());
            // The bool cast is true when any bit is set.
            Assert.True((bool)Bits("0100"));
            Assert.False((bool)Bits("0000"));
            Assert.Equal("1", ((BitVector)true).ToString(2));
            // 100 hex needs 12 bits, more than a byte holds, so the cast throws.
            Assert.Throws<InvalidCastException>(() => (byte)BitVector.Parse("100"));
            Assert.Throws<InvalidCastException>(() => Convert.ToDecimal(Bits("1")));

            BitVector ab = BitVector.Parse("AB");
            Assert.Equal("AB", Convert.ToString(ab));
            Assert.Equal("AB", Convert.ChangeType(ab, typeof(string)));
            // ChangeType to BitVector returns the same instance.
            Assert.Same(ab, Convert.ChangeType(ab, typeof(BitVector)));
            // AB read as a long is 171.
            Assert.Equal(171L, Convert.ChangeType(ab, typeof(long)));
            Assert.Throws<InvalidCastException>(() => Convert.ChangeType(ab, typeof(Uri)));
        }

        [Fact]
        public void ComparisonIsByUnsignedValueWhateverTheLength()
        {
            BitVector small = BitVector.Parse("05");
            // Comparison uses the unsigned value, so 05 equals 0005 although their lengths differ.
            Assert.True(small == BitVector.Parse("0005"));
            Assert.True(small.Equals((object)BitVector.Parse("0005")));
            Assert.True(BitVector.Parse("0105") > small);
            Assert.True(small < BitVector.Parse("06"));
            Assert.True(small >= BitVector.Parse("0004") && small <= BitVector.Parse("5"));
            Assert.True(small != BitVector.Parse("5000"));
            // Any vector compares greater than null, and CompareTo(null) returns 1.
            Assert.True(small > null);
            Assert.Equal(1, small.CompareTo(null));
            // Equals with a string is false; the string is not parsed.
            Assert.False(small.Equals("05"));
        }
    }
}
