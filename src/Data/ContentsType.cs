namespace QuariTra.Data
{
    /// <summary>
    /// コンテントの種別を表します。
    /// </summary>
    public class ContentsType
    {
        public ContentsType()
        {
        }
        /// <summary>表示変更コンテントの種別です。</summary>
        public static readonly byte ViewChangeContent = 8;
    }
}
