/*
 * Checks Utility's date parsing and the format of its debug trace lines.
 */
using System.Diagnostics;
using System.IO;
using CGIServer.Utility;
using Xunit;

namespace CGIServer.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Eight or six digits give a four- or two-digit year, taken as written. A ninth or seventh
        /// character of Z or z sets nDst to 1, and any other last letter sets it to 0.
        /// </summary>
        [Theory]
        [InlineData("20120501", 2012, 5, 1, 0)]
        [InlineData("20120601Z", 2012, 6, 1, 1)]
        [InlineData("130702", 13, 7, 2, 0)]
        [InlineData("140803z", 14, 8, 3, 1)]
        [InlineData("150904x", 15, 9, 4, 0)]
        public void ParseDateStringReadsEachForm(string text, int y, int m, int d, int dst)
        {
            // nDst starts at 7, so a result of 0 shows that the parser wrote it.
            int year = 0, month = 0, day = 0, nDst = 7;
            Assert.True(Utility.Utility.ParseDateString(text, ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { y, m, d, dst }, new[] { year, month, day, nDst });
        }

        [Fact]
        public void ParseDateStringRefusesOtherLengthsLeavingTheDate()
        {
            // On a refused length, every ref keeps its earlier value.
            int year = 1, month = 2, day = 3, nDst = 4;
            Assert.False(Utility.Utility.ParseDateString("20120", ref year, ref month, ref day, ref nDst));
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { year, month, day, nDst });
        }

        [Fact]
        public void PrintDebugMsgTracesLevelTimeTagAndMessage()
        {
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            // Trace listeners are global, so this one is removed in finally to keep other tests'
            // output out of it.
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
            // Without a level, the message is traced at level 2. Each line holds the level, the
            // local time to the second, the fixed tag and then the message.
            Assert.Matches(@"^\[2\]\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]\[SSM\.MG\.CGISERVER\]camera lost\r?\n"
                         + @"\[5\]\[[-\d :]{19}\]\[SSM\.MG\.CGISERVER\]disk full\r?\n$", writer.ToString());
        }
    }
}
