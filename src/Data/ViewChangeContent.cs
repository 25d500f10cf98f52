/*
 * A content node whose body is only a count followed by that many cells, read and written in the
 * same order. It tags itself with ContentsType.ViewChangeContent through the base constructor.
 */
using System;
using System.Collections.Generic;

namespace QuariTra.Data
{
    /// <summary>
    /// 表示変更コンテンツ。
    /// セルを配置する。
    /// </summary>
    public class ViewChangeContent : BaseContent
    {
        /// <summary>セルデータのリストを取得します。</summary>
        public List<CellData> Cells
        {
            get { return cellList; }
        }
        private List<CellData> cellList = new List<CellData>();

        public ViewChangeContent() : base(ContentsType.ViewChangeContent)
        {
        }
        public override void Read(ShiftJisReader r)
        {
            // Cells are appended to the current list, so Read expects an empty list.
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
            w.Write(Cells.Count);
            foreach (CellData cell in Cells)
            {
                cell.Write(w);
            }
        }
    }
}
