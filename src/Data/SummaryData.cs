/*
 * Holds a scenario's summary and moves it between memory, the binary stream and a tagged text
 * block. The summary covers the image, name, description, author, required coupons, level range,
 * and the step and flag definitions. Read and Write share one field order; the two level values at
 * the end are optional on read but always written. AreaNumber and Version share one stored uint,
 * split by Const.VersionOffset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace QuariTra.Data
{
    /// <summary>
    /// シナリオの要約情報を保存するクラスです。
    /// </summary>
    public class SummaryData : FileIO
    {
        public SummaryData()
        {
        }
        public SummaryData(string fullpath)
            : base(fullpath)
        {
        }
        private string scenario;
        private string expression;
        private string author;
        /// <summary>
        /// Kept as read; nothing here recomputes it from NeedCoupons.
        /// </summary>
        private uint needCouponCount;
        /// <summary>
        /// Packs area + version × 10000: area 1 with version 5 is stored as 50001.
        /// </summary>
        private uint areaANDversion;
        private int nazo0;
        private uint levelLow;
        private uint levelHigh;

        /// <summary>シナリオイメージを取得します。</summary>
        public ImageData Image
        {
            get { return image; }
        }
        /// <summary>シナリオ名を取得または設定します。</summary>
        public string ScenarioName
        {
            get { return scenario; }
            set { scenario = value; }
        }
        /// <summary>シナリオの説明を取得または設定します。</summary>
        public string ScenarioExpression
        {
            get { return expression; }
            set { expression = value; }
        }
        /// <summary>シナリオの製作者のニックネームを取得または設定します。</summary>
        public string Author
        {
            get { return author; }
            set { author = value; }
        }
        /// <summary>このシナリオを利用するのに必要なクーポンのリストを保持した StringCollection オブジェクトです。</summary>
        public StringCollection NeedCoupons
        {
            get { return needCoupon; }
        }
        private StringCollection needCoupon = new StringCollection();
        /// <summary>必要クーポンの数を取得または設定します。</summary>
        public uint NeedCouponCount
        {
            get { return needCouponCount; }
            set { needCouponCount = value; }
        }

        /// <summary>シナリオデータのバージョンを取得または設定します。</summary>
        public uint Version
        {
            get { return areaANDversion / Const.VersionOffset; }
            // Uses the current AreaNumber so the area survives a version change. AreaNumber must
            // stay below 10000.
            set { areaANDversion = this.AreaNumber + value * Const.VersionOffset; }
        }
        /// <summary>エリアフォルダの識別番号を取得または設定します。</summary>
        public uint AreaNumber
        {
            get { return areaANDversion % Const.VersionOffset; }
            set { areaANDversion = value + this.Version * Const.VersionOffset; }
        }
        /// <summary>ステップ定義データのリストを取得します。</summary>
        public List<StepIndexData> Steps
        {
            get { return stepList; }
        }
        /// <summary>フラグ定義データのリストを取得します。</summary>
        public List<FlagIndexData> Flags
        {
            get { return flagList; }
        }
        /// <summary>プレイヤーカードのレベル検査、
        /// ひいてはこのシナリオで遊ぶに適したレベルの下限値を取得または設定します。</summary>
        public uint LevelLow
        {
            get { return levelLow; }
            set { levelLow = value; }
        }
        /// <summary>プレイヤーカードのレベル検査、
        /// ひいてはこのシナリオで遊ぶに適したレベルの上限値を取得または設定します。</summary>
        public uint LevelHigh
        {
            get { return levelHigh; }
            set { levelHigh = value; }
        }
        private ImageData image = new ImageData();
        private List<StepIndexData> stepList = new List<StepIndexData>();
        private List<FlagIndexData> flagList = new List<FlagIndexData>();

        /// <summary>
        /// Emits nested tagged sections. The expression section is left empty when there is no
        /// description, and steps, flags and levels are not included.
        /// </summary>
        public override string ToString()
        {
            StringBuilder build = new StringBuilder();

            build.AppendLine(".Scena");
            build.AppendLine(".ScenaName");
            build.AppendLine(this.ScenarioName);
            build.AppendLine("@ScenaName");
            build.AppendLine(".Author");
            build.AppendLine(this.Author);
            build.AppendLine("@Author");
            build.AppendLine(".NeedCoupon");
            foreach (string str in this.NeedCoupons)
            {
                build.AppendLine(str);
            }
            build.AppendLine("@NeedCoupon");
            build.AppendLine(".Expression");
            if (!string.IsNullOrEmpty(this.ScenarioExpression))
            {
                build.AppendLine(this.ScenarioExpression);
            }
            build.AppendLine("@Expression");
            build.AppendLine("@Scena");

            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            // The image comes first in the stream, before the name.
            image.Read(r);
            scenario = r.ReadString();
            // The description uses the CRLF layout, with no trailing zero byte.
            expression = r.ReadStringCRLF();
            author = r.ReadString();
            needCoupon = r.ReadStringCollection();
            needCouponCount = r.ReadUInt32();
            areaANDversion = r.ReadUInt32();

            // Steps and flags are appended to the current lists, so Read expects a fresh instance.
            uint stepCount = r.ReadUInt32();
            for (; stepCount > 0; stepCount--)
            {
                StepIndexData stepIndex = new StepIndexData();
                stepIndex.Read(r);
                Steps.Add(stepIndex);
            }
            uint flagCount = r.ReadUInt32();
            for (; flagCount > 0; flagCount--)
            {
                FlagIndexData flagIndex = new FlagIndexData();
                flagIndex.Read(r);
                Flags.Add(flagIndex);
            }

            // Read and Write carry nazo0 through unchanged.
            nazo0 = r.ReadInt32();
            // Levels are read only if bytes remain; otherwise they keep their current values (0 on
            // a new instance). Write always appends them, so a file without levels gains them when
            // saved.
            if (!r.IsEOF())
            {
                levelLow = r.ReadUInt32();
                levelHigh = r.ReadUInt32();
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            image.Write(w);
            w.Write(scenario);
            w.WriteCRLF(expression);
            w.Write(author);
            w.Write(needCoupon);
            w.Write(needCouponCount);
            w.Write(areaANDversion);
            w.Write(Steps.Count);
            foreach (StepIndexData stepIndex in Steps)
            {
                stepIndex.Write(w);
            }
            w.Write(Flags.Count);
            foreach (FlagIndexData flagIndex in Flags)
            {
                flagIndex.Write(w);
            }
            w.Write(nazo0);
            w.Write(levelLow);
            w.Write(levelHigh);
        }
    }
}
