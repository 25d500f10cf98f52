namespace QuariTra.Data
{
    /// <summary>
    /// 適性の身体的要素を表します。
    /// </summary>
    public enum 身体的要素 : uint
    {
    }
    /// <summary>
    /// 適性の精神的要素を表します。
    /// </summary>
    public enum 精神的要素 : int
    {
    }
    /// <summary>
    /// 判定の対象を表します。
    /// </summary>
    public enum 判定対象 : byte
    {
    }
    /// <summary>
    /// 単数の対象メンバを表します。
    /// </summary>
    public enum 対象メンバ単数 : byte
    {
    }
    /// <summary>
    /// 効果の属性を表します。
    /// </summary>
    public enum 効果属性 : byte
    {
    }
    /// <summary>
    /// 効果に対する抵抗の属性を表します。
    /// </summary>
    public enum 抵抗属性 : byte
    {
    }
    /// <summary>
    /// 視覚効果の種類を表します。
    /// </summary>
    public enum 視覚効果 : byte
    {
    }
    /// <summary>
    /// 効果の範囲を表します。
    /// </summary>
    public enum 効果範囲 : byte
    {
    }
    /// <summary>
    /// 効果の目標を表します。
    /// </summary>
    public enum 効果目標 : byte
    {
    }
    /// <summary>
    /// カードの希少度を表します。
    /// </summary>
    public enum 希少度 : byte
    {
    }
}
