// Stand-in for ZXing.Net.Mobile's camera scanner: what the camera sees is the image file named by the SCANNER_IMAGE setting.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		public MobileBarcodeScanner (Android.Content.Context context)
		{
		}

		/// <summary>The code in the SCANNER_IMAGE file; null when there is no such file or no code in it.</summary>
		public Task<Result> Scan ()
		{
			return Task.Run (() => {
				var file = Environment.GetEnvironmentVariable ("SCANNER_IMAGE");
				if (string.IsNullOrEmpty (file) || !File.Exists (file))
					return null;
				using (var bitmap = SKBitmap.Decode (file)) {
					if (bitmap == null)
						return null;
					var pixels = bitmap.Pixels;
					var gray = new byte [pixels.Length];
					for (int n = 0; n < pixels.Length; n++)
						gray [n] = (byte) ((pixels [n].Red * 299 + pixels [n].Green * 587 + pixels [n].Blue * 114) / 1000);
					var source = new RGBLuminanceSource (gray, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.Gray8);
					return new BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode (source);
				}
			});
		}
	}
}
