using System.Linq;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class WidAreaTests
    {
        [Fact]
        public void AreaWithEveryContentKindWrittenAndReadBackWhole()
        {
            using (TempFolder temp = new TempFolder())
            {
                ContentData message = Message("宿の主人", "いらっしゃい。\r\nよく来たね。");
                message.Children.Add(Content(1, new BaseContent(1) { StringData = "子" }));
                SerifContent serif = new SerifContent();
                serif.SerifDatas.Add(new SerifData { Message = "任せろ" });
                serif.SerifDatas[0].Coupons.AddRange(new[] { "＿勇者", "＿♂" });
                AbilityCheckContent ability = new AbilityCheckContent { Level = 150, SleeperFailer = false };
                ViewChangeContent view = new ViewChangeContent();
                view.Cells.Add(new CellData { FileName = "背景.bmp", Left = 10, Width = 632, Height = 420 });
                view.Cells.Add(new CellData { FileName = "扉.bmp", Top = 7, FlagName = "扉", Visible = true });

                EventData eve = new EventData();
                eve.Starts.Add(message);
                eve.Starts.Add(new ContentData { Kind = 40, Data = serif, Version = 5 });
                eve.Starts.Add(Content(13, ability));
                eve.Starts.Add(Content(8, view));
                eve.Starts.Add(Content(1, new BaseContent(1) { StringData = "文字列" }));
                eve.Starts.Add(Content(18, new BaseContent(18) { StringData = "技能", UInt = 18 }));
                eve.Starts.Add(Content(25, new BaseContent(25) { StringData = "戦闘", Int2 = -25, Byte1 = 25 }));
                eve.Starts.Add(Content(16, new BaseContent(16) { StringData = "防衛", Byte1 = 16 }));
                eve.Starts.Add(Content(2, new BaseContent(2) { UInt = 2 }));
                eve.Starts.Add(Content(20, new BaseContent(20) { UInt = 20, Int2 = -20, Byte1 = 20 }));
                eve.Starts.Add(Content(3, new BaseContent(3) { Byte1 = 3 }));
                eve.Starts.Add(Content(12, new BaseContent(12) { Byte1 = 12 }));
                eve.Starts.Add(Content(46, new BaseContent(46) { Byte1 = 46, UInt = 46 }));
                eve.Starts.Add(Message("最後", "終わり"));
                eve.SystemFireNumbers.Add(3);
                eve.KeyCodes.Add("鍵");
                MenuData menu = new MenuData { CardName = "扉", Expression = "古い扉だ。", FlagName = "扉", Scale = 100, Left = 5, Top = 6 };
                menu.Events.Add(new EventData());
                menu.Events[0].Starts.Add(Message("扉", "開かない。"));
                WidArea area = new WidArea { AreaName = "冒険者の宿", FileNumber = 1, Version = 5 };
                area.Events.Add(eve);
                area.Menus.Add(menu);
                area.Cells.Add(new CellData { FileName = "床.bmp" });
                string path = temp.File("Area1.wid");
                area.Write(path);

                WidArea read = new WidArea(path);

                Assert.Equal("冒険者の宿", read.AreaName);
                Assert.Equal(1u, read.FileNumber);
                Assert.Equal(5u, read.Version);
                EventData readEve = read.Events.Single();
                Assert.Equal(3, readEve.SystemFireNumbers.Single());
                Assert.Equal("鍵", readEve.KeyCodes[0]);
                ContentData[] starts = readEve.Starts.ToArray();
                Assert.Equal(14, starts.Length);
                MessageContent readMessage = (MessageContent)starts[0].Data;
                Assert.Equal("いらっしゃい。\r\nよく来たね。", readMessage.Message);
                Assert.Equal("子", starts[0].Children.Single().Data.StringData);
                SerifData readSerif = ((SerifContent)starts[1].Data).SerifDatas.Single();
                Assert.Equal("任せろ", readSerif.Message);
                Assert.Equal(new[] { "＿勇者", "＿♂" }, readSerif.Coupons.Cast<string>());
                AbilityCheckContent readAbility = (AbilityCheckContent)starts[2].Data;
                Assert.Equal(99, readAbility.Level);
                Assert.False(readAbility.SleeperFailer);
                CellData[] cells = ((ViewChangeContent)starts[3].Data).Cells.ToArray();
                Assert.Equal(new[] { "背景.bmp", "扉.bmp" }, cells.Select(c => c.FileName));
                Assert.Equal(632, cells[0].Width);
                Assert.Equal("扉", cells[1].FlagName);
                Assert.True(cells[1].Visible);
                Assert.Equal(new[] { "文字列", "技能", "戦闘", "防衛" }, starts.Skip(4).Take(4).Select(c => c.Data.StringData));
                Assert.Equal(new uint[] { 18, 2, 20, 46 }, new[] { 5, 8, 9, 12 }.Select(i => starts[i].Data.UInt));
                Assert.Equal(new[] { -25, -20 }, new[] { 6, 9 }.Select(i => starts[i].Data.Int2));
                Assert.Equal(new byte[] { 25, 16, 20, 3, 12, 46 }, new[] { 6, 7, 9, 10, 11, 12 }.Select(i => starts[i].Data.Byte1));
                Assert.Equal("終わり", ((MessageContent)starts[13].Data).Message);
                MenuData readMenu = read.Menus.Single();
                Assert.Equal("古い扉だ。", readMenu.Expression);
                Assert.Equal(100u, readMenu.Scale);
                Assert.Equal(6, readMenu.Top);
                Assert.Equal("床.bmp", read.Cells.Single().FileName);

                string text = SummaryDataTests.Normalize(read.ToString());
                Assert.StartsWith(".Area 1\n.AreaName\n冒険者の宿\n@AreaName\n.Event\n.Message\n.Speaker\n宿の主人\n@Speaker\n.Body\nいらっしゃい。\nよく来たね。\n@Body\n.Content\n@Content\n@Message\n", text);
                Assert.Contains(".Serif\n.Speaker\n0\n@Speaker\n.Body ＿勇者 ＿♂\n任せろ\n@Body\n@Serif\n", text);
                Assert.Contains(".Menu\n.Expression\n古い扉だ。\n@Expression\n.Event\n.Message\n.Speaker\n扉\n@Speaker\n.Body\n開かない。\n@Body\n@Message\n@Event\n@Menu\n@Area\n", text);
            }
        }

        [Fact]
        public void SummonEffectCarriesItsBeastCard()
        {
            using (TempFolder temp = new TempFolder())
            {
                WidCard beast = new WidCard(WidIDtype.WidCard) { CardName = "使い魔", Version = 5, Level = 3, HutaiBeast = false };
                EffectContent effect = new EffectContent { Level = 2, SoundFile = "召喚.wav" };
                effect.Effects.Add(new EffectData { EffectTab = EffectData.効果タブ.召喚, Beast = beast });
                effect.Effects.Add(new EffectData { EffectTab = EffectData.効果タブ.生命力, Value = 7 });
                WidArea area = new WidArea { AreaName = "森" };
                area.Events.Add(new EventData());
                area.Events[0].Starts.Add(Content(11, effect));
                area.Events[0].Starts.Add(Message("妖精", "来たれ"));
                string path = temp.File("Area2.wid");
                area.Write(path);

                WidArea read = new WidArea(path);

                EffectContent readEffect = (EffectContent)read.Events[0].Starts[0].Data;
                Assert.Equal("召喚.wav", readEffect.SoundFile);
                WidCard readBeast = readEffect.Effects[0].Beast;
                Assert.Equal("使い魔", readBeast.CardName);
                Assert.Equal(3u, readBeast.Level);
                Assert.False(readBeast.HutaiBeast);
                Assert.Equal(7u, readEffect.Effects[1].Value);
                Assert.Equal("来たれ", ((MessageContent)read.Events[0].Starts[1].Data).Message);
            }
        }

        [Fact]
        public void PackageEventsWithoutFireNumbersReadBack()
        {
            using (TempFolder temp = new TempFolder())
            {
                WidPackage package = new WidPackage { PackageName = "共通", PackageNumber = 4, Version = 2 };
                package.Events.Add(new EventData(false));
                package.Events[0].Starts.Add(Message("案内", "共通の処理"));
                package.Events.Add(new EventData(false));
                string path = temp.File("Package4.wid");
                package.Write(path);

                WidPackage read = new WidPackage(path);

                Assert.Equal("共通", read.PackageName);
                Assert.Equal(4u, read.PackageNumber);
                Assert.Equal(2u, read.Version);
                Assert.Equal(2, read.Events.Count);
                Assert.Equal("共通の処理", ((MessageContent)read.Events[0].Starts[0].Data).Message);
                Assert.Contains(".Package 4\n.PackageName\n共通\n@PackageName\n.Event\n.Message\n", SummaryDataTests.Normalize(read.ToString()));
            }
        }

        internal static ContentData Message(string speaker, string body)
        {
            return Content(6, new MessageContent { Speaker = speaker, Message = body });
        }

        internal static ContentData Content(byte kind, BaseContent data)
        {
            return new ContentData { Kind = kind, Data = data };
        }
    }
}
