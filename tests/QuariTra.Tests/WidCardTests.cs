/*
 * Card round-trips and copying. Skill, item and beast cards are each written to a temporary file
 * and read back with the kind they were written with. A version 2 card comes back without its
 * scenario name or events but with its name, recycle flag, level and use count. A copy made with
 * the copy constructor is changed afterwards without touching the source.
 */
using System.Drawing;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class WidCardTests
    {
        [Fact]
        public void EachCardKindKeepsTheFieldsAfterItsLevel()
        {
            using (TempFolder temp = new TempFolder())
            {
                WidCard skill = new WidCard(WidIDtype.CT_No3_Skill) { CardName = "剣技", Version = 5, Level = 4, SkillRemainUseCount = 6 };
                skill.Events.Add(new EventData(false));
                skill.Events[0].Starts.Add(WidAreaTests.Message("剣士", "はっ"));
                // The item kind is the raw value 2 cast to WidIDtype; its avoid modifier of -3
                // lets the read-back check that a negative value keeps its sign.
                WidCard item = new WidCard((WidIDtype)2) { CardName = "薬", Version = 4, ItemRemainUseCount = 2, ItemInitialUseCount = 5, ItemPrice = 300, PossessModifyAvoid = -3, PossessModifyResist = 4, PossessModifyArmor = 10 };
                WidCard beast = new WidCard(WidIDtype.CT_No0_Beast) { CardName = "狼", Version = 5, Level = 7, HutaiBeast = false };
                skill.Write(temp.File("Skill.wid"));
                item.Write(temp.File("Item.wid"));
                beast.Write(temp.File("Beast.wid"));

                // Each reader gets the same kind its card was written with; the assertions below
                // check the kind-specific fields that follow the level.
                WidCard readSkill = new WidCard(WidIDtype.CT_No3_Skill, temp.File("Skill.wid"));
                WidCard readItem = new WidCard((WidIDtype)2, temp.File("Item.wid"));
                WidCard readBeast = new WidCard(WidIDtype.CT_No0_Beast, temp.File("Beast.wid"));

                Assert.Equal("剣技", readSkill.CardName);
                Assert.Equal(4u, readSkill.Level);
                Assert.Equal(6u, readSkill.SkillRemainUseCount);
                Assert.Equal("はっ", ((MessageContent)readSkill.Events[0].Starts[0].Data).Message);
                Assert.Equal(2u, readItem.ItemRemainUseCount);
                Assert.Equal(5u, readItem.ItemInitialUseCount);
                Assert.Equal(300u, readItem.ItemPrice);
                Assert.Equal(-3, readItem.PossessModifyAvoid);
                Assert.Equal(4, readItem.PossessModifyResist);
                Assert.Equal(10, readItem.PossessModifyArmor);
                Assert.Equal(7u, readBeast.Level);
                Assert.False(readBeast.HutaiBeast);
            }
        }

        [Fact]
        public void VersionTwoCardHasNoScenarioAuthorOrEvents()
        {
            using (TempFolder temp = new TempFolder())
            {
                // A scenario name and an event are set on purpose, so the read-back can show that
                // a version 2 card keeps neither while name, level and use count come through.
                WidCard card = new WidCard(WidIDtype.CT_No3_Skill) { CardName = "古い技", Version = 2, ScenarioName = "書かれない", Level = 1, SkillRemainUseCount = 3 };
                card.Events.Add(new EventData(false));
                // After reading, IsRecycle is asserted true with this value in key code slot 4.
                card.KeyCode[4] = "リサイクル";
                card.Write(temp.File("Old.wid"));

                WidCard read = new WidCard(WidIDtype.CT_No3_Skill, temp.File("Old.wid"));

                Assert.Equal("古い技", read.CardName);
                Assert.Null(read.ScenarioName);
                Assert.Empty(read.Events);
                Assert.True(read.IsRecycle);
                Assert.Equal(1u, read.Level);
                Assert.Equal(3u, read.SkillRemainUseCount);
            }
        }

        [Fact]
        public void ChangingACopiedCardLeavesTheSourceAsItWas()
        {
            WidCard source = new WidCard(WidIDtype.CT_No3_Skill) { CardName = "剣技" };
            source.Effects.Add(new EffectData());
            source.Events.Add(new EventData(false));

            // Each change made to the copy below (clearing effects, adding an event, setting a key
            // code, replacing the image bitmap) is checked against the source. The source must
            // still have one effect, one event, no recycle flag and a null bitmap.
            WidCard copy = new WidCard(source);
            copy.Effects.Clear();
            copy.Events.Add(new EventData(false));
            copy.KeyCode[4] = "リサイクル";
            copy.Image.baseBitmap = new Bitmap(2, 2);

            Assert.Single(source.Effects);
            Assert.Single(source.Events);
            Assert.False(source.IsRecycle);
            Assert.Null(source.Image.baseBitmap);
            // The copy keeps the name and has two events: the one it took from the source plus the
            // one added to it.
            Assert.Equal("剣技", copy.CardName);
            Assert.Equal(2, copy.Events.Count);
        }
    }
}
