/*
 * Wraps a bitmap as it is stored in a binary record: a 32-bit byte size followed by that many
 * bytes of image data, where a size of 0 means no image. It keeps the bitmap as decoded and also a
 * clone in which the top-left pixel colour is made transparent for display. The size is always
 * recomputed by saving the bitmap as BMP to a temporary file in the current directory and
 * measuring that file, so Write always emits BMP data. SetNoSave makes Write emit only a zero
 * size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuariTra.Data
{
	/// <summary>
	/// 画像を表すクラスです。
	/// </summary>
	public class ImageData : FileIO
	{
		#region フィールド

		/// <summary>
		/// 画像を読み込んだストリーム
		/// </summary>
		private MemoryStream mstream;

		/// <summary>
		/// 画像データのサイズ
		/// </summary>
		private int size;

		/// <summary>
		/// 透明度のない画像
		/// </summary>
		private Bitmap imageNotTransparent;

		/// <summary>
		/// 表示する画像
		/// </summary>
		private Bitmap image;

		/// <summary>
		/// ダミーなので保存しないフラグ
		/// </summary>
		private bool noSave = false;

		#endregion

		#region プロパティ

		/// <summary>
		/// 空の画像データかどうかを表す値を取得します。
		/// </summary>
		public bool empty
		{
			get
			{
				if (size == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 仲介するビットマップ
		/// </summary>
        public Bitmap baseBitmap
        {
            get
            {
				return imageNotTransparent;
            }
            set
            {
				imageNotTransparent = value;
				SetupSize();
				// A null bitmap gives size 0 and clears the display image; otherwise the
				// transparent clone is rebuilt from the new bitmap.
				if (size != 0)
                {
					image = (Bitmap)imageNotTransparent.Clone();
					image.MakeTransparent(image.GetPixel(0, 0));
                }
                else
                {
                    image = null;
                }
            }
        }

		/// <summary>
		/// 表示する画像を取得します。
		/// </summary>
		public Bitmap bitmap
		{
			get
			{
				return image;
			}
		}

		/// <summary>
		/// 保存しないフラグをセットします。
		/// </summary>
		public void SetNoSave()
		{
			noSave = true;
		}

		/// <summary>
		/// 保存するフラグをセットします。
		/// </summary>
		public void SetSave()
		{
			noSave = false;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// サイズを再計算します。
		/// </summary>
		private void SetupSize()
		{
			if (imageNotTransparent == null)
			{
				size = 0;
				return;
			}

			// 保存した際のサイズを計算する
			string tempPath =
				"temp_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".bmp";
			imageNotTransparent.Save(tempPath, System.Drawing.Imaging.ImageFormat.Bmp);
			FileInfo tempFile = new FileInfo(tempPath);

			// 2GB制限チェック
			if (tempFile.Length > int.MaxValue)
			{
				// A BMP longer than int.MaxValue bytes cannot be described by the 32-bit size
				// field, so the method throws instead.
				throw new Exception();
			}

			// 画像サイズを保存
			size = (int)tempFile.Length;

			// 画像ファイルはもう必要ないので削除
			tempFile.Delete();
		}

		/// <summary>
		/// ImageDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="bmp">ビットマップ</param>
		public ImageData(Bitmap bmp)
		{
			imageNotTransparent = bmp;
			image = (Bitmap)imageNotTransparent.Clone();
			image.MakeTransparent(image.GetPixel(0, 0));

			SetupSize();
		}

		/// <summary>
		/// ImageDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public ImageData()
		{
		}

		/// <summary>
		/// ファイルから読み込みます。
		/// </summary>
		/// <param name="r">ファイル読み込みクラス</param>
		public override void Read(ShiftJisReader r)
		{
			size = r.ReadInt32();
			// A zero size means the record ends here with no image bytes.
			if (size == 0)
			{
				return;
			}

			byte[] buf = r.ReadBytes(size);
			mstream = new MemoryStream(size);
			mstream.Write(buf, 0, size);
			imageNotTransparent = new Bitmap(mstream);

			// The size is recomputed as the BMP length, so it can differ from the number of bytes
			// just read if those bytes held another image format.
			SetupSize();

			image = (Bitmap)imageNotTransparent.Clone();
			image.MakeTransparent(image.GetPixel(0, 0));
		}

		public override void Write(ShiftJisWriter w)
		{
			SetupSize();

			// With noSave set, a zero size is written and no image bytes follow, so the record
			// reads back as empty.
			if (!noSave)
			{
				w.Write(size);
				if (size == 0)
				{
					return;
				}
			}
			else
			{
				w.Write(0);
				return;
			}

			// とりあえず、ファイルとして保存する
			// ファイルをそのまま流し込むのは高速化のため
			string tempPath =
				"temp_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".bmp";
			imageNotTransparent.Save(tempPath, System.Drawing.Imaging.ImageFormat.Bmp);
			byte[] buf = System.IO.File.ReadAllBytes(tempPath);
			// Exactly size bytes are written, which is the same BMP length that SetupSize measured
			// at the start of Write.
			w.Write(buf, 0, size);
			File.Delete(tempPath);
		}

		#endregion
	}
}
