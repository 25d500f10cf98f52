namespace QuariTra.Data
{
    /// <summary>
    /// ワールドアイテム(.wid)の種類を表します。
    /// </summary>
    public enum WidIDtype : byte
    {
        /// <summary>召喚獣カード</summary>
        CT_No0_Beast = 0,
        /// <summary>スキルカード</summary>
        CT_No3_Skill = 3,
        /// <summary>召喚効果に埋め込まれるカード（召喚獣カード）</summary>
        WidCard = CT_No0_Beast,
    }
}
