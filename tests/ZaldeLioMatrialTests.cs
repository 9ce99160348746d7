/*
 * Tests the window order line's area rule and its DataContract serialization: each object is
 * written to a memory stream, read back through RoundTrip, and the copy's fields are compared with
 * expected values.
 */
using System.IO;
using System.Runtime.Serialization;
using Xunit;
using ZaldeLioMatrial;

namespace Tests
{
    public class ZaldeLioMatrialTests
    {
        /// <summary>
        /// 写出再读回
        /// </summary>
        internal static T RoundTrip<T>(XmlObjectSerializer serializer, T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                // Rewind before reading, because WriteObject leaves the position at the end, where
                // ReadObject would find no data.
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }
        }

        [Fact]
        public void WindowAreaComesFromSizeOnlyWhileZero()
        {
            HdWindowsSharp window = new HdWindowsSharp();
            Assert.Equal(1, window.Number);
            Assert.Equal(900, window.WallHeight);
            window.Width = 1234;
            window.Height = 987;
            // 1234 × 987 = 1,217,958, which in square metres rounds to the expected 1.22.
            Assert.Equal(1.22, window.Area);
            Assert.Equal(1.22, window.AreaPrice);
            window.Width = 2000;
            // A nonzero area stays fixed when the size changes; only clearing it to zero lets 2000
            // × 1000 give 2 below.
            Assert.Equal(1.22, window.Area);
            window.Area = 0;
            window.Height = 1000;
            Assert.Equal(2, window.Area);
        }

        [Fact]
        public void OrderLinesSurviveDataContractRoundTrip()
        {
            HdWindowsSharp kept = new HdWindowsSharp { PrdName = "平开窗", Width = 1500, Height = 1200 };
            kept.Area = 5;
            HdWindowsSharp keptBack = RoundTrip(new DataContractSerializer(typeof(HdWindowsSharp)), kept);
            Assert.Equal("平开窗", keptBack.PrdName);
            // The explicit area of 5 survives the round trip, while AreaPrice shows 1500 × 1200 as
            // 1.8.
            Assert.Equal(5, keptBack.Area);
            Assert.Equal(1.8, keptBack.AreaPrice);

            HdWindowsSharp zero = new HdWindowsSharp { Width = 1500, Height = 1200 };
            zero.Area = 0;
            zero.AreaPrice = 9;
            HdWindowsSharp zeroBack = RoundTrip(new DataContractSerializer(typeof(HdWindowsSharp)), zero);
            // With the area at zero, the copy holds 1.8 for both values, not the 9 set before
            // writing.
            Assert.Equal(1.8, zeroBack.Area);
            Assert.Equal(1.8, zeroBack.AreaPrice);

            HdSharpList line = new HdSharpList { WindowsId = 3, SharpName = "执手", Count = 2, PriceCount = 35.5 };
            HdSharpList lineBack = RoundTrip(new DataContractSerializer(typeof(HdSharpList)), line);
            Assert.Equal(3, lineBack.WindowsId);
            Assert.Equal("执手", lineBack.SharpName);
            Assert.Equal(35.5, lineBack.PriceCount);
            // Id was never set, yet the copy holds -1.
            Assert.Equal(-1, lineBack.Id);
        }
    }
}
