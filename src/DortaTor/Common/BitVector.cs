using System;
using System.Xml.Linq;
using System.Text;

namespace DortaTor.Common {

    /// <summary>
    /// Fixed-length bit container stored as bytes, least significant byte first. Every member
    /// relies on these invariants: _value and _mask each hold ceil(_bitLength / 8) bytes, _mask has
    /// exactly bits 0 to _bitLength - 1 set, and every bit of _value at or above _bitLength is
    /// zero. Constructors and operators re-apply _mask after any step that could set those high
    /// bits, because comparisons, ToBoolean and the numeric conversions read whole bytes and would
    /// otherwise see stray bits. Operators never change their operands; they return new vectors.
    /// Only the indexer setters edit a vector in place.
    /// </summary>
    public sealed class BitVector: ICloneable, IComparable, IComparable<BitVector>, IConvertible, IEquatable<BitVector>, IFormattable {

        // NOTE: Since C# doesn't allow the left and right shift operators to overflow/underflow, we will not
        // use bytes as the BitVector's elements -- instead, we will use an array of bytes totalling the desired number of bits (readjusting as
        // necessary) and mask out all the excess bits.


        #region Constants

        private const Int32 _BYTE_BIT_LENGTH = 8; // number of bits in a byte
        /// <summary>
        /// Elements are Byte, so this must stay equal to _BYTE_BIT_LENGTH. The masks, shifts and
        /// Parse chunk sizes all assume 8 bits per element.
        /// </summary>
        private const Int32 _ELEM_BIT_LENGTH = 8; // until someone changes the code, elements will have LENGTH like bytes

        #endregion


        #region Fields

        // Because byte arrays don't guarantee anything about endianness, a conversion must be done only
        // if you'll be performing processor operations on the contents of a BitVector

        /// <summary>
        /// The actual bits contained. Least significant bits are in _value[0], most significant in the last element.
        /// </summary>
        Byte[] _value;

        /// <summary>
        /// The bit mask used when shifting bits.
        /// </summary>
        Byte[] _mask;

        /// <summary>
        /// The number of bits. When all bits are used, this is 1 greater than the index of MSB
        /// </summary>
        Int32 _bitLength;

        #endregion


        #region Constructors

        /// <summary>
        /// Triggers a copy constructor, returning a new BitVector that is a clone of the BitVector passed to it.
        /// </summary>
        /// <param name="original">The BitVector to be cloned.</param>
        public BitVector(BitVector original) {
            // The copy gets its own arrays, so an indexer write on either vector does not affect
            // the other.
            _bitLength = original._bitLength;
            if (original._value.Length == 1) {  // BitVector is one byte
                _value = new Byte[1] { original._value[0] };
                _mask = new Byte[1] { original._mask[0] };
            } else {                            // BitVector is larger than one byte
                _value = _CloneElements(original._value);
                _mask = _CloneElements(original._mask);
            }
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that contains the specified number of 0's.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        public BitVector(Int32 bitLength) {
            if (bitLength > 0) {
                // The byte count is ceil(bitLength / 8), so 9 bits need 2 bytes.
                Int32 elements = _GetElementIndex(bitLength - 1) + 1;
                _bitLength = bitLength;
                _value = new Byte[elements];
                _mask = _CreateMask(_bitLength - 1, 0);
            } else {
                // Zero and negative lengths are rejected, so every vector has at least one byte.
                throw new ArgumentException("Bit length must be greater than 0.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that reformats a currently existing bit vector into a specified number of bits.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="original">The BitVector to be reformatted.</param>
        public BitVector(Int32 bitLength, BitVector original)
            : this(bitLength, original._value) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that uses specified bytes of data as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number/array will be truncated.
        /// If bitLength is defined to be larger than the length of the number/array passed, the empty MSB's will be filled in a zeros.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The value to be cloned</param>
        public BitVector(Int32 bitLength, params Byte[] value)
            : this(bitLength) {

            // Only bytes present in both arrays are copied, each cut by the mask. Input bytes past
            // the vector are dropped, and vector bytes past the input stay zero. Example:
            // bitLength 12 with {0xCD, 0xAB, 0xFF} gives {0xCD, 0x0B}.
            for (Int32 i = 0, numElemsToUse = Math.Min(value.Length, _value.Length); i < numElemsToUse; i++) {
                _value[i] = (Byte)(value[i] & _mask[i]);
            }
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number/array of bytes as the BitVector's contents.
        /// BitVector's length will have the same number of bits as the number/array of bytes.
        /// </summary>
        /// <param name="value">The bytes to which the BitVecter will be set.</param>
        public BitVector(params Byte[] value)
            : this(value.Length * _BYTE_BIT_LENGTH, value) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number/array will be truncated.
        /// If bitLength is defined to be larger than the length of the number/array passed, the empty MSB's will be filled in a zeros.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, UInt64 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number/array will be truncated.
        /// If bitLength is defined to be larger than the length of the number/array passed, the empty MSB's will be filled in a zeros.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        [CLSCompliant(false)]
        public BitVector(Int32 bitLength, UInt32 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the empty MSB's will be filled in a zeros.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        [CLSCompliant(false)]
        public BitVector(Int32 bitLength, UInt16 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number/array passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Int64 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Int32 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Int16 value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        [CLSCompliant(false)]
        public BitVector(Int32 bitLength, SByte value)
            : this(bitLength, BitConverter.GetBytes((Int16)value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number/array passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Double value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Single value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// If bitLength is smaller than the length of the number passed, the number will be truncated.
        /// If bitLength is defined to be larger than the length of the number passed, the size of MSB's will be filled in a bits matching the sign.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Char value)
            : this(bitLength, BitConverter.GetBytes(value)) {
        }

        /// <summary>
        /// Initializes a new instance of the BitVector class that specified number as the BitVector's contents.
        /// True is set to 1 and false to zero.
        /// </summary>
        /// <param name="bitLength">The number of bits in this BitVector</param>
        /// <param name="value">The number to which the BitVector will be set.</param>
        public BitVector(Int32 bitLength, Boolean value)
            : this(bitLength) {
            // true sets every bit within the length, not only bit 0: length 4 gives 0xF and length
            // 1 gives 1.
            Byte binary = value ? (Byte)0xFF : (Byte)0x00;
            for (Int32 i = 0; i < _value.Length; i++) {
                _value[i] = (Byte)(binary & _mask[i]);
            }
        }

        #endregion


        #region Properties and Indexers

        /// <summary>
        /// Treats the value as a single indexable type.
        /// </summary>
        /// <param name="index">The index of the desired bit.</param>
        /// <returns>The single indexed value as a BitVector</returns>
        public BitVector this[Int32 index] {
            set {
                // A single bit is a section of width 1, so reading returns a 1-bit vector and
                // writing uses only bit 0 of value.
                this[new Section(index, index)] = value;
            }

            get {
                return this[new Section(index, index)];
            }
        }

        /// <summary>
        /// Treats the value as a single indexable range of values.
        /// </summary>
        /// <param name="high">The zero-indexed high bit to desired.</param>
        /// <param name="low">The zero-indexed low bit to desired.</param>
        /// <returns>The indexed range as a BitVector</returns>
        public BitVector this[Int32 high, Int32 low] {
            set {
                this[new Section(high, low)] = value;
            }

            get {
                return this[new Section(high, low)];
            }
        }

        /// <summary>
        /// Section the BitVector into a desired portion with a specified high bit and low bit.
        /// </summary>
        /// <param name="section">The section to desired, with a high and low bit.</param>
        /// <returns>The section as a BitVector</returns>
        public BitVector this[Section section] {
            set {
                // This adds the last bound a section cannot check itself: High must be below this
                // vector's length.
                if (section.High < _bitLength) {
                    if (_value.Length == 1) {
                        // Single-byte path. The incoming value is shifted up to the section's low
                        // bit and cut to the section mask, so bits of value wider than the section
                        // are dropped and bits of this vector outside the section are kept.
                        // Example: this is 0xFF, the section is [5,2] with mask 0x3C and value is
                        // 0b0101, giving (0xFF & 0xC3) | ((0x05 << 2) & 0x3C) = 0xD7.
                        _value[0] = (Byte)((_value[0] & ~section.Mask[0]) | ((value._value[0] << section.Low) & section.Mask[0]));
                    } else {
                        // temp spans only bytes 0 through the section's high byte, so bytes of
                        // this vector above it are never touched. value is truncated or
                        // zero-extended to that size, shifted into place and masked, so nothing
                        // outside the section reaches the merge below.
                        Byte[] temp = new Byte[section.Mask.Length];
                        Array.Copy(value._value, temp, Math.Min(value._value.Length, temp.Length));
                        // Low is at most High, and High is below 8 * temp.Length, which keeps the
                        // shift within _ShiftLeft's precondition.
                        _ShiftLeft(temp, section.Low);
                        _MaskElements(temp, section.Mask);

                        for (Int32 i = 0; i < section.Mask.Length; i++) {
                            _value[i] = (Byte)((_value[i] & ~section.Mask[i]) | temp[i]);
                        }
                    }
                } else {
                    throw new ArgumentException("BitVector.Section high bit position must be less than BitVector length.");
                }
            }

            get {
                if (section.High < _bitLength) {
                    if (_value.Length == 1) {    // BitVector is one byte
                        // The byte is shifted as an Int32, so the Int32 constructor is used. It
                        // keeps only the low section.Length bits, which cuts off the bits above
                        // High. Example: 0xD7 read at [5,2] gives 0xD7 >> 2 = 0x35, cut to 4 bits
                        // as 0x5.
                        return new BitVector(section.Length, _value[0] >> section.Low);
                    } else {                     // BitVector is larger than one byte
                        // The shift works on a copy, so reading a section leaves this vector
                        // unchanged. After the shift the section starts at bit 0, and the
                        // constructor below truncates it to section.Length bits.
                        Byte[] temp = _CloneElements(_value);

                        _ShiftRight(temp, section.Low);

                        return new BitVector(section.Length, temp);
                    }
                } else {
                    throw new ArgumentException("BitVector.Section high bit position must be less than BitVector length.");
                }
            }
        }

        /// <summary>
        /// Gets the length of the BitVector.
        /// </summary>
        public Int32 Length {
            get {
                return _bitLength;
            }
        }

        #endregion


        #region Miscellaneous Conversions and Handling

        /// <summary>
        /// Returns a new BitVector section object with the specified parameters.
        /// </summary>
        /// <param name="high">The zero-indexed high bit of the specified section.</param>
        /// <param name="low">The zero-indexed low bit of the specified section.</param>
        /// <returns>The section object.</returns>
        public static BitVector.Section CreateSection(Int32 high, Int32 low) {
            return new BitVector.Section(high, low);
        }

        /// <summary>
        /// Returns a new BitVector section object with the identical low and high parameters of the specified parameter.
        /// </summary>
        /// <param name="index">The index of the single value.</param>
        /// <returns>The section object.</returns>
        public static BitVector.Section CreateSection(Int32 index) {
            return new BitVector.Section(index, index);
        }

        /// <summary>
        /// Returns a new BitVector section object defined by the given XElement object.
        /// </summary>
        /// <param name="elem">The XElement object that defines the section.</param>
        /// <returns>The section object.</returns>
        public static BitVector.Section CreateSection(XElement elem) {
            // Index wins when present, and High and Low are then ignored. Example: <Field High="7"
            // Low="4"/> gives bits 7 to 4. Casting an attribute whose text is not an integer
            // throws FormatException.
            XAttribute index = elem.Attribute("Index");
            if (index != null) {
                return CreateSection((Int32)index);
            } else {
                XAttribute high = elem.Attribute("High");
                XAttribute low = elem.Attribute("Low");
                if (high != null && low != null) {
                    return CreateSection((Int32)high, (Int32)low);
                } else {
                    throw new ArgumentException("Element must contain \"Index\" attribute or \"High\" and \"Low\" attributes.");
                }
            }
        }

        /// <summary>
        /// Creates a BitVector with the order of its bits reversed.
        /// </summary>
        /// <returns>The reversed BitVector</returns>
        public BitVector Reverse() {
            return new BitVector(_bitLength, _ReverseBits(_value, _bitLength));
        }

        /// <summary>
        /// Returns a new array of bytes containing the byte values that make up the bits of the BitVector.
        /// </summary>
        /// <returns>The array of bytes.</returns>
        public Byte[] ToBytes() {
            // A copy is returned, so callers cannot break the masking invariant through it. It
            // holds ceil(bits / 8) bytes, least significant first.
            Byte[] value = new Byte[_value.Length];
            _value.CopyTo(value, 0);
            return value;
        }

        /// <summary>
        /// Returns a new BitVector with the values initialized to those of the specified string and a specified base.
        /// </summary>
        /// <param name="valueString">The string with which to initialize the values of the BitVector.</param>
        /// <param name="fromBase">The base of the string.</param>
        /// <param name="bitLength">The number of bits in the resulting BitVector.</param>
        /// <returns>The specified BitVector.</returns>
        public static BitVector Parse(String valueString, Int32 fromBase, Int32 bitLength) {
            BitVector value = new BitVector(bitLength);
            Int32 elemSpan;
            // elemSpan is the number of characters that make up one byte: 2 in hex and 8 in
            // binary.
            if (fromBase == 16) {
                elemSpan = _ELEM_BIT_LENGTH / 4;
            } else if (fromBase == 2) {
                elemSpan = _ELEM_BIT_LENGTH;
            } else {
                throw new ArgumentException(String.Format("BitVector does not support strings of base {0}. Base must be 2 or 16.", fromBase));
            }

            // The string is read from its right end, one chunk per byte, so byte 0 comes from the
            // last characters. The leftmost chunk may be shorter. Reading stops when the vector's
            // bytes are full or the string runs out, so extra leading characters are dropped and
            // missing ones leave zeros. Each byte is cut by the mask, so digits above the length
            // are dropped too. Example: "1ABC" in base 16 puts 0xBC in byte 0 and 0x1A in byte 1.
            // Convert.ToByte throws FormatException for a character that is not a digit of the
            // base.
            for (Int32 i = 0, last = valueString.Length; i < value._value.Length && last > 0; i++, last -= elemSpan) {
                Int32 length = Math.Min(elemSpan, last);
                value._value[i] = (Byte)(Convert.ToByte(valueString.Substring(last - length, length), fromBase) & value._mask[i]);
            }

            return value;
        }

        /// <summary>
        /// Returns a new BitVector with the values initialized to those of the specified string and a specified base.
        /// Length is based upon the string.
        /// </summary>
        /// <param name="valueString">The string with which to initialize the values of the BitVector.</param>
        /// <param name="fromBase">The base of the string.</param>
        /// <returns>The specified BitVector.</returns>
        public static BitVector Parse(String valueString, Int32 fromBase) {
            // A hex character holds 4 bits and a binary character 1, so "ABC" gives 12 bits. Any
            // base other than 16 counts 1 bit per character here, and the three-argument Parse
            // then rejects every base except 2. An empty string gives length 0, which the
            // constructor rejects.
            Int32 fromBaseBits = valueString.Length;
            Int32 toBaseBits = (fromBase == 16) ? (fromBaseBits * 4) : fromBaseBits;
            return Parse(valueString, fromBase, toBaseBits);
        }

        /// <summary>
        /// Returns a new BitVector with the values initialized to those of the specified hexadecimal string.
        /// Length is based upon the string.
        /// </summary>
        /// <param name="valueString">The string with which to initialize the values of the BitVector.</param>
        /// <returns>The specified BitVector</returns>
        public static BitVector Parse(String valueString) {
            return Parse(valueString, 16);
        }

        #endregion


        #region ToString'ing

        /// <summary>
        /// Converts the value of the BitVector to its representation in a specified base.
        /// </summary>
        /// <param name="toBase">The base in which to print the BitVector</param>
        /// <returns>The specified string</returns>
        public String ToString(Int32 toBase) {
            Int32 numChars;
            Int32 numPerChar;
            String s = "";

            if (toBase == 16) {
                // Bytes are printed most significant first, then cut to the characters the length
                // needs: ceil(bits / 4) for hex and one per bit for binary. Example: a 12-bit
                // 0xABC builds "0ABC" and returns "ABC", and a 5-bit 0x13 builds "00010011" and
                // returns "10011".
                numChars = (Int32)Math.Ceiling((Double)_bitLength / 4);
                numPerChar = _ELEM_BIT_LENGTH / 4;
            } else if (toBase == 2) {
                numChars = _bitLength;
                numPerChar = _ELEM_BIT_LENGTH;
            } else {
                throw new ArgumentException(String.Format("BitVector does not support strings of base {0}. Base must be 2 or 16.", toBase));
            }

            for (Int32 i = 0; i < _value.Length; i++) {
                String bitString = Convert.ToString(_value[i], toBase).PadLeft(numPerChar, '0');
                s = String.Format("{0}{1}", bitString, s);
            }

            // Convert.ToString gives lowercase hex digits. ToUpper turns them uppercase and leaves
            // binary text unchanged.
            return s.Substring(s.Length - numChars, numChars).ToUpper();
        }

        /// <summary>
        /// Converts the value of the BitVector to its representation in hexadecimal form.
        /// </summary>
        /// <returns>The hexadecimal string</returns>
        public override String ToString() {
            return ToString(16);
        }

        #endregion


        #region Object Overrides

        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object with which this instance is to be compared</param>
        /// <returns>True if the value passed is equivalent to this BitVector, false if not.</returns>
        public override Boolean Equals(Object obj) {
            // An object that is not a BitVector becomes null, which never equals an instance.
            return this.Equals(obj as BitVector);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override Int32 GetHashCode() {
            // Equals treats vectors of different lengths as equal when their values match, so a
            // hash built from the length or the raw byte count would break the rule that equal
            // objects hash alike. A constant always keeps that rule.
            return 1;
        }

        #endregion


        #region Private Static Methods

        /// <summary>
        /// Determines the index of the element the specified bit is in.
        /// </summary>
        /// <param name="bit">The bit to find in the elements</param>
        /// <returns>The element index</returns>
        private static Int32 _GetElementIndex(Int32 bit) {
            // This is only called with non-negative bits, where Floor matches integer division.
            // Example: bit 15 is in element 1 and bit 16 in element 2.
            return (Int32)Math.Floor((Double)bit / _ELEM_BIT_LENGTH);
        }

        /// <summary>
        /// Determines the bit within the element the specified bit position resides.
        /// </summary>
        /// <param name="bit">The bit</param>
        /// <returns>The element bit index</returns>
        private static Int32 _GetElementBit(Int32 bit) {
            return bit % _ELEM_BIT_LENGTH;
        }

        /// <summary>
        /// Creates an element-length mask with the high and low parameters indicated.
        /// </summary>
        /// <param name="high">The zero-indexed high bit</param>
        /// <param name="low">The zero-indexed low bit</param>
        /// <returns>The bit mask</returns>
        private static Byte _CreateElementMask(Int32 high, Int32 low) {
            // high and low are positions inside one byte, from 0 to 7, with high at least low.
            // Example: high 5 and low 2 give width 4, so (1 << 4) - 1 = 0x0F, shifted by 2 to
            // 0x3C.
            Int32 mask = high - low + 1;

            if (mask == _BYTE_BIT_LENGTH) {
                return (Byte)0xFF;
            } else {
                return (Byte)(((1 << mask) - 1) << low);
            }
        }

        /// <summary>
        /// Creates a mask for the bits of the BitVector that fully specifies the range of bits passed.
        /// </summary>
        /// <param name="high">The zero-indexed high bit</param>
        /// <param name="low">The zero-indexed low bit</param>
        /// <returns>The bit mask</returns>
        private static Byte[] _CreateMask(Int32 high, Int32 low) {
            // The mask has high / 8 + 1 bytes, so its size comes from the high bit alone. Bytes
            // below the low bit's byte stay 0, inner bytes are 0xFF, and the two end bytes are
            // partial. Example: high 11, low 3 gives {0xF8, 0x0F}. A 9-bit vector gets
            // _CreateMask(8, 0) = {0xFF, 0x01}.
            Int32 highIndex = _GetElementIndex(high);
            Int32 lowIndex = _GetElementIndex(low);
            Int32 highBit = _GetElementBit(high);
            Int32 lowBit = _GetElementBit(low);
            Byte[] mask = new Byte[highIndex + 1];

            if (highIndex == lowIndex) {
                mask[lowIndex] = _CreateElementMask(highBit, lowBit);
            } else {
                mask[lowIndex] = _CreateElementMask(_ELEM_BIT_LENGTH - 1, lowBit);
                for (Int32 i = lowIndex + 1; i < highIndex; i++) {
                    mask[i] = (Byte)0xFF;
                }
                mask[highIndex] = _CreateElementMask(highBit, 0);
            }

            return mask;
        }

        /// <summary>
        /// Clones an array of bytes.
        /// </summary>
        /// <param name="source">The array of bytes to clone.</param>
        /// <returns>The cloned array of bytes.</returns>
        private static Byte[] _CloneElements(Byte[] source) {
            Byte[] clone = new Byte[source.Length];
            Array.Copy(source, clone, clone.Length);
            return clone;
        }

        /// <summary>
        /// Bit-shifts bytes right.
        /// </summary>
        /// <param name="value">The bytes to shift.</param>
        /// <param name="amount">The number of positions to shift right.</param>
        private static void _ShiftRight(Byte[] value, Int32 amount) {
            // Precondition: amount must be less than 8 * value.Length. A larger byteAmount would
            // start the clearing loop at a negative index. The operators clear the vector instead
            // once amount reaches its length, and the section getter shifts only by Low, which is
            // below the vector length.
            Int32 byteAmount = amount / _BYTE_BIT_LENGTH;
            Int32 bitAmount = amount % _BYTE_BIT_LENGTH;
            Int32 opBitAmount;

            if (byteAmount > 0) {
                // Moving bytes toward index 0 in ascending order reads each source byte before it
                // is overwritten.
                for (Int32 i = 0; i < value.Length - byteAmount; i++) {
                    value[i] = value[i + byteAmount];
                }
                for (Int32 i = value.Length - byteAmount; i < value.Length; i++) {
                    value[i] = 0;
                }
            }

            if (bitAmount > 0) {
                opBitAmount = _BYTE_BIT_LENGTH - bitAmount;

                // Ascending order matters here: value[i + 1] is read before its own turn shifts
                // it. Each byte takes its upper bits from the next more significant byte. Example
                // with amount 3: bytes {0x00, 0x0F} become {0xE0, 0x01}.
                for (Int32 i = 0; i < value.Length - 1; i++) {
                    value[i] = (Byte)(((value[i + 1] << opBitAmount) | (value[i] >> bitAmount)));
                }
                // The top byte has no higher neighbour, so zeros shift in from above.
                value[value.Length - 1] >>= bitAmount;
            }
        }

        /// <summary>
        /// Bit-shifts bytes left.
        /// </summary>
        /// <param name="value">The bytes to shift.</param>
        /// <param name="amount">The number of positions to shift left.</param>
        private static void _ShiftLeft(Byte[] value, Int32 amount) {
            // The same precondition as _ShiftRight applies: amount must be less than 8 *
            // value.Length. Bits pushed past the top byte are lost, and bits above the caller's
            // length can become set, so every caller masks afterwards.
            Int32 byteAmount = amount / _BYTE_BIT_LENGTH;
            Int32 bitAmount = amount % _BYTE_BIT_LENGTH;
            Int32 opBitAmount;

            if (byteAmount > 0) {
                // Moving bytes upward in descending order reads each lower source byte before it
                // is overwritten.
                for (Int32 i = value.Length - 1; i >= byteAmount; i--) {
                    value[i] = value[i - byteAmount];
                }
                for (Int32 i = byteAmount - 1; i >= 0; i--) {
                    value[i] = 0;
                }
            }

            if (bitAmount > 0) {
                opBitAmount = _BYTE_BIT_LENGTH - bitAmount;

                // Descending order matters here: value[i - 1] is read before its own turn shifts
                // it. Example with amount 3: bytes {0xF0, 0x00} become {0x80, 0x07}.
                for (Int32 i = value.Length - 1; i > 0; i--) {
                    value[i] = (Byte)((value[i] << bitAmount) | (value[i - 1] >> opBitAmount));
                }
                value[0] <<= bitAmount;
            }
        }

        /// <summary>
        /// Applies a mask against a BitVector
        /// </summary>
        /// <param name="value">The BitVector to mask</param>
        /// <param name="mask">The mask</param>
        private static void _MaskElements(Byte[] value, Byte[] mask) {
            // Bytes past the end of the mask are cleared, so a mask shorter than value also
            // truncates it.
            Int32 i;
            for (i = 0; i < Math.Min(value.Length, mask.Length); i++) {
                value[i] &= mask[i];
            }
            for (; i < value.Length; i++) {
                value[i] = 0;
            }
        }

        /// <summary>
        /// Reverses the individual bits in a BitVector.
        /// IMPORTANT: if bitLength is greater than the bits indicated by the byte array, some uninitialized bits may be included.
        /// </summary>
        /// <param name="source">The bit address to reverse</param>
        /// <param name="bitLength">The length of the bit address (suggested to be the same for the generated array)</param>
        /// <returns>The reversed bit address</returns>
        private static Byte[] _ReverseBits(Byte[] source, Int32 bitLength) {
            // This pairs bit i of source with bit bitLength - 1 - i and ORs each into a zeroed
            // result. The first loop takes pairs from both ends while they lie in different bytes,
            // with each cursor wrapping across byte boundaries. The second loop handles pairs that
            // lie in the same byte, down to the middle bit of an odd length.
            Byte[] result = new Byte[source.Length];
            Int32 highIndex = _GetElementIndex(bitLength - 1);
            Int32 highBit = _GetElementBit(bitLength - 1);
            Int32 lowIndex = 0;
            Int32 lowBit = 0;

            while (highIndex > lowIndex) {
                result[highIndex] |= (Byte)(((source[lowIndex] >> lowBit) & 0x1) << highBit);
                result[lowIndex] |= (Byte)(((source[highIndex] >> highBit) & 0x1) << lowBit);
                highBit = highBit > 0 ? highBit - 1 : _ELEM_BIT_LENGTH - 1;
                lowBit = (lowBit + 1) % _ELEM_BIT_LENGTH;
                if (highBit == (_ELEM_BIT_LENGTH - 1)) { highIndex--; }
                if (lowBit == 0) { lowIndex++; }
            }
            while (highBit >= lowBit) {
                result[highIndex] |= (Byte)(((source[lowIndex] >> lowBit) & 0x1) << highBit);
                result[lowIndex] |= (Byte)(((source[highIndex] >> highBit) & 0x1) << lowBit);
                highBit--;
                lowBit++;
            }

            return result;
        }

        /// <summary>
        /// Returns an integer that indicates whether the value of the first BitVector is greater than, equal to or less than the value of the second.
        /// </summary>
        /// <param name="bv1">The first BitVector or null</param>
        /// <param name="bv2">The second BitVector or null</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the value parameter.
        /// Less than zero			- This instance is less than value.
        /// Zero					- This instance is equal to value.
        /// Greater than zero	- This instance is greater than value.
        /// </returns>
        private static Int32 _Compare(BitVector bv1, BitVector bv2) {
            // Compares the vectors as unsigned numbers whatever their lengths, so an 8-bit 0x05
            // and a 16-bit 0x0005 compare equal. Bytes that only the longer vector has are checked
            // first, and any non-zero one makes it the larger. After that, the shared bytes are
            // compared from the most significant down. A null reference sorts below every
            // instance, and two nulls are equal. The result depends on the bits above _bitLength
            // being zero.
            if (ReferenceEquals(bv1, bv2)) {    // address is equal
                return 0;
            } else if (!ReferenceEquals(bv1, null) && !ReferenceEquals(bv2, null)) {
                Int32 numElemsToUse = Math.Min(bv1._value.Length, bv2._value.Length);

                if (bv1._value.Length > bv2._value.Length) {
                    for (Int32 i = bv1._value.Length - 1; i >= numElemsToUse; i--) {
                        if (bv1._value[i] != 0) return 1;
                    }
                } else if (bv1._value.Length < bv2._value.Length) {
                    for (Int32 i = bv2._value.Length - 1; i >= numElemsToUse; i--) {
                        if (bv2._value[i] != 0) return -1;
                    }
                }
                for (Int32 i = numElemsToUse - 1; i >= 0; i--) {
                    if (bv1._value[i] > bv2._value[i]) {
                        return 1;
                    } else if (bv1._value[i] < bv2._value[i]) {
                        return -1;
                    }
                }
                return 0;
            } else if (ReferenceEquals(bv2, null)) {
                return 1;
            } else {
                return -1;
            }
        }

        #endregion


        #region Operator Overloading

        /// <summary>
        /// Produces a bit-complement.
        /// </summary>
        /// <param name="bv">The BitVector to complement</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator ~(BitVector bv) {
            BitVector notted = new BitVector(bv);

            for (Int32 i = 0; i < notted._value.Length; i++) {
                // The complement is masked so bits above the length stay zero. Example: a 4-bit
                // 0b0101 becomes 0b1010, stored as 0x0A rather than 0xFA.
                notted._value[i] = (Byte)(~notted._value[i] & notted._mask[i]);
            }

            return notted;
        }

        /// <summary>
        /// Concatenates a BitVector with itself.
        /// </summary>
        /// <param name="bv">The BitVector to double</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator ++(BitVector bv) {
            // In C#, bv++ assigns this result back to the variable, so its length doubles on each
            // use.
            return bv + bv;
        }

        /// <summary>
        /// Performs a bitwise AND with two BitVectors.
        /// </summary>
        /// <param name="bv1">The first value</param>
        /// <param name="bv2">The second value</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator &(BitVector bv1, BitVector bv2) {
            BitVector andBV;
            Int32 numBytes;

            // The result takes the longer length. Only the shorter operand's bytes are ANDed and
            // the rest stay zero, as if the shorter operand were zero-extended.
            if (bv1.Length > bv2.Length) {
                andBV = new BitVector(bv1.Length);
                numBytes = bv2._value.Length;
            } else {
                andBV = new BitVector(bv2.Length);
                numBytes = bv1._value.Length;
            }

            for (Int32 i = 0; i < numBytes; i++) {
                andBV._value[i] = (Byte)(bv1._value[i] & bv2._value[i]);
            }

            return andBV;
        }

        /// <summary>
        /// Performs a bitwise OR with two BitVectors.
        /// </summary>
        /// <param name="bv1">The first value</param>
        /// <param name="bv2">The second value</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator |(BitVector bv1, BitVector bv2) {
            BitVector orBV;
            BitVector bv;

            // The result starts as a copy of the longer operand and has the shorter one's bytes
            // folded in. The shorter operand has no bits above its own length, so the result stays
            // within the longer length without remasking.
            if (bv1.Length > bv2.Length) {
                orBV = new BitVector(bv1);
                bv = bv2;
            } else {
                orBV = new BitVector(bv2);
                bv = bv1;
            }

            for (Int32 i = 0; i < bv._value.Length; i++) {
                orBV._value[i] |= bv._value[i];
            }

            return orBV;
        }

        /// <summary>
        /// Performs a bitwise XOR with two BitVectors.
        /// </summary>
        /// <param name="bv1">The first value</param>
        /// <param name="bv2">The second value</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator ^(BitVector bv1, BitVector bv2) {
            BitVector orBV;
            BitVector bv;

            // The result stays within the longer length for the same reason as in operator |.
            if (bv1.Length > bv2.Length) {
                orBV = new BitVector(bv1);
                bv = bv2;
            } else {
                orBV = new BitVector(bv2);
                bv = bv1;
            }

            for (Int32 i = 0; i < bv._value.Length; i++) {
                orBV._value[i] ^= bv._value[i];
            }

            return orBV;
        }

        /// <summary>
        /// Concatenates two BitVectors; the first is placed in the MSB and the second is placed in the LSB.
        /// </summary>
        /// <param name="bv1">The BitVector placed in the MSB</param>
        /// <param name="bv2">The BitVector placed in the LSB</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator +(BitVector bv1, BitVector bv2) {
            // bv1 becomes the high part and bv2 the low part. Example: a 4-bit 0xA plus an 8-bit
            // 0x3C gives the 12-bit 0xA3C.
            BitVector concat = new BitVector(bv1._bitLength + bv2._bitLength);

            concat[concat._bitLength - 1, bv2._bitLength] = bv1;
            concat[bv2._bitLength - 1, 0] = bv2;

            return concat;
        }

        /// <summary>
        /// Repeats the specified number of times a BitVector.
        /// </summary>
        /// <param name="bv">The BitVector to repeat</param>
        /// <param name="amount">The number of times to repeat the BitVector</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator *(BitVector bv, Int32 amount) {
            // The result is bitLength * amount bits long. An amount of 0 or less gives a length
            // the constructor rejects. Example: the 2-bit 0b10 times 3 gives the 6-bit 0b101010.
            BitVector repeat = new BitVector(bv._bitLength * amount);

            for (Int32 i = 0; i < repeat._bitLength; i += bv._bitLength) {
                repeat[i + bv._bitLength - 1, i] = bv;
            }

            return repeat;
        }

        /// <summary>
        /// Bit-shifts a BitVector to the right.
        /// </summary>
        /// <param name="bv">The BitVector to shift</param>
        /// <param name="amount">The number of positions to shift right.</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator >>(BitVector bv, Int32 amount) {
            // A negative amount shifts the other way, so bv >> -2 equals bv << 2. Math.Abs throws
            // OverflowException for Int32.MinValue.
            if (amount >= 0) {
                BitVector shifted = new BitVector(bv);

                if (amount > 0) {
                    // Shifting by the whole length or more leaves all zeros, and skips a byte
                    // shift beyond the array.
                    if (amount >= shifted._bitLength) {
                        Array.Clear(shifted._value, 0, shifted._value.Length);
                    } else if (shifted._value.Length == 1) {
                        shifted._value[0] = (Byte)((shifted._value[0] >> amount) & shifted._mask[0]);
                    } else {
                        _ShiftRight(shifted._value, amount);
                        _MaskElements(shifted._value, shifted._mask);
                    }
                }
                return shifted;
            } else {
                return bv << Math.Abs(amount);
            }
        }

        /// <summary>
        /// Bit-shifts a BitVector to the left.
        /// </summary>
        /// <param name="bv">The BitVector to shift</param>
        /// <param name="amount">The number of positions to shift left.</param>
        /// <returns>The new BitVector.</returns>
        public static BitVector operator <<(BitVector bv, Int32 amount) {
            if (amount >= 0) {
                BitVector shifted = new BitVector(bv);

                if (amount > 0) {
                    if (amount >= shifted._bitLength) {
                        Array.Clear(shifted._value, 0, shifted._value.Length);
                    } else if (shifted._value.Length == 1) {
                        // The shift happens in Int32, so bits can move past bit 7. The mask drops
                        // them along with any bit above the length. Example: a 4-bit 0b1011 << 1
                        // gives 0b0110.
                        shifted._value[0] = (Byte)((shifted._value[0] << amount) & shifted._mask[0]);
                    } else {
                        _ShiftLeft(shifted._value, amount);
                        // The mask clears bits the shift carried above the length in the top byte.
                        _MaskElements(shifted._value, shifted._mask);
                    }
                }
                return shifted;
            } else {
                return bv >> Math.Abs(amount);
            }
        }

        /// <summary>
        /// Holds whether the address of the BitVector is equal to another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left address is equal to the right, false if not.</returns>
        public static Boolean operator ==(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) == 0;
        }

        /// <summary>
        /// Holds whether the address of the BitVector is not equal to another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left address is not equal to the right, false if not.</returns>
        public static Boolean operator !=(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) != 0;
        }

        /// <summary>
        /// Holds whether the address of the left BitVector is greater than or equal to another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left is greater than or equal to the right.</returns>
        public static Boolean operator >=(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) >= 0;
        }

        /// <summary>
        /// Holds whether the address of the left BitVector is less than or equal to another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left is less than or equal to the right.</returns>
        public static Boolean operator <=(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) <= 0;
        }

        /// <summary>
        /// Holds whether the address of the left BitVector is greater than another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left is greater than the right, false if not.</returns>
        public static Boolean operator >(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) > 0;
        }

        /// <summary>
        /// Holds whether the address of the left BitVector is less than another.
        /// </summary>
        /// <param name="bv1">The first BitVector</param>
        /// <param name="bv2">The second BitVector</param>
        /// <returns>True if the left is less than the right, false if not.</returns>
        public static Boolean operator <(BitVector bv1, BitVector bv2) {
            return _Compare(bv1, bv2) < 0;
        }

        #endregion


        #region Conversion Operator Overloadings

        /// <summary>
        /// Performs an explicit conversion from BitVector to unsigned 64-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted unsigned 64-bit integer</returns>
        [CLSCompliant(false)]
        public static explicit operator UInt64(BitVector bv) {
            // Every explicit conversion goes through IConvertible and throws InvalidCastException
            // when the vector is longer than the target type.
            return ((IConvertible)bv).ToUInt64(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to unsigned 32-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted unsigned 32-bit integer</returns>
        [CLSCompliant(false)]
        public static explicit operator UInt32(BitVector bv) {
            return ((IConvertible)bv).ToUInt32(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to unsigned 16-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted unsigned 16-bit integer</returns>
        [CLSCompliant(false)]
        public static explicit operator UInt16(BitVector bv) {
            return ((IConvertible)bv).ToUInt16(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to unsigned 8-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted unsigned 8-bit integer</returns>
        [CLSCompliant(false)]
        public static explicit operator Byte(BitVector bv) {
            return ((IConvertible)bv).ToByte(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to signed 64-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted signed 64-bit integer</returns>
        public static explicit operator Int64(BitVector bv) {
            return ((IConvertible)bv).ToInt64(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to signed 32-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted signed 32-bit integer</returns>
        public static explicit operator Int32(BitVector bv) {
            return ((IConvertible)bv).ToInt32(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to signed 16-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted signed 16-bit integer</returns>
        public static explicit operator Int16(BitVector bv) {
            return ((IConvertible)bv).ToInt16(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to signed 8-bit integer.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted signed 8-bit integer</returns>
        [CLSCompliant(false)]
        public static explicit operator SByte(BitVector bv) {
            return ((IConvertible)bv).ToSByte(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to 16-bit character.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted 16-bit character</returns>
        public static explicit operator Char(BitVector bv) {
            return ((IConvertible)bv).ToChar(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to 64-bit floating point number.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted 64-bit floating point number</returns>
        public static explicit operator Double(BitVector bv) {
            return ((IConvertible)bv).ToDouble(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to single floating point number.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted 32-bit floating point number</returns>
        public static explicit operator Single(BitVector bv) {
            return ((IConvertible)bv).ToSingle(null);
        }

        /// <summary>
        /// Performs an explicit conversion from BitVector to boolean.
        /// </summary>
        /// <param name="bv">The BitVector to be converted</param>
        /// <returns>The converted boolean, true if any bit is set</returns>
        public static explicit operator Boolean(BitVector bv) {
            return ((IConvertible)bv).ToBoolean(null);
        }

        /// <summary>
        /// Performs an implicit conversion from unsigned 64-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The unsigned 64-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        [CLSCompliant(false)]
        public static implicit operator BitVector(UInt64 value) {
            // BitConverter lays bytes out in machine order, so byte 0 of the vector is the
            // number's low byte only when BitConverter.IsLittleEndian is true. The conversions
            // back to numbers make the same assumption.
            return new BitVector(64, value);
        }

        /// <summary>
        /// Performs an implicit conversion from unsigned 32-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The unsigned 32-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        [CLSCompliant(false)]
        public static implicit operator BitVector(UInt32 value) {
            return new BitVector(32, value);
        }

        /// <summary>
        /// Performs an implicit conversion from unsigned 16-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The unsigned 16-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        [CLSCompliant(false)]
        public static implicit operator BitVector(UInt16 value) {
            return new BitVector(16, value);
        }

        /// <summary>
        /// Performs an implicit conversion from unsigned 8-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The unsigned 8-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        [CLSCompliant(false)]
        public static implicit operator BitVector(Byte value) {
            return new BitVector(_BYTE_BIT_LENGTH, new Byte[] { value });
        }

        /// <summary>
        /// Performs an implicit conversion from signed 64-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The signed 64-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Int64 value) {
            return new BitVector(64, value);
        }

        /// <summary>
        /// Performs an implicit conversion from signed 32-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The signed 32-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Int32 value) {
            // Int32 values, integer literals included, become 32-bit vectors, so an expression
            // such as bv + 5 appends 32 bits.
            return new BitVector(32, value);
        }

        /// <summary>
        /// Performs an implicit conversion from signed 16-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The signed 16-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Int16 value) {
            return new BitVector(16, value);
        }

        /// <summary>
        /// Performs an implicit conversion from signed 8-bit integer to BitVector.
        /// </summary>
        /// <param name="value">The signed 8-bit integer to be converted</param>
        /// <returns>The converted BitVector</returns>
        [CLSCompliant(false)]
        public static implicit operator BitVector(SByte value) {
            // The SByte constructor widens to Int16 first, which sign-extends; the 8-bit mask then
            // keeps the low byte, so -1 gives 0xFF.
            return new BitVector(_BYTE_BIT_LENGTH, value);
        }

        /// <summary>
        /// Performs an implicit conversion from 16-bit character to BitVector.
        /// </summary>
        /// <param name="value">The 16-bit character to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Char value) {
            return new BitVector(16, value);
        }

        /// <summary>
        /// Performs an implicit conversion from 64-bit floating point number to BitVector.
        /// </summary>
        /// <param name="value">The 64-bit floating point number to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Double value) {
            // The vector holds the raw IEEE 754 bit pattern rather than an integer value, so 1.0
            // becomes 0x3FF0000000000000.
            return new BitVector(64, value);
        }

        /// <summary>
        /// Performs an implicit conversion from single floating point number to BitVector.
        /// </summary>
        /// <param name="value">The 32-bit floating point number to be converted</param>
        /// <returns>The converted BitVector</returns>
        public static implicit operator BitVector(Single value) {
            return new BitVector(32, value);
        }

        /// <summary>
        /// Performs an implicit conversion from boolean to BitVector.
        /// </summary>
        /// <param name="value">The boolean to be converted</param>
        /// <returns>The converted BitVector, with true being 1 and false being 0.</returns>
        public static implicit operator BitVector(Boolean value) {
            // The length is 1, so true gives 1 and false gives 0.
            return new BitVector(1, value);
        }

        #endregion


        #region IConvertible Members

        /// <summary>
        /// Clones this instance of BitVector.
        /// </summary>
        /// <returns>the clone</returns>
        Object ICloneable.Clone() {
            return new BitVector(this);
        }

        /// <summary>
        /// Compares this instance with a specified object.
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        /// <returns>An int indicating the result of comparing the two instances</returns>
        Int32 IComparable.CompareTo(Object obj) {
            // An object that is not a BitVector compares as null, so this instance sorts above it.
            return CompareTo(obj as BitVector);
        }

        /// <summary>
        /// Returns an integer that indicates whether the value of this instance is greater than, equals to or less than the value of a specified BitVector instance.
        /// </summary>
        /// <param name="other">A BitVector to compare or null</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the value parameter.
        /// Less than zero			- This instance is less than value.
        /// Zero					- This instance is equal to value.
        /// Greater than zero	- This instance is greater than value.
        /// </returns>
        public Int32 CompareTo(BitVector other) {
            return BitVector._Compare(this, other);
        }

        /// <summary>
        /// Returns the TypeCode for this instance.
        /// </summary>
        /// <returns>The enumerated constant, TypeCode.Object.</returns>
        TypeCode IConvertible.GetTypeCode() {
            return (TypeCode.Object);
        }

        /// <summary>
        /// Gets a Boolean value derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>True if the BitVector's value is not zero; otherwise false.</returns>
        Boolean IConvertible.ToBoolean(IFormatProvider provider) {
            for (Int32 i = 0; i < _value.Length; i++) {
                // Relies on bits above the length being zero, so any non-zero byte means a set bit
                // inside the vector.
                if (_value[i] != 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Gets an 8-bit unsigned integer derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>An 8-bit unsigned integer derived from the BitVector.</returns>
        Byte IConvertible.ToByte(IFormatProvider provider) {
            if (_bitLength <= _BYTE_BIT_LENGTH) {
                // Bits above the length are zero, so the first byte alone is the value.
                return _value[0];
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(Byte)));
            }
        }

        /// <summary>
        /// Gets a Unicode character derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A Unicode character or null.</returns>
        Char IConvertible.ToChar(IFormatProvider provider) {
            if (_bitLength <= 16) {
                Byte[] byteRepresentation = new Byte[2];
                // The length check keeps _value at 2 bytes or fewer, so the copy fits. Missing
                // high bytes stay zero.
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToChar(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(Char)));
            }
        }

        /// <summary>
        /// Gets a DateTime value derived from the BitVector, if possible.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Not used.</returns>
        DateTime IConvertible.ToDateTime(IFormatProvider provider) {
            throw new InvalidCastException(String.Format("Cannot cast BitVector to a {0}", typeof(DateTime)));
        }

        /// <summary>
        /// Gets a Decimal value derived from the BitVector, if possible.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Not used.</returns>
        Decimal IConvertible.ToDecimal(IFormatProvider provider) {
            throw new InvalidCastException(String.Format("Cannot cast BitVector to a {0}", typeof(Decimal)));
        }

        /// <summary>
        /// Gets an 64-bit floating equivlent of the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 64-bit floating equivalent of the BitVector.</returns>
        Double IConvertible.ToDouble(IFormatProvider provider) {
            if (_bitLength <= 64) {
                Byte[] byteRepresentation = new Byte[8];
                // This reinterprets the bits rather than converting a number: an 8-bit 1 becomes
                // the smallest subnormal double, not 1.0.
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToDouble(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(Double)));
            }
        }

        /// <summary>
        /// Gets a 16-bit signed integer derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 16-bit signed integer derived from the BitVector.</returns>
        Int16 IConvertible.ToInt16(IFormatProvider provider) {
            if (_bitLength <= 16) {
                Byte[] byteRepresentation = new Byte[2];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToInt16(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to an {1}", _bitLength, typeof(Int16)));
            }
        }

        /// <summary>
        /// Gets a 32-bit signed integer derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 32-bit signed integer derived from the BitVector.</returns>
        Int32 IConvertible.ToInt32(IFormatProvider provider) {
            if (_bitLength <= 32) {
                // The bytes are zero-padded to 4 with no sign extension, so a 4-bit 0xF gives 15,
                // not -1. Only a vector of exactly 32 bits can give a negative result. The length
                // check keeps _value at 4 bytes or fewer, so the copy fits.
                Byte[] byteRepresentation = new Byte[4];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToInt32(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to an {1}", _bitLength, typeof(Int32)));
            }
        }

        /// <summary>
        /// Gets a 64-bit signed integer derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 64-bit signed integer derived from the BitVector.</returns>
        Int64 IConvertible.ToInt64(IFormatProvider provider) {
            if (_bitLength <= 64) {
                Byte[] byteRepresentation = new Byte[8];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToInt64(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to an {1}", _bitLength, typeof(Int64)));
            }
        }

        /// <summary>
        /// Gets a signed byte derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A signed byte derived from the BitVector.</returns>
        [CLSCompliant(false)]
        SByte IConvertible.ToSByte(IFormatProvider provider) {
            if (_bitLength <= _BYTE_BIT_LENGTH) {
                // An 8-bit 0xFF gives -1 and a 4-bit 0xF gives 15. Bit 7 counts as a sign only
                // when it is within the length.
                return (SByte)(_value[0] & 0xFF);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(SByte)));
            }
        }

        /// <summary>
        /// Gets a 32-bit floating equivlent of the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 32-bit floating point equivalent of the BitVector.</returns>
        Single IConvertible.ToSingle(IFormatProvider provider) {
            if (_bitLength <= 32) {
                Byte[] byteRepresentation = new Byte[4];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToSingle(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(Single)));
            }
        }

        /// <summary>
        /// Converts the underlying value to a string.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns>The string representation of the BitVector.</returns>
        String IConvertible.ToString(IFormatProvider provider) {
            return ToString(null, provider);
        }

        /// <summary>
        /// Converts the underlying value to the specified type.
        /// </summary>
        /// <param name="conversionType">The desired conversion type</param>
        /// <param name="provider">The format provider.</param>
        /// <returns>An object containing the converted underlying value</returns>
        Object IConvertible.ToType(Type conversionType, IFormatProvider provider) {
            // Convert.ChangeType with a Type calls back here for any type it does not know, so
            // only the built-in type codes are handed on to it.
            TypeCode typeCode = Type.GetTypeCode(conversionType);
            if (typeCode == TypeCode.Object) {
                if (conversionType.IsInstanceOfType(this)) {
                    return this;
                }
                throw new InvalidCastException(String.Format("Cannot cast BitVector to a {0}", conversionType));
            }
            return Convert.ChangeType(this, typeCode, provider);
        }

        /// <summary>
        /// Gets a 16-bit unsigned integer equivalent of the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 16-bit unsigned integer equivalent of the BitVector.</returns>
        [CLSCompliant(false)]
        UInt16 IConvertible.ToUInt16(IFormatProvider provider) {
            if (_bitLength <= 16) {
                Byte[] byteRepresentation = new Byte[2];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToUInt16(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(UInt16)));
            }
        }

        /// <summary>
        /// Gets a 32-bit unsigned integer equivalent of the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 32-bit unsigned integer equivalent of the BitVector.</returns>
        [CLSCompliant(false)]
        UInt32 IConvertible.ToUInt32(IFormatProvider provider) {
            if (_bitLength <= 32) {
                Byte[] byteRepresentation = new Byte[4];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToUInt32(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(UInt32)));
            }
        }

        /// <summary>
        /// Gets a 64-bit unsigned integer derived from the BitVector.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>A 64-bit unsigned integer derived from the BitVector.</returns>
        [CLSCompliant(false)]
        UInt64 IConvertible.ToUInt64(IFormatProvider provider) {
            if (_bitLength <= 64) {
                Byte[] byteRepresentation = new Byte[8];
                Array.ConstrainedCopy(_value, 0, byteRepresentation, 0, _value.Length);
                return BitConverter.ToUInt64(byteRepresentation, 0);
            } else {
                throw new InvalidCastException(String.Format("BitVector of length {0} is too large to cast to a {1}", _bitLength, typeof(UInt64)));
            }
        }

        #endregion


        #region IEquatable Members

        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified BitVector.
        /// </summary>
        /// <param name="other">The BitVector with which this instance is to be compared</param>
        /// <returns>True if the value passed is equivalent to this BitVector, false if not.</returns>
        public Boolean Equals(BitVector other) {
            return _Compare(this, other) == 0;
        }

        #endregion


        #region IFormattable Members

        /// <summary>
        /// Formats the BitVector using a custom formatter if one is supplied, otherwise as a hex string.
        /// </summary>
        /// <param name="format">A format string passed to the custom formatter</param>
        /// <param name="formatProvider">A format provider supplying a custom formatter, or null</param>
        /// <returns>The formatted BitVector string</returns>
        public String ToString(String format, IFormatProvider formatProvider) {
            if (formatProvider != null) {
                // format reaches only a custom formatter. Without one the result is always the hex
                // ToString(), whatever format says.
                ICustomFormatter customFormatter = formatProvider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
                if (customFormatter != null) {
                    return customFormatter.Format(format, this, null);
                } else {
                    return ToString();
                }
            } else {
                return ToString();
            }
        }

        #endregion


        #region Nested Classes

        /// <summary>
        /// Sections a larger BitVector for transfer to vector fields
        /// </summary>
        public class Section {

            #region Precondition Constructor

            /// <summary>
            /// Initializes a new instance of the BitVector.Section class with the specified parameters.
            /// </summary>
            /// <param name="high">The zero-indexed high bit</param>
            /// <param name="low">The zero-indexed low bit</param>
            internal Section(Int32 high, Int32 low) {
                // This checks only that low is non-negative and not above high. Whether High fits
                // a vector is checked by the indexer that uses the section. The mask is built once
                // and reused for every read and write.
                if (low >= 0) {
                    if (high >= low) {   // bit ranges are not crossed
                        _high = high;
                        _low = low;
                        _mask = BitVector._CreateMask(_high, _low);
                    } else {
                        throw new ArgumentException("BitVector.Section high bit position must be greater than or equal to its low bit position.");
                    }
                } else {
                    throw new ArgumentException("BitVector.Section low bit position must be greater than or equal to 0.");
                }
            }

            #endregion


            #region Fields

            /// <summary>
            /// The index of the high bit.
            /// </summary>
            Int32 _high;

            /// <summary>
            /// The index of the low bit.
            /// </summary>
            Int32 _low;

            /// <summary>
            /// The mask for the section.
            /// </summary>
            Byte[] _mask;

            #endregion


            #region Properties

            /// <summary>
            /// Gets the high index.
            /// </summary>
            public Int32 High {
                get {
                    return _high;
                }
            }

            /// <summary>
            /// Gets the low index.
            /// </summary>
            public Int32 Low {
                get {
                    return _low;
                }
            }

            /// <summary>
            /// Gets the length.
            /// </summary>
            public Int32 Length {
                get {
                    return _high - _low + 1;
                }
            }

            /// <summary>
            /// Gets the mask for the section.
            /// </summary>
            internal Byte[] Mask {
                get {
                    return _mask;
                }
            }

            #endregion
        }

        #endregion

    }

}
