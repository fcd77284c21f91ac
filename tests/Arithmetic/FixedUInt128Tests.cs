/*
 * Checks FixedUInt128 against BigInteger. Each expected value is computed with BigInteger, reduced
 * to 128 bits, and printed as "0x" plus 32 hex digits, the form toString gives, so every assertion
 * compares strings. Values enter through the decimal string constructor, so each arithmetic test
 * also exercises parsing.
 */
using System.Numerics;
using Arithmetic;
using Xunit;

namespace WIN_PROJECT.Tests.Arithmetic
{
    public class FixedUInt128Tests
    {
        /// <summary>
        /// 2^128 − 1 is the mask for reducing products and also the expected result of 0 − 1.
        /// </summary>
        static readonly BigInteger Max = BigInteger.Pow(2, 128) - 1;

        static string Hex(BigInteger v)
        {
            // X32 pads to at least 32 digits, using F for negative values. Max prints as 33 digits
            // with a leading 0, so keeping the last 32 drops that 0 and turns −1 into 32 F's,
            // which matches wraparound.
            string s = v.ToString("X32");
            return "0x" + s.Substring(s.Length - 32);
        }

        static FixedUInt128 Num(BigInteger v) => new FixedUInt128(v.ToString());

        [Theory]
        [InlineData("0")]
        [InlineData("1")]
        [InlineData("65539")]
        [InlineData("18446744073709551616")]
        [InlineData("100000000000000000000000000000000000")]
        [InlineData("340282366920938463463374607431768211455")]
        public void ParsesDecimalAndPrintsHex(string dec)
        {
            Assert.Equal(Hex(BigInteger.Parse(dec)), new FixedUInt128(dec).toString());
        }

        [Fact]
        public void ParsesHexAndForcedBase()
        {
            // Letters make the string read as hex. With a second argument of 2, even the all-digit
            // "1234" is read as hex, while 1 or an invalid digit such as G both give zero.
            Assert.Equal(Hex(0x1ABCD), new FixedUInt128("1abcd").toString());
            Assert.Equal(Hex(0x1234), new FixedUInt128("1234", 2).toString());
            Assert.Equal(Hex(0), new FixedUInt128("AB", 1).toString());
            Assert.Equal(Hex(0), new FixedUInt128("12G").toString());
            Assert.Equal(Hex(0x12345), new FixedUInt128(0x12345L).toString());
        }

        [Fact]
        public void AddAndSubtractWrapModulo2To128()
        {
            BigInteger a = BigInteger.Parse("123456789012345678901234567890");
            BigInteger b = BigInteger.Parse("98765432109876543210");
            Assert.Equal(Hex(a + b), FixedUInt128.add(Num(a), Num(b)).toString());
            Assert.Equal(Hex(a - b), FixedUInt128.sub(Num(a), Num(b)).toString());
            // Max + 1 wraps to 0, and 0 − 1 wraps to Max.
            Assert.Equal(Hex(0), FixedUInt128.add(Num(Max), Num(1)).toString());
            Assert.Equal(Hex(Max), FixedUInt128.sub(Num(0), Num(1)).toString());
        }

        [Fact]
        public void MultipliesLargeValuesAndWrapsOnOverflow()
        {
            BigInteger a = BigInteger.Parse("10000000000000000000");
            BigInteger b = BigInteger.Parse("1000000000000000");
            // 10^19 × 10^15 = 10^34, which is still below 2^128, so no wrap occurs.
            Assert.Equal(Hex(a * b), FixedUInt128.mul(Num(a), Num(b)).toString());
            BigInteger big = BigInteger.Pow(2, 127) + 12345;
            Assert.Equal(Hex((big * 6) & Max), FixedUInt128.mul(Num(big), Num(6)).toString());
            // (2^128 − 1)^2 = 2^256 − 2^129 + 1, which is 1 modulo 2^128.
            Assert.Equal(Hex((Max * Max) & Max), FixedUInt128.mul(Num(Max), Num(Max)).toString());
        }

        [Theory]
        [InlineData(10)]
        [InlineData(32768)]
        [InlineData(40000)]
        [InlineData(65535)]
        public void DividesAndTakesModulo(int divisor)
        {
            // This is Max − 4; the divisors all fit in 16 bits, up to 65535.
            BigInteger a = BigInteger.Parse("340282366920938463463374607431768211451");
            Assert.Equal(Hex(a / divisor), FixedUInt128.div(Num(a), divisor).toString());
            // mod returns the remainder as an int, so it is compared with the BigInteger remainder
            // cast down.
            Assert.Equal((int)(a % divisor), FixedUInt128.mod(Num(a), divisor));
        }

        [Fact]
        public void ComparesFromTheMostSignificantWord()
        {
            // 2^112 is larger than 65535 although only its highest bits are set, so the comparison
            // must start from the top word.
            Assert.Equal(1, FixedUInt128.compare(Num(BigInteger.Pow(2, 112)), Num(65535)));
            Assert.Equal(-1, FixedUInt128.compare(Num(7), Num(8)));
            Assert.Equal(0, FixedUInt128.compare(Num(Max), new FixedUInt128("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")));
            // getInt(0) of Max is 0xFFFF, so each word holds 16 bits.
            Assert.Equal(0xFFFF, Num(Max).getInt(0));
        }
    }
}
