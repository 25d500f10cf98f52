using System.Windows.Forms;

namespace QuariTra.Data
{
    public class BaseContent : FileIO
    {
        protected byte mykind;
        protected byte MyKind { get { return mykind; } set { mykind = value; } }

        protected string str;
        public string StringData { get { return str; } set { str = value; } }

        protected uint ui;
        public uint UInt { get { return ui; } set { ui = value; } }

        protected byte b;
        public byte Byte1 { get { return b; } set { b = value; } }

        protected int i;
        public int Int2 { get { return i; } set { i = value; } }

        protected byte b2;
        public byte Byte2 { get { return b2; } }

        public BaseContent(byte kind)
        {
            MyKind = kind;
        }
        /// <summary>
        /// The byte kind picks which fields follow in the stream; Write must use the same grouping
        /// and order for each kind or the file cannot be read back.
        /// </summary>
        public override void Read(ShiftJisReader r)
        {
            switch (mykind)
            {
                // Unlisted kinds, including 6, 13 and 40 handled by subclasses, read no fields
                // here.
                default:
                    break;
                case 1: //文字列
                case 7: //発消ストーリィー名
                case 9: //発消次発番号
                case 15://企画選択
                case 17://企画参照
                case 41://セリフ 名前
                case 42://セリフ 判定テーブル
                case 43://セリフ 判定テーブル 成功以上
                case 52://下敷き読み込み
                case 57://フラグチェック
                case 58://シナリオ セリフ フラグ合成
                case 59://スキルチェック 判定用の名前設定
                case 60://セーブ完了メッセージ
                case 61://チュートリアル ダンジョン番号
                case 62://チュートリアル ダンジョン送信
                case 65://スキルチェック かき間違い
                    // Kinds in this group store only one string.
                    str = r.ReadString();
                    break;

                case 18://技能判定
                case 44://セリフ 技能判定
                    // Layout: string then a 32-bit unsigned value.
                    str = r.ReadString();
                    ui = r.ReadUInt32();
                    break;

                case 25://戦闘20100303
                case 32://ボス戦
                case 39://食材清酒
                    // Layout: string, 32-bit signed value, then one byte.
                    str = r.ReadString();
                    i = r.ReadInt32();
                    b = r.ReadByte();
                    break;

                case 16://防衛条件
                    // Layout: string then one byte.
                    str = r.ReadString();
                    b = r.ReadByte();
                    break;

                case 2: //凡庸な行動設定コンテント
                case 5: //場所の利用と変更
                case 10://先読みコンテント     初期値強制代入などに使用
                case 14://スキル上昇
                case 19://すタミナ消費
                case 22://イベントラベル指定
                case 24://移転
                case 26://経験点移転
                case 29://物品移転
                case 31://遺跡移転
                case 33://ダンジョン移転
                case 36://先読み判定
                // Kind 38 has no label but shares the single unsigned field layout.
                case 38:
                case 48://薬物
                case 53://下敷き書き込み
                case 54://シナリオ行動登録
                    // Layout: only a 32-bit unsigned value.
                    ui = r.ReadUInt32();
                    break;

                case 20://稼働確認コンテント
                case 21://物品所有確認
                case 23://技能上昇
                case 27://経験点確認
                case 28://キー単価判定
                case 30://探索道具確認
                case 34://探索判定
                case 35://自動MAP
                case 37://探索17FLAG変化
                    // Layout: unsigned value, signed value, then one byte, in that order.
                    ui = r.ReadUInt32();
                    i = r.ReadInt32();
                    b = r.ReadByte();
                    break;

                case 3://探索の前にパーティを調整
                    b = r.ReadByte();
                    break;

                case 12://メンバー特定判定
                case 47://介入依頼
                    b = r.ReadByte();
                    // Byte2 has no setter, so b2 is set only by reading kinds 12 or 47.
                    b2 = r.ReadByte();
                    break;

                case 46://GIP使用
                    {
                        // Here the byte comes before the unsigned value, the reverse of the
                        // byte-last layouts above.
                        b = r.ReadByte();
                        ui = r.ReadUInt32();
                    }
                    break;
            }
        }
        /// <summary>
        /// Must mirror Read case by case; a field written for a kind that Read skips shifts every
        /// later record.
        /// </summary>
        public override void Write(ShiftJisWriter w)
        {
            switch (mykind)
            {
                default:
                    break;
                case 1: //文字列
                case 7: //発消ストーリィー名
                case 9: //発消次発番号
                case 15://企画選択
                case 17://企画参照
                case 41://セリフ 名前
                case 42://セリフ 判定テーブル
                case 43://セリフ 判定テーブル 成功以上
                case 52://下敷き読み込み
                case 57://フラグチェック
                case 58://シナリオ セリフ フラグ合成
                case 59://スキルチェック 判定用の名前設定
                case 60://セーブ完了メッセージ
                case 61://チュートリアル ダンジョン番号
                case 62://チュートリアル ダンジョン送信
                case 65://スキルチェック かき間違い
                    // A null string here is passed straight to the writer.
                    w.Write(this.str);
                    break;

                case 18://技能判定
                case 44://セリフ 技能判定
                    w.Write(this.str);
                    w.Write(this.ui);
                    break;

                case 25://戦闘20100303
                case 32://ボス戦
                case 39://食材清酒
                    w.Write(this.str);
                    w.Write(this.i);
                    w.Write(this.b);
                    break;

                case 16://防衛条件
                    w.Write(this.str);
                    w.Write(this.b);
                    break;

                case 2: //凡庸な行動設定コンテント
                case 5: //場所の利用と変更
                case 10://先読みコンテント     初期値強制代入などに使用
                case 14://スキル上昇
                case 19://すタミナ消費
                case 22://イベントラベル指定
                case 24://移転
                case 26://経験点移転
                case 29://物品移転
                case 31://遺跡移転
                case 33://ダンジョン移転
                case 36://先読み判定
                case 38:
                case 48://薬物
                case 53://下敷き書き込み
                case 54://シナリオ行動登録
                    w.Write(this.ui);
                    break;

                case 20://稼働確認コンテント
                case 21://物品所有確認
                case 23://技能上昇
                case 27://経験点確認
                case 28://キー単価判定
                case 30://探索道具確認
                case 34://探索判定
                case 35://自動MAP
                case 37://探索17FLAG変化
                    w.Write(this.ui);
                    w.Write(this.i);
                    w.Write(this.b);
                    break;

                case 3://探索の前にパーティを調整
                    w.Write(this.b);
                    break;

                case 12://メンバー特定判定
                case 47://介入依頼
                    w.Write(this.b);
                    w.Write(this.b2);
                    break;

                case 46://GIP使用
                    {
                        w.Write(this.b);
                        w.Write(this.ui);
                    }
                    break;
            }
        }
    }
}
