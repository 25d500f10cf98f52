/*
 * Holds a named step variable with an unsigned initial value and ten display strings, one for each
 * step value. Read fills the strings in index order from 0 to 9, and Write emits the whole array
 * in the same order.
 */
using System.Linq;
using System.Text;

namespace QuariTra.Data
{
	/// <summary>
	/// ステップ管理の情報を表します。
	/// </summary>
	public class StepIndexData : FileIO
	{
		#region フィールド

		/// <summary>
		/// ステップ変数名
		/// </summary>
		private string name;

		/// <summary>
		/// 初期値
		/// </summary>
		private uint initial;

		/// <summary>
		/// 値に対応するテキスト
		/// </summary>
		private string[] values =
			new string[10];

		#endregion

		#region プロパティ

		/// <summary>
		/// ステップ変数名を取得、または設定します。
		/// </summary>
		public string StepName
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
		public uint InitialValue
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
		/// 値に対応するテキストを取得、または設定します。
		/// </summary>
		public string[] ValueStrings
		{
			get
			{
				return values;
			}
			// The array is replaced as given; because Read always reads exactly ten strings, a
			// replacement must keep ten entries for a written record to read back.
			set
			{
				values = value;
			}
		}

		#endregion

		/// <summary>
		/// StepIndexDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public StepIndexData()
		{
		}

		/// <summary>
		/// ステップ管理の情報を表す文字列を返します。
		/// （搭載プログラムに渡す文字列ではありません。）
		/// </summary>
		/// <returns>ステップ管理の情報を表す文字列</returns>
		public override string ToString()
		{
			StringBuilder resultStr = new StringBuilder();

			resultStr.Append(".Step ");
			resultStr.Append(StepName);
			resultStr.Append(" ");
			// The initial value is written as a decimal number on the same line as the name.
			resultStr.Append(InitialValue);
			resultStr.AppendLine();

			// Each string goes on its own line in index order; a null entry gives an empty line.
			foreach (string value in ValueStrings)
			{
				resultStr.AppendLine(value);
			}
			resultStr.AppendLine("@Step");

			return resultStr.ToString();
		}

		public override void Read(ShiftJisReader r)
		{
			name = r.ReadString();
			initial = r.ReadUInt32();
			for (int i = 0; i <= 9; i++)
			{
				values[i] = r.ReadString();
			}
		}

		public override void Write(ShiftJisWriter w)
		{
			w.Write(name);
			w.Write(initial);
			foreach (string value in values)
			{
				w.Write(value);
			}
		}
	}
}
