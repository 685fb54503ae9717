using System.Diagnostics;
using System.IO;
using CGIServer.Utility;
using Xunit;

namespace CGIServer.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ParseDateStringReadsEachFormAndRefusesOtherLengths()
        {
            int year = 0, month = 0, day = 0, nDst = 7;
            Assert.True(Utility.Utility.ParseDateString("20120501", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 2012, 5, 1, 0 }, new[] { year, month, day, nDst });
            Assert.True(Utility.Utility.ParseDateString("20120601Z", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 2012, 6, 1, 1 }, new[] { year, month, day, nDst });
            Assert.True(Utility.Utility.ParseDateString("130702", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 13, 7, 2, 0 }, new[] { year, month, day, nDst });
            Assert.True(Utility.Utility.ParseDateString("140803z", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 14, 8, 3, 1 }, new[] { year, month, day, nDst });
            Assert.True(Utility.Utility.ParseDateString("150904x", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 15, 9, 4, 0 }, new[] { year, month, day, nDst });

            Assert.False(Utility.Utility.ParseDateString("20120", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 15, 9, 4, 0 }, new[] { year, month, day, nDst });
        }

        [Fact]
        public void PrintDebugMsgTracesLevelTimeTagAndMessage()
        {
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                Utility.Utility.printDebugMsg("camera lost");
                Utility.Utility.printDebugMsg(5, "disk full");
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Matches(@"^\[2\]\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]\[SSM\.MG\.CGISERVER\]camera lost\r?\n"
                         + @"\[5\]\[[-\d :]{19}\]\[SSM\.MG\.CGISERVER\]disk full\r?\n$", writer.ToString());
        }
    }
}
