/*
 * Gathers shared constants used across the data classes: marker strings for coupons and special
 * names, UI and card image sizes, clamp limits enforced by data setters, the divisor that packs a
 * version into number fields, and a list of executable file names. Every member is static
 * readonly, so values are fixed at run time; the public instance constructor adds nothing.
 */
namespace QuariTra.Data
{
    public class Const
    {
        public Const()
        {
        }
        public static readonly string STR_CHILD = "＿子供";
        public static readonly string STR_YOUNG = "＿若者";
        public static readonly string STR_ADULT = "＿大人";
        public static readonly string STR_OLD = "＿老人";
        public static readonly string STR_MALE = "＿♂";
        public static readonly string STR_FEMALE = "＿♀";

        public static readonly string STR_EP = "＠ＥＰ";
        public static readonly string STR_LEVEL_MAX = "＠レベル上限";
        public static readonly string STR_LEVEL_BASE = "＠レベル原点";

        public static readonly string GENE_HEADER = "＠Ｇ";

        public static readonly int FORM_MIN_WIDTH = 640;
        public static readonly int FORM_MIN_HEIGHT = 480;

        /// <summary>
        /// Divisor that packs a version with a number in one uint as number + version × 10000, used
        /// by CellData, SummaryData, WidArea and WidBattle. Those numbers must stay below 10000.
        /// </summary>
        public static readonly uint VersionOffset = 10000;

        public static readonly int ContentMaxLevel = 99;
        public static readonly int ContentMinLevel = -99;

        /// <summary>連続成功表示可能数の上限値です。</summary>
        public static readonly int MaxSuccessRate = 5;
        /// <summary>連続成功表示可能数の下限値です。</summary>
        public static readonly int MinSuccessRate = -5;

        /// <summary>
        /// EffectData clamps Round to MaxEffectRound and Value to MaxEffectValue. Its MagicValue is
        /// held between MinModifyMount and MaxModifyMount, that is -10 to 10.
        /// </summary>
        public static readonly uint MaxEffectRound = 999;
        public static readonly uint MaxEffectValue = 99;
        public static readonly uint CardScaleMax = 200;
        public static readonly uint CardScaleMin = 70;
        public static readonly int MaxModifyMount = 10;
        public static readonly int MinModifyMount = -10;
        public static readonly byte CardFixMarkOffset = 3;

        public static readonly uint CardLevelMax = 999;
        public static readonly uint CardUseMax = 999;
        public static readonly uint ItemPriceMax = 30000;
        public static readonly uint MaxMoneyValue = 999999;
        public static readonly int StateParalyseMax = 40;
        public static readonly int StateParalyseStoned = 21;
        public static readonly int StatePoisonMax = 40;

        /// <summary>1～6までのクーポン列挙を表す、CardWirth標準の文字列の配列です。</summary>
        public static readonly string[] CouponEnumerateStr
            = {"＿１", "＿２", "＿３", "＿４", "＿５", "＿６"};

        /// <summary>1～6までのクーポン列挙を表す、OldWirth標準の文字列の配列です。</summary>
        public static readonly string[] CouponEnumerateOld
            = { "＾１", "＾２", "＾３", "＾４", "＾５", "＾６" };

        public static readonly int Bitmap_Width = 74;
        public static readonly int Bitmap_Height = 94;
        public static readonly int DispCard_Width = 84;
        public static readonly int DispCard_Height = 124;
        public static readonly int HAND_CARD_WIDTH = 80;
        public static readonly int HAND_CARD_HEIGHT = 110;
        public static readonly int TAB_HEADER_WIDTH = 74;
        public static readonly int TAB_HEADER_HEIGHT = 17;

        public static readonly uint DataVersion5 = 5U;

        /// <summary>
        /// Executable file names. The last three contain U+00B4, the acute accent, written as an
        /// escape.
        /// </summary>
        public static readonly string Variant_CW = "CardWirth.exe";
        public static readonly string Variant_Oedo = "OedoWirth.exe";
        public static readonly string Variant_Modern = "ModernWirth.exe";
        public static readonly string Variant_School = "S_C_Wirth.exe";
        public static readonly string Variant_Dark = "DarkWirth.exe";
        public static readonly string Variant_gs = "CardWirth_gs.exe";
        public static readonly string Variant_CW_Vip = "CW#Vip_N.exe";
        public static readonly string Variant_CW_MP = "CWMP.exe";
        public static readonly string Variant_CW_AP = "CardWirth_AP.exe";
        public static readonly string Variant_CWD_STD = "CW\u00b4Standard.exe";
        public static readonly string Variant_CWD_HERO = "CW\u00b4Heroic.exe";
        public static readonly string Variant_CWD_COMN = "CW\u00b4Commoner.exe";
    }
}
