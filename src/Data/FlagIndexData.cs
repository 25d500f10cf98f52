/*
 * Holds a named flag variable with a byte initial value and two display strings, one for each flag
 * value. Read and Write store the strings in reverse index order, index 1 first and then index 0,
 * while ToString lists them starting from index 0.
 */
using System.Linq;
using System.Text;

namespace QuariTra.Data
{
	/// <summary>
	/// フラグ管理の情報を表します。
	/// </summary>
	public class FlagIndexData : FileIO
	{
		#region フィールド

		/// <summary>
		/// フラグ変数名
		/// </summary>
		private string name;

		/// <summary>
		/// 初期値
		/// </summary>
		private byte initial;

		/// <summary>
		/// 値に対応するテキスト
		/// </summary>
		private string[] values =
			new string[2];

		#endregion

		#region プロパティ

		/// <summary>
		/// フラグ変数名を取得、または設定します。
		/// </summary>
		public string FlagName
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// 初期値を取得、または設定します。
		/// </summary>
		public byte InitialValue
		{
			get
			{
				return initial;
			}
			set
			{
				initial = value;
			}
		}

		/// <summary>
		/// 値に対応するテキストを取得します。
		/// </summary>
		public string[] ValueStrings
		{
			get
			{
				return values;
			}
		}

		#endregion

		/// <summary>
		/// FlagIndexDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public FlagIndexData()
		{
		}

		/// <summary>
		/// フラグ管理情報を表す文字列を返します。
		/// （搭載プログラムに渡す文字列ではありません。）
		/// </summary>
		/// <returns>フラグ管理情報を表す文字列</returns>
		public override string ToString()
		{
			StringBuilder resultStr = new StringBuilder();

			resultStr.Append(".Flag ");
			resultStr.Append(FlagName);
			resultStr.Append(" ");
			resultStr.Append(InitialValue);
			resultStr.AppendLine();

			// Each of the two strings goes on its own line, index 0 first; a null entry gives an
			// empty line.
			foreach (string value in ValueStrings)
			{
				resultStr.AppendLine(value);
			}
			resultStr.AppendLine("@Flag");

			return resultStr.ToString();
		}

		public override void Read(ShiftJisReader r)
		{
			name = r.ReadString();
			initial = r.ReadByte();
			// The file order is index 1 then index 0, so the string for index 0 is the second one
			// in the record; Write follows the same order.
			for (int i = 1; i >= 0; i--)
			{
				values[i] = r.ReadString();
			}
		}

		public override void Write(ShiftJisWriter w)
		{
			w.Write(name);
			w.Write(initial);
			for (int i = 1; i >= 0; i--)
			{
				w.Write(values[i]);
			}
		}
	}
}
