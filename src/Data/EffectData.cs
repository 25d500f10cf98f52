/*
 * Models one effect of an effect card and reads or writes it with a layout that depends on the
 * effect tab. Read and Write first handle tab, nazo1_8, version and attribute, then branch. The 召喚
 * tab stores a count and an embedded card, while each other tab stores an effect number followed
 * by tab-specific fields. The val field is shared by Value, MagicValue and Beast, so which view is
 * meaningful depends on the tab, and setting one changes what the others return.
 */
using System;

namespace QuariTra.Data
{
    /// <summary>
    /// エフェクトカードの効果を表すクラス。
    /// </summary>
    public class EffectData : FileIO
    {
        /// <summary>
        /// エフェクトカードの効果分類を表します。
        /// </summary>
        public enum 効果タブ : byte
        {
            /// <summary>
            /// The declaration order gives the stored byte value (生命力 = 0 through 召喚 = 8), so
            /// reordering entries changes how files are read.
            /// </summary>
            生命力, 肉体, 技能, 精神, 魔法, 能力, 消滅, カード, 召喚,
        }
        /// <summary>
        /// 生命力効果を表します。
        /// </summary>
        public enum 生命力 : byte
        {
            回復, ダメージ, 吸収
        }
        /// <summary>
        /// 肉体効果を表します。
        /// </summary>
        public enum 肉体 : byte
        {
            麻痺, 麻痺解除, 中毒, 中毒解除,
        }
        /// <summary>
        /// 技能効果を表します。
        /// </summary>
        public enum 技能 : byte
        {
            精神力回復, 精神力喪失
        }
        /// <summary>
        /// 精神効果を表します。
        /// </summary>
        public enum 精神 : byte
        {
            睡眠状態, 混乱状態, 激昂状態, 勇敢状態, 恐慌状態, 正常状態,
        }
        /// <summary>
        /// 魔法効果を表します。
        /// </summary>
        public enum 魔法 : byte
        {
            呪縛, 呪縛解除, 沈黙, 沈黙解除, 暴露, 暴露解除, 無効化, 無効化解除,
        }
        /// <summary>
        /// 能力効果を表します。
        /// </summary>
        public enum 能力 : byte
        {
            行動力変化, 回避力変化, 防御力変化, 抵抗力変化,
        }
        /// <summary>
        /// 消滅効果を表します。
        /// </summary>
        public enum 消滅 : byte
        {
            対象, 手札, 召喚獣,
        }
        /// <summary>
        /// カード効果を表します。
        /// </summary>
        public enum カード : byte
        {
            攻撃, 渾身の一撃, 会心の一撃, フェイント, 防御, 見切り, 混乱, 特殊技能,
        }
        /// <summary>
        /// 召喚効果を表します。
        /// </summary>
        public enum 召喚 : byte
        {
            召喚獣召喚,
        }
        /// <summary>
        /// チャームやカードに対する効果の適用条件、呪文効果で対象とする属性を表します。
        /// </summary>
        public enum 属性 : byte
        {
            全, 肉体, 精神, 神聖, 魔力, 炎, 冷気
        }
        /// <summary>
        /// 増減比率を処理するための分類を表します。
        /// </summary>
        public enum 値の種類 : byte
        {
            レベル比, 直接, 最大値処理
        }

        private byte tabNumber;
        /// <summary>
        /// Kept only so Write can echo the byte Read took.
        /// </summary>
        private byte nazo1_8;
        private uint version;
        private byte attribute;
        private byte effectNumber;
        private byte valueKind;
        private uint round;
        /// <summary>
        /// Holds a strength, a signed modifier or a summon count depending on the tab; see Value,
        /// MagicValue and Beast.
        /// </summary>
        private int val;
        private WidCard beast;

        /// <summary>効果のタブを表す列挙値を取得または設定します。</summary>
        public 効果タブ EffectTab
        {
            get { return (効果タブ)tabNumber; }
            set { tabNumber = (byte)value; }
        }
        /// <summary>エフェクトカードのバージョンを取得または設定します。</summary>
        public uint Version
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>エフェクトの属性を表す列挙値を取得または設定します。</summary>
        public 属性 Attribute
        {
            get { return (属性)attribute; }
            set { attribute = (byte)value; }
        }
        /// <summary>効果タブ内でのエフェクトの効果を表す一意インデックスを取得または設定します。</summary>
        public byte EffectNumberInTab
        {
            get { return effectNumber; }
            set { effectNumber = value; }
        }
        
        /// <summary>増減などを適用する値の種類を表す列挙値を取得または設定します。</summary>
        public 値の種類 ValueKind { 
            get { return (値の種類)valueKind;} 
            set { valueKind = (byte)value; }
        }
        
        /// <summary>持続ラウンド数を取得または設定します。設定値は0以上999以下に制限されます。</summary>
        public uint Round { 
            get { return round; } 
            set {
                // Clamps to at most 999: 1500 becomes 999, while 0 through 999 pass through
                // unchanged.
                if (value <= Const.MaxEffectRound) round = value;
                else round = Const.MaxEffectRound;
            }
        }
        /// <summary>効果の強度を表す値を取得または設定します。設定値は1以上99以下に制限されます。</summary>
        public uint Value
        {
            get { return (uint)val; }
            set {
                // Clamps to 1..99: 0 becomes 1, 150 becomes 99, and 40 stays 40.
                if (value <= Const.MaxEffectValue)
                {
                    if (value > 0) val = (int)value;
                    else val = 1;
                }
                else
                {
                    val = (int)Const.MaxEffectValue;
                }
            }
        }
            
        /// <summary>値の増減量を表す整数を取得または設定します。10以下-10以上に制限されます。</summary>
        public int MagicValue
        {
            get { return val; }
            set {
                // Clamps to -10..10: -20 becomes -10, 15 becomes 10.
                if (value <= Const.MaxModifyMount)
                {
                    if (value >= Const.MinModifyMount) val = value;
                    else val = Const.MinModifyMount;
                }
                else
                {
                    val = Const.MaxModifyMount;
                }            
            }
        }
        /// <summary>召喚する召喚獣カードを取得または設定します。nullが設定された場合は、増減値がクリアされます。</summary>
        public WidCard Beast { 
            get { return beast; } 
            set { 
                beast = value; 
                // Keeps val as the summon count that Write checks: 1 with a card, 0 without.
                // Setting Beast to null therefore also drops the card from the written data.
                if (beast != null) val = 1;
                else val = 0;
            } 
        }
        public override void Read(ShiftJisReader r)
        {
            // The order of these four reads must match Write exactly.
            tabNumber = r.ReadByte();
            nazo1_8 = r.ReadByte();
            version = r.ReadUInt32();
            attribute = r.ReadByte();
            // The 召喚 tab has no effect number; it stores a count then, if nonzero, one embedded
            // card.
            if (EffectTab == 効果タブ.召喚)
            {
                val = r.ReadInt32();
                // A count of 0 means no card follows, so Read stops here and leaves beast
                // unchanged.
                if (val == 0) return;
                beast = new WidCard(WidIDtype.WidCard);
                beast.Read(r);
                return;
            }
            effectNumber = r.ReadByte();
            // A tab byte beyond the enum matches no case, so only the effect number is read.
            switch (EffectTab)
            {
                case 効果タブ.生命力:
                case 効果タブ.肉体:
                    valueKind = r.ReadByte();
                    val = r.ReadInt32();
                    break;
                // 技能, 消滅 and カード carry only the effect number.
                case 効果タブ.技能:
                case 効果タブ.消滅:
                case 効果タブ.カード:
                    break;
                case 効果タブ.精神:
                case 効果タブ.魔法:
                    round = r.ReadUInt32();
                    break;
                case 効果タブ.能力:
                    val = r.ReadInt32();
                    round = r.ReadUInt32();
                    break;
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(tabNumber);
            w.Write(nazo1_8);
            w.Write(version);
            w.Write(attribute);
            if (EffectTab == 効果タブ.召喚)
            {
                w.Write(val);
                // Any nonzero count is followed by exactly one card, mirroring Read, which reads
                // one card for any nonzero count.
                if (val == 0) return;
                beast.Write(w);
                return;
            }
            // Mirrors Read's per-tab layout, so a change for a tab in one method needs the same
            // change in the other.
            w.Write(effectNumber);
            switch (EffectTab)
            {
                case 効果タブ.生命力:
                case 効果タブ.肉体:
                    w.Write(valueKind);
                    w.Write(val);
                    break;
                case 効果タブ.技能:
                case 効果タブ.消滅:
                case 効果タブ.カード:
                    break;
                case 効果タブ.精神:
                case 効果タブ.魔法:
                    w.Write(round);
                    break;
                case 効果タブ.能力:
                    w.Write(val);
                    w.Write(round);
                    break;
            }
        }
    }
}
