/*
 * Round-trips a battle through a .wid file in a temporary folder: a named battle with a BGM file,
 * one empty event, a leader enemy whose event shows a message and holds system fire number 1, and
 * a second empty enemy. The read-back checks the BGM file, enemy count and fire number directly,
 * and the rest through the normalized text dump.
 */
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class WidBattleTests
    {
        [Fact]
        public void BattleWithEnemyCardsWrittenAndReadBack()
        {
            using (TempFolder temp = new TempFolder())
            {
                WidBattle battle = new WidBattle { BattleName = "山賊", FileNumber = 2, BGMFile = "戦闘.mid" };
                battle.Events.Add(new EventData());
                EnemyData leader = new EnemyData();
                leader.Events.Add(new EventData());
                leader.Events[0].Starts.Add(WidAreaTests.Message("頭目", "覚えてろ！"));
                leader.Events[0].SystemFireNumbers.Add(1);
                battle.Enemies.Add(leader);
                battle.Enemies.Add(new EnemyData());
                string path = temp.File("Battle2.wid");
                battle.Write(path);

                WidBattle read = new WidBattle(path);

                Assert.Equal("戦闘.mid", read.BGMFile);
                Assert.Equal(2, read.Enemies.Count);
                Assert.Equal(1, read.Enemies[0].Events[0].SystemFireNumbers[0]);
                // The dump shows the battle name, events and message text but neither the BGM file
                // nor the fire number, so those two are asserted separately; the empty second
                // enemy still yields its own Enemy block.
                Assert.Equal(".Battle 2\n.BattleName\n山賊\n@BattleName\n.Event\n@Event\n"
                    + ".Enemy 0\n.Event\n.Message\n.Speaker\n頭目\n@Speaker\n.Body\n覚えてろ！\n@Body\n@Message\n@Event\n@Enemy\n"
                    + ".Enemy 0\n@Enemy\n@Battle\n", SummaryDataTests.Normalize(read.ToString()));
            }
        }
    }
}
