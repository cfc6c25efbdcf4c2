using Xunit;

namespace TouchControl.Tests
{
    public class ProntoCCFTests
    {
        [Fact]
        public void ParsesRawCodeAndWritesItBack()
        {
            string code = "0000 006D 0002 0001 0010 0020 0030 0040 0050 0060";
            ProntoCCF ccf = new ProntoCCF(code);
            Assert.Equal(0x6D, ccf.FreqDivider);
            Assert.Equal(4, ccf.Signals[0].Length);
            Assert.Equal(2, ccf.Signals[1].Length);
            Assert.Equal(new short[] { 0x10, 0x20, 0x30, 0x40, 0x50, 0x60 }, ccf.GenerateSignal());
            Assert.Equal(code, ccf.ToString());
        }

        [Fact]
        public void RefusesNonRawAndShortCodes()
        {
            Assert.ThrowsAny<System.Exception>(() => new ProntoCCF("5000 006D 0001 0000 0010 0020"));
            Assert.ThrowsAny<System.Exception>(() => new ProntoCCF("0000 006D 0002 0000 0010 0020"));
        }
    }
}
