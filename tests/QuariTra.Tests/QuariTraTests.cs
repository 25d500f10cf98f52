using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class QuariTraTests
    {
        [Fact]
        public void OpeningASummaryShowsTheTextOfEachPartInOrder()
        {
            using (TempFolder temp = new TempFolder())
            using (QuariTra form = new QuariTra())
            {
                SummaryData summary = new SummaryData { ScenarioName = "古城の謎" };
                summary.Steps.Add(new StepIndexData { StepName = "進行" });
                summary.Flags.Add(new FlagIndexData { FlagName = "鍵" });
                summary.Write(temp.File("Summary.wsm"));
                WidArea area = new WidArea { AreaName = "広間", FileNumber = 1 };
                area.Events.Add(new EventData());
                area.Events[0].Starts.Add(WidAreaTests.Message("王", "よく来た"));
                area.Menus.Add(new MenuData { Expression = "玉座" });
                area.Write(temp.File("Area1.wid"));
                new WidArea { AreaName = "地下", FileNumber = 2 }.Write(temp.File("Area2.wid"));
                WidBattle battle = new WidBattle { BattleName = "番兵", FileNumber = 1 };
                battle.Enemies.Add(new EnemyData());
                battle.Write(temp.File("Battle1.wid"));
                new WidPackage { PackageName = "共通", PackageNumber = 1 }.Write(temp.File("Package1.wid"));

                form.OpenScenario(temp.File("Summary.wsm"));

                string text = form.Controls.OfType<TextBox>().Single().Text;
                string[] parts = { ".Scena", "古城の謎", ".Step 進行", ".Flag 鍵", ".Area 1", "広間", "王", "よく来た", "玉座", ".Area 2", "地下", ".Battle 1", "番兵", ".Enemy", ".Package 1", "共通" };
                int[] positions = parts.Select(part => text.IndexOf(part)).ToArray();
                Assert.DoesNotContain(-1, positions);
                Assert.Equal(positions.OrderBy(p => p), positions);
            }
        }
    }
}
