/*
 * Loads one icon by index from the system imageres.dll through the Win32 shell API and turns it
 * into a frozen WPF BitmapImage. The large icon handle becomes a BitmapSource, which is re-encoded
 * as JPEG into a memory stream. A copy of those JPEG bytes becomes the image's stream source. Both
 * native icon handles are destroyed once encoding is done.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SDManager2.Common
{
    /// <summary>
    /// アイコン画像クラス
    /// </summary>
    internal class CIconImage
    {
        /// <summary>
        /// システムのアイコンを取得
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int ExtractIconEx (string szFile, int nIconIndex, out IntPtr phiconLarge, out IntPtr phiconSmall, int nIcons);

        /// <summary>
        /// アイコンハンドルを破棄
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// アイコン画像を取得
        /// </summary>
        /// <param name="DiIconIndex">アイコンのインデックス番号</param>
        /// <returns>BitmapImageオブジェクト</returns>
        static public System.Windows.Media.Imaging.BitmapImage GetIconImage(int DiIconIndex)
        {
            IntPtr large = new IntPtr();
            IntPtr small = new IntPtr();
            string szIconLib = @"%windir%\system32\imageres.dll";
             // Only one icon is requested (the last argument is 1); both a large and a small
             // handle come back, but only the large one is drawn below.
             ExtractIconEx(szIconLib, DiIconIndex, out large, out small, 1);

            //アイコンを取得してBitmapSourceに格納
            System.Windows.Media.Imaging.BitmapSource bSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                                                                                            large,
                                                                                            new System.Windows.Int32Rect(),
                                                                                            null);
            
            
            //BitmapSourceをJPEGに変換
            System.Windows.Media.Imaging.JpegBitmapEncoder jpgEncoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
            // JPEG has no alpha channel, so any transparency in the icon is lost in this step.
            jpgEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bSource));
            System.IO.MemoryStream jpgStream = new System.IO.MemoryStream();
            jpgEncoder.Save(jpgStream);
            // The handles are freed only after Save has written the encoded bytes, so no later
            // step needs them.
            DestroyIcon(large);
            DestroyIcon(small);

            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

            //JPEGからBitmapImageを作成
            bitmapImage.BeginInit();
            // ToArray copies the encoded bytes into a separate stream for the image, so jpgStream
            // can be closed below without touching the image's source.
            bitmapImage.StreamSource = new System.IO.MemoryStream(jpgStream.ToArray());
            bitmapImage.EndInit();
            // Freezing makes the image read-only, which in WPF lets it be used from threads other
            // than the one that created it.
            bitmapImage.Freeze();
            jpgStream.Close();

            return bitmapImage;
        }
    }
}
