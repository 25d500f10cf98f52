using System.Linq;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class ScenarioDataTests
    {
        [Fact]
        public void PlayStateStartsFromTheSummaryAndIsSavedWithItsCells()
        {
            using (TempFolder temp = new TempFolder())
            {
                SummaryData summary = new SummaryData();
                summary.Steps.Add(new StepIndexData { StepName = "進行", InitialValue = 2 });
                summary.Flags.Add(new FlagIndexData { FlagName = "鍵", InitialValue = 1 });
                ScenarioData scenario = new ScenarioData(summary) { ScenarioFolder = "古城", AreaNumber = 3, BGMFile = "曲.mid" };
                Assert.Equal(new[] { "進行=2" }, scenario.StepValues.Cast<string>());
                Assert.Equal(new[] { "鍵=1" }, scenario.FlagValues.Cast<string>());

                scenario.SetStep("進行", 5);
                scenario.SetStep("日数", 1);
                scenario.SetFlag("鍵", 0);
                scenario.SetFlag("扉", 1);
                scenario.SetInfo("地図");
                scenario.SetInfo("地図");
                scenario.Cells.Add(new CellData { FileName = "背景.bmp", Width = 632 });
                string path = temp.File("Scenario.wsd");
                scenario.Write(path);

                ScenarioData read = new ScenarioData();
                read.Read(path);

                Assert.Equal(new[] { "進行=5", "日数=1" }, read.StepValues.Cast<string>());
                Assert.Equal(new[] { "鍵=0", "扉=1" }, read.FlagValues.Cast<string>());
                Assert.Equal(new[] { "地図" }, read.PossessInfoCards.Cast<string>());
                Assert.Equal("古城", read.ScenarioFolder);
                Assert.Equal(3u, read.AreaNumber);
                Assert.Equal("曲.mid", read.BGMFile);
                Assert.Equal(632, read.Cells.Single().Width);
            }
        }
    }
}
