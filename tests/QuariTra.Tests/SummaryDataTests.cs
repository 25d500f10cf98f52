using System.Drawing;
using System.Linq;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class SummaryDataTests
    {
        [Fact]
        public void SummaryWrittenAndReadBackKeepsEveryValue()
        {
            using (TempFolder temp = new TempFolder())
            {
                SummaryData summary = new SummaryData
                {
                    ScenarioName = "古城の謎",
                    Author = "作者",
                    ScenarioExpression = "説明の一行目\r\n二行目",
                    NeedCouponCount = 2,
                    Version = 5,
                    AreaNumber = 12,
                    LevelLow = 1,
                    LevelHigh = 4,
                };
                summary.NeedCoupons.AddRange(new[] { "＿１", "勇者" });
                summary.Steps.Add(new StepIndexData { StepName = "進行", InitialValue = 2 });
                summary.Steps.Add(new StepIndexData { StepName = "日数" });
                summary.Steps[0].ValueStrings[9] = "終章";
                summary.Flags.Add(new FlagIndexData { FlagName = "鍵", InitialValue = 1 });
                summary.Flags.Add(new FlagIndexData { FlagName = "扉" });
                summary.Flags[0].ValueStrings[0] = "なし";
                summary.Flags[0].ValueStrings[1] = "あり";
                string path = temp.File("Summary.wsm");
                summary.Write(path);

                SummaryData read = new SummaryData(path);

                Assert.Equal("古城の謎", read.ScenarioName);
                Assert.Equal("作者", read.Author);
                Assert.Equal("説明の一行目\r\n二行目", read.ScenarioExpression);
                Assert.Equal(new[] { "＿１", "勇者" }, read.NeedCoupons.Cast<string>());
                Assert.Equal(2u, read.NeedCouponCount);
                Assert.Equal(5u, read.Version);
                Assert.Equal(12u, read.AreaNumber);
                Assert.Equal(1u, read.LevelLow);
                Assert.Equal(4u, read.LevelHigh);
                Assert.Equal(2, read.Steps.Count);
                Assert.Equal("進行", read.Steps[0].StepName);
                Assert.Equal(2u, read.Steps[0].InitialValue);
                Assert.Equal("終章", read.Steps[0].ValueStrings[9]);
                Assert.Equal("日数", read.Steps[1].StepName);
                Assert.Equal(2, read.Flags.Count);
                Assert.Equal("鍵", read.Flags[0].FlagName);
                Assert.Equal(1, read.Flags[0].InitialValue);
                Assert.Equal(new[] { "なし", "あり" }, read.Flags[0].ValueStrings);
                Assert.Equal("扉", read.Flags[1].FlagName);
                Assert.True(read.Image.empty);

                string text = Normalize(read.ToString());
                Assert.Contains(".ScenaName\n古城の謎\n@ScenaName", text);
                Assert.Contains(".Author\n作者\n@Author", text);
                Assert.Contains(".NeedCoupon\n＿１\n勇者\n@NeedCoupon", text);
                Assert.Contains(".Expression\n説明の一行目\n二行目\n@Expression", text);
            }
        }

        [Fact]
        public void ImageIsStoredWithTheSummaryUnlessNoSave()
        {
            using (TempFolder temp = new TempFolder())
            using (Bitmap bmp = new Bitmap(5, 3))
            {
                for (int x = 0; x < 5; x++)
                {
                    for (int y = 0; y < 3; y++)
                    {
                        bmp.SetPixel(x, y, Color.Blue);
                    }
                }
                bmp.SetPixel(0, 0, Color.Red);
                SummaryData summary = new SummaryData { ScenarioName = "絵" };
                summary.Image.baseBitmap = bmp;
                string path = temp.File("Summary.wsm");
                summary.Write(path);

                SummaryData read = new SummaryData(path);

                Assert.False(read.Image.empty);
                Assert.Equal(new Size(5, 3), read.Image.bitmap.Size);
                // 左上の色は表示用の画像から抜かれる（libgdiplus 6.1では透明でなく白になる）。
                Assert.Equal(Color.Red.ToArgb(), read.Image.baseBitmap.GetPixel(0, 0).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), read.Image.bitmap.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), read.Image.bitmap.GetPixel(1, 1).ToArgb());
                Assert.Equal("絵", read.ScenarioName);

                summary.Image.SetNoSave();
                summary.Write(path);
                read = new SummaryData(path);

                Assert.True(read.Image.empty);
                Assert.Null(read.Image.bitmap);
                Assert.Equal("絵", read.ScenarioName);
            }
        }

        internal static string Normalize(string text)
        {
            return text.Replace("\r\n", "\n");
        }
    }
}
