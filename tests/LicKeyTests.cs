/*
 * xUnit tests that expect LicKey.decodeKey to return false for a 23-character key and for a
 * 24-character key whose check bytes fail.
 */
using Xunit;

namespace LicenseKey
{
    public class LicKeyTests
    {
        [Fact]
        public void RefusesKeyOfWrongLength()
        {
            int p = 0, v = 0;
            Assert.False(LicKey.decodeKey("0123456789ABCDEF0123456", ref p, ref v));
        }

        [Fact]
        public void RefusesKeyWhoseCheckBytesDoNotHoldAndLeavesPAndV()
        {
            // Nonzero starting values show whether a refused key changes p and v.
            int p = 5, v = 7;
            Assert.False(LicKey.decodeKey("0123456789ABCDEF01234567", ref p, ref v));
            Assert.Equal(5, p);
            Assert.Equal(7, v);
        }
    }
}
