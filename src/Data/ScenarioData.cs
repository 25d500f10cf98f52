/*
 * Holds the saved play state of a scenario and reads or writes it in one fixed field order. The
 * state covers the folder, current area, step and flag values as "name=value" strings, owned NPC
 * and info card names, the BGM and the cells. It can be seeded from a SummaryData, which gives
 * every step and flag its initial value. SetStep, SetFlag and SetInfo edit the string lists in
 * place, either updating an existing entry or appending a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace QuariTra.Data
{
    /// <summary>
    /// シナリオのプレイ状態を表すクラスです。
    /// </summary>
    public class ScenarioData : FileIO
    {
        public ScenarioData()
        {
        }

        /// <summary>要約情報からインスタンスを生成するコンストラクタです。
        /// ステップとフラグはそれぞれの初期値で設定されます。</summary>
        /// <param name="summary">シナリオの要約情報。</param>
        public ScenarioData(SummaryData summary)
        {
 	        // Produces entries such as "Step1=0" in the summary's order. Duplicate names in the
 	        // summary give duplicate entries.
 	        foreach (StepIndexData step in summary.Steps)
            {
                this.StepValues.Add(step.StepName + "=" + step.InitialValue);
            }
            foreach (FlagIndexData flag in summary.Flags)
            {
                this.FlagValues.Add(flag.FlagName + "=" + flag.InitialValue);
            }
        }
        /// <summary>
        /// Read and Write carry this value through unchanged.
        /// </summary>
        private short nazo1_0;
        private string folderpath;
        private uint areaNumber;
        private string bgmFilename;

        /// <summary>ステップ状態の一覧を取得または設定します。</summary>
        public StringCollection StepValues
        {
            get { return stepValueStringList; }
            set { stepValueStringList = value; }
        }
        /// <summary>フラグ状態の一覧を取得または設定します。</summary>
        public StringCollection FlagValues
        {
            get { return flagValueStringList; }
            set { flagValueStringList = value; }
        }
        /// <summary>所持しているNPCカードの一覧を取得または設定します。</summary>
        public StringCollection PossessNpcCards
        {
            get { return npcCardStringList; }
            set { npcCardStringList = value; }
        }
        /// <summary>所持している情報カードの一覧を取得または設定します。</summary>
        public StringCollection PossessInfoCards
        {
            get { return infoCardStringList; }
            set { infoCardStringList = value; }
        }
        public string ScenarioFolder
        {
            get { return folderpath; }
            set { folderpath = value; }
        }
        public uint AreaNumber
        {
            get { return areaNumber; }
            set { areaNumber = value; }
        }
        public string BGMFile
        {
            get { return bgmFilename; }
            set { bgmFilename = value; }
        }
        public List<CellData> Cells
        {
            get { return cellList; }
            set 
            {
                // A null value is ignored, so Cells is never null, which Read and Write depend on.
                if (value != null) {
                    cellList = value;
                }
            }
        }
        private StringCollection stepValueStringList = new StringCollection();
        private StringCollection flagValueStringList = new StringCollection();
        private StringCollection npcCardStringList = new StringCollection();
        private StringCollection infoCardStringList = new StringCollection();
        private List<CellData> cellList = new List<CellData>();

        public override void Read(ShiftJisReader r)
        {
            nazo1_0 = r.ReadInt16();
            folderpath = r.ReadString();
            areaNumber = r.ReadUInt32();
            // Each list is replaced wholesale by the one the reader returns, which discards any
            // entries seeded by the constructor.
            stepValueStringList = r.ReadStringCollection();
            flagValueStringList = r.ReadStringCollection();
            npcCardStringList = r.ReadStringCollection();
            infoCardStringList = r.ReadStringCollection();
            bgmFilename = r.ReadString();
            // Cells are appended to the current list, so reading into an instance that already has
            // cells keeps the old ones in front.
            uint cellCount = r.ReadUInt32();
            for (; cellCount > 0; cellCount--)
            {
                CellData cell = new CellData();
                cell.Read(r);
                Cells.Add(cell);
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(nazo1_0);
            w.Write(folderpath);
            w.Write(areaNumber);
            w.Write(StepValues);
            w.Write(FlagValues);
            w.Write(PossessNpcCards);
            w.Write(PossessInfoCards);
            w.Write(bgmFilename);
            // The count is written as an int, which takes the same four bytes that Read takes as a
            // uint.
            w.Write(Cells.Count);
            foreach (CellData cell in Cells)
            {
                cell.Write(w);
            }
        }
        /// <summary>指定された名称のステップを検索し、存在した場合はその値を変更し、
        /// 存在しなかった場合は値つきの新規ステップを一番最後に追加します。</summary>
        /// <param name="name">ステップ名。</param>
        /// <param name="value">新しいステップ値。</param>
        public void SetStep(string name, int value)
        {
            for (int i = 0; i < this.StepValues.Count; i++)
            {
                // Compares only the text before the first '='. For example, with "Step1=3"
                // present, SetStep("Step1", 5) rewrites it to "Step1=5", while SetStep("Step2", 1)
                // appends "Step2=1".
                if (this.StepValues[i].Split(new char[] { '=' })[0].Equals(name))
                {
                    this.StepValues[i] = name + "=" + value;
                    return;
                }
            }
            this.StepValues.Add(name + "=" + value);
        }
        /// <summary>指定された名称のフラグを検索し、存在した場合はその値を変更し、
        /// 存在しなかった場合は値つきの新規フラグを一番最後に追加します。</summary>
        /// <param name="name">フラグ名。</param>
        /// <param name="value">新しいフラグ値。</param>
        public void SetFlag(string name, int value)
        {
            for (int i = 0; i < this.FlagValues.Count; i++)
            {
                // Uses the same name lookup as SetStep, applied to the flag list.
                if (this.FlagValues[i].Split(new char[] { '=' })[0].Equals(name))
                {
                    this.FlagValues[i] = name + "=" + value;
                    return;
                }
            }
            this.FlagValues.Add(name + "=" + value);
        }
        /// <summary>指定された名称の情報カードを所持していない場合は新規に最後に追加します。</summary>
        public void SetInfo(string name)
        {
            // Uses an exact, case-sensitive match, so a name already present is not added twice.
            foreach (string item in PossessInfoCards)
            {
                if (item.Equals(name))
                {
                    return;
                }
            }
            this.PossessInfoCards.Add(name);
        }
    }
}
