using System.Linq;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// A pasted Pronto code imported as a Global Caché command (btnPerformGCImport_Click): the
    /// divider, the length of the first sequence (the repeat offset) and the bursts come from
    /// ProntoCCF; a code that is not raw or is cut short is refused.
    /// </summary>
    public class ProntoCCFTests
    {
        [Theory]
        [InlineData("0000 006D 0002 0001 0010 0020 0030 0040 0050 0060", 4, "16,32,48,64,80,96")]
        [InlineData("0000 006D 0000 0002\r\n0010  0020 0030\t0040 ", 0, "16,32,48,64")]
        public void RawCodesGiveTheirBursts(string code, int firstLength, string bursts)
        {
            ProntoCCF ccf = new ProntoCCF(code);
            Assert.Equal(0x6D, ccf.FreqDivider);
            Assert.Equal(firstLength, ccf.Signals[0].Length);
            Assert.Equal(bursts, string.Join(",", ccf.GenerateSignal().Select(b => b.ToString())));
        }

        [Theory]
        [InlineData("5000 006D 0001 0000 0010 0020")]
        [InlineData("0000 006D 0002 0000 0010 0020")]
        [InlineData("0000 006D 0001 0001 0010 0020 0030")]
        public void RefusesNonRawAndShortCodes(string code)
        {
            Assert.ThrowsAny<System.Exception>(() => new ProntoCCF(code));
        }
    }
}
