/*
 * Holds the payload of an effect content node of kind 11: a level, effect and resist attributes, a
 * target, a success rate, a sound file, a visual effect and a list of EffectData entries. Level
 * and SuccessRate clamp their values, and Read assigns through these properties, so out-of-range
 * numbers in a file are clamped on load. Read and Write handle the fields in one fixed order,
 * ending with a 32-bit entry count followed by each EffectData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuariTra.Data
{
    /// <summary>
    /// 効果コンテントを表します。
    /// </summary>
    public class EffectContent : BaseContent
    {
        #region フィールド

        /// <summary>
        /// 効果属性
        /// </summary>
        private byte attribute;

        /// <summary>
        /// 抵抗属性
        /// </summary>
        private byte resist;

        /// <summary>
        /// 成功確率
        /// </summary>
        private int success;

        /// <summary>
        /// 効果のリスト
        /// </summary>
        private List<EffectData> effectList =
            new List<EffectData>();

        #endregion

        #region プロパティ

        /// <summary>
        /// レベルを取得、または設定します。
        /// </summary>
        public int Level
        {
            get
            {
                return i;
            }
            set
            {
                // Values below ContentMinLevel become ContentMinLevel and values above
                // ContentMaxLevel become ContentMaxLevel; anything in between is kept as given.
                if (value < Const.ContentMinLevel)
                {
                    i = Const.ContentMinLevel;
                    return;
                }
                else if (value > Const.ContentMaxLevel)
                {
                    i = Const.ContentMaxLevel;
                    return;
                }

                i = value;
            }
        }

        /// <summary>
        /// 効果属性を取得、または設定します。
        /// </summary>
        public 効果属性 EffectAttribute
        {
            get
            {
                // The byte is cast to the enum as it is, so a byte with no named member still
                // comes back as that numeric value.
                return (効果属性)attribute;
            }
            set
            {
                attribute = (byte)value;
            }
        }

        /// <summary>
        /// 抵抗属性を取得、または設定します。
        /// </summary>
        public 抵抗属性 ResistAttribute
        {
            get
            {
                return (抵抗属性)resist;
            }
            set
            {
                resist = (byte)value;
            }
        }

        /// <summary>
        /// 判定対象を取得、または設定します。
        /// </summary>
        public 判定対象 Target
        {
            get
            {
                return (判定対象)b2;
            }
            set
            {
                b2 = (byte)value;
            }
        }

        /// <summary>
        /// 成功確率を取得、または設定します。
        /// </summary>
        public int SuccessRate
        {
            get
            {
                return success;
            }
            set
            {
                // The value is clamped to the range MinSuccessRate to MaxSuccessRate; a value one
                // above the maximum is stored as the maximum.
                if (value < Const.MinSuccessRate)
                {
                    success = Const.MinSuccessRate;
                    return;
                }
                else if (value > Const.MaxSuccessRate)
                {
                    success = Const.MaxSuccessRate;
                    return;
                }

                success = value;
            }
        }

        /// <summary>
        /// サウンドファイルを取得、または設定します。
        /// </summary>
        public string SoundFile
        {
            get
            {
                return str;
            }
            set
            {
                str = value;
            }
        }

        /// <summary>
        /// 視覚効果を取得、または設定します。
        /// </summary>
        public 視覚効果 VisualEffect
        {
            get
            {
                return (視覚効果)b;
            }
            set
            {
                b = (byte)value;
            }
        }

        /// <summary>
        /// 効果のリストを取得します。
        /// </summary>
        public List<EffectData> Effects
        {
            get
            {
                return effectList;
            }
        }

        #endregion

        /// <summary>
        /// EffectContentクラスの新しいインスタンスを初期化します。
        /// </summary>
        public EffectContent()
            : base(11)
        {
        }

        public override void Read(ShiftJisReader r)
        {
            // Level and SuccessRate go through their setters and are clamped, while the attribute,
            // resist and target bytes are stored unchecked.
            Level = r.ReadInt32();
            attribute = r.ReadByte();
            resist = r.ReadByte();
            b2 = r.ReadByte();
            SuccessRate = r.ReadInt32();
            SoundFile = r.ReadString();
            b = r.ReadByte();
            // The entry count is read as unsigned and drives the loop; a count of zero adds
            // nothing to Effects.
            uint dataCount = r.ReadUInt32();
            while (dataCount > 0)
            {
                EffectData data = new EffectData();
                data.Read(r);
                Effects.Add(data);
                dataCount--;
            }
        }

        public override void Write(ShiftJisWriter w)
        {
            // The write order mirrors Read field for field; reordering either side makes files
            // written here unreadable by the other.
            w.Write(Level);
            w.Write(attribute);
            w.Write(resist);
            w.Write(b2);
            w.Write(SuccessRate);
            w.Write(SoundFile);
            w.Write((byte)VisualEffect);
            // The count comes before the entries so that Read knows how many EffectData records to
            // read back.
            w.Write(Effects.Count);
            foreach (EffectData data in Effects)
            {
                data.Write(w);
            }
        }
    }
}
