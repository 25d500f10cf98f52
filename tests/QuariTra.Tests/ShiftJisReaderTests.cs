using System.Collections.Specialized;
using System.IO;
using System.Linq;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class ShiftJisReaderTests
    {
        [Fact]
        public void StringsWrittenByShiftJisWriterReadBackUnchanged()
        {
            StringCollection lines = new StringCollection();
            lines.AddRange(new[] { "＿勇者", "", "鍵 ab" });
            MemoryStream stream = new MemoryStream();
            ShiftJisWriter w = new ShiftJisWriter(stream);
            w.Write("冒険者の宿");
            w.Write((string)null);
            w.WriteCRLF("一行目\r\n二行目\r\n");
            w.Write(lines);
            w.Write(new StringCollection());
            w.Write(42);
            w.Flush();

            ShiftJisReader r = new ShiftJisReader(new MemoryStream(stream.ToArray()));
            Assert.Equal("冒険者の宿", r.ReadString());
            Assert.Equal("", r.ReadString());
            Assert.Equal("一行目\r\n二行目\r\n", r.ReadStringCRLF());
            Assert.Equal(new[] { "＿勇者", "", "鍵 ab" }, r.ReadStringCollection().Cast<string>());
            Assert.Empty(r.ReadStringCollection());
            Assert.False(r.IsEOF());
            Assert.Equal(42, r.ReadInt32());
            Assert.True(r.IsEOF());
        }

        [Fact]
        public void SummaryWithoutLevelRangeReadsWithLevelsZero()
        {
            using (TempFolder temp = new TempFolder())
            {
                SummaryData summary = new SummaryData { ScenarioName = "古い", LevelLow = 3, LevelHigh = 6 };
                summary.Flags.Add(new FlagIndexData { FlagName = "扉" });
                string path = temp.File("Summary.wsm");
                summary.Write(path);
                byte[] bytes = File.ReadAllBytes(path);
                File.WriteAllBytes(path, bytes.Take(bytes.Length - 8).ToArray());

                SummaryData read = new SummaryData(path);

                Assert.Equal("古い", read.ScenarioName);
                Assert.Equal("扉", read.Flags[0].FlagName);
                Assert.Equal(0u, read.LevelLow);
                Assert.Equal(0u, read.LevelHigh);
            }
        }
    }
}
