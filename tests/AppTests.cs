/*
 * Drives the app end to end through AndroidHost, which runs it, prints its screen as text and
 * takes taps, typing, swipes and Back. SplashTests starts its own host to watch Splash hand over
 * to Home and to read the reminder log. AppTests shares one RunningApp fixture that is already
 * past Splash, so each test's constructor first walks Back to Home. Beacons come from the
 * IBEACON_AIR file and the camera from an image named by SCANNER_IMAGE, both under the fixture's
 * temporary directory. Screen checks match printed lines such as [id] TextView "text".
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using lorvevel.droid;
using SkiaSharp;
using Xunit;
using ZXing;

namespace Lorvevel.Tests {

	public class SplashTests {
		[Fact]
		public void SplashSchedulesUpcomingRemindersAndOpensHomeWhichUnbindsWhenLeft ()
		{
			// Console output is captured to check the reminder lines the app writes at startup;
			// the previous writer is restored in finally so later tests still print.
			var output = new StringWriter ();
			var console = Console.Out;
			Console.SetOut (output);
			var host = AndroidHost.Start (typeof (Splash).Assembly);
			try {
				// The splash animation is running right after start, and after 4.5 seconds Home
				// must be the current activity.
				Assert.Contains ("splash_animator frame splash1 running", host.Screen ());
				host.Wait (4500);
				var home = Assert.IsType<Home> (host.Current);
				var manager = BeldeRel.IBeaconAndroid.IBeaconManager.GetInstanceForApplication (home);
				// Home binds itself to the beacon manager, and stopping the host unbinds it.
				Assert.True (manager.IsBound (home));
				host.Stop ();
				Assert.False (manager.IsBound (home));
			} finally {
				// Stop runs again here so the host ends even when an assertion above fails.
				host.Stop ();
				Console.SetOut (console);
			}
			var log = output.ToString ();
			// Exactly one " op : " line carries the time two days from today at 09:00 in d/M/yyyy
			// HH:mm:ss form, and no line carries yesterday's date.
			Assert.Single (Regex.Matches (log, Regex.Escape (" op : " + DateTime.Today.AddDays (2).AddHours (9).ToString ("d/M/yyyy HH:mm:ss"))));
			Assert.DoesNotContain (" op : " + DateTime.Today.AddDays (-1).ToString ("d/M/yyyy"), log);
		}
	}

	/// <summary>The app started once for the screen tests, past Splash.</summary>
	public class RunningApp : IDisposable {
		public readonly string Dir = Directory.CreateTempSubdirectory ().FullName;
		public readonly AndroidHost Host;

		public RunningApp ()
		{
			// Both variables are set before Start so the app keeps its data and reads beacons
			// under this run's temporary directory.
			Environment.SetEnvironmentVariable ("ANDROID_HOST_DATA", Dir);
			Environment.SetEnvironmentVariable ("IBEACON_AIR", Path.Combine (Dir, "air"));
			Host = AndroidHost.Start (typeof (Splash).Assembly);
			// Waiting 4.5 seconds lets Splash move on to Home, as SplashTests checks.
			Host.Wait (4500);
		}

		public void Dispose ()
		{
			Host.Stop ();
			// SCANNER_IMAGE is cleared because the scanning test sets it for the whole process;
			// the directory, with the air and barcode files, is then deleted.
			Environment.SetEnvironmentVariable ("SCANNER_IMAGE", null);
			Directory.Delete (Dir, true);
		}
	}

	/// <summary>
	/// xUnit creates one RunningApp for all tests in this class, so screens and settings carry over
	/// from one test to the next.
	/// </summary>
	public class AppTests : IClassFixture<RunningApp> {
		readonly RunningApp app;
		readonly AndroidHost host;

		public AppTests (RunningApp app)
		{
			this.app = app;
			host = app.Host;
			// Returns to Home from wherever the previous test left the app; every test assumes it
			// starts there.
			while (!(host.Current is Home))
				host.Back ();
		}

		/// <summary>
		/// Polls the printed screen every 50 ms until it contains text or ms have passed.
		/// </summary>
		bool Shows (string text, int ms = 4000) => BindingTests.Within (ms, () => host.Screen ().Contains (text));

		/// <summary>
		/// Collects, in screen order, the quoted text of each TextView printed with the given id; a
		/// line [flightTitle] TextView "LV0843" yields LV0843.
		/// </summary>
		string[] Column (string id) => Regex.Matches (host.Screen (), @"\[" + id + @"\] TextView ""([^""]*)""").Select (m => m.Groups [1].Value).ToArray ();

		[Fact]
		public void ReminderShowsItsMessageWhenItsTimeComes ()
		{
			// The first reminder is not on screen at once, and each then appears as a toast at its
			// own time.
			AppUtils.generateAlert (DateTime.Now.AddSeconds (1.5), "Gate 12 closes soon.");
			AppUtils.generateAlert (DateTime.Now.AddSeconds (3), "Gate 14 closes soon.");
			Assert.DoesNotContain ("Gate 12 closes soon.", host.Screen ());
			Assert.True (Shows ("toast: Gate 12 closes soon."));
			Assert.True (Shows ("toast: Gate 14 closes soon."));
		}

		[Fact]
		public void HomeMenuOpensAboutWithItsPageAndFilmAndVibesInTheBrowser ()
		{
			host.Tap ("btnAbout");
			var about = host.Screen ();
			Assert.Contains ("WebView \"About this app", about);
			Assert.Contains ("raw/film.mp4 playing", about);
			host.Back ();
			host.Tap ("btnVibes");
			Assert.Contains ("intent: android.intent.action.VIEW http://www.baggage-systems.example/en/VIBES-Advisor.htm", host.Screen ());
		}

		[Fact]
		public void RangedBeaconShowsItsMessageOnceAndOkOpensItsPhoto ()
		{
			var air = Path.Combine (app.Dir, "air");
			// Each air file line is one beacon: uuid, major, minor and two further numbers, as
			// BindingTests.Air writes them; the uuid is the part before '#' of the first
			// BeaconMessages key.
			var uuid = Constants.BeaconMessages.ElementAt (0).Key.Split ('#') [0];
			try {
				File.WriteAllText (air, uuid + " 48 1 -60 -59");
				// Major 48 brings no dialog within 2.5 seconds, while major 1001 shows the first
				// message and its OK opens that message's photo.
				Assert.False (Shows ("dialog", 2500));
				File.WriteAllText (air, uuid + " 1001 1 -60 -59");
				Assert.True (Shows ("dialog \"Information\": " + Constants.BeaconMessages.ElementAt (0).Value.Bericht));
				host.PressDialog ();
				Assert.Contains ("[image: sillageplaatjes]", host.Screen ());
				host.Back ();
				// With the same beacon still in the air file, its message does not come back after
				// Back.
				Assert.False (Shows ("dialog", 2500));

				// Major 2002 brings the second message and its own photo.
				File.WriteAllText (air, uuid + " 2002 1 -60 -59");
				Assert.True (Shows ("dialog \"Information\": " + Constants.BeaconMessages.ElementAt (1).Value.Bericht));
				host.PressDialog ();
				Assert.Contains ("[image: systemrunplaatjes]", host.Screen ());
			} finally {
				// Deleting the air file keeps this beacon away from later tests on the shared
				// host.
				File.Delete (air);
			}
		}

		[Fact]
		public void FlightsListOpensTheTappedFlightWithItsCountsAndReadMore ()
		{
			host.Tap ("btnFlights");
			// Default list order; picking row 1 opens the second flight, LV0843.
			Assert.Equal (new [] { "LV1021", "LV0843", "LV1377", "LV0219", "LV1560", "LV0702" }, Column ("flightTitle"));
			host.Pick ("flightsList", 1);
			var details = host.Screen ();
			Assert.Contains ("[flightDetailName] TextView \"LV0843 to Paris\"", details);
			Assert.Contains ("[flightDetailStatus] TextView \"ATTENTION\"", details);
			Assert.Contains ("[flightDetailRed] TextView \"1\"", details);
			host.Tap ("btnBaggageReadmore");
			Assert.Contains ("== MeetDetail ==", host.Screen ());
		}

		[Fact]
		public void FlightsSortByTheTappedButtonAndSearchIgnoresThePlaceholder ()
		{
			host.Tap ("btnFlights");
			// Tapping a column button sorts by that column: flight numbers, then destinations
			// alphabetically.
			host.Tap ("FLIGHT");
			Assert.Equal (new [] { "LV0219", "LV0702", "LV0843", "LV1021", "LV1377", "LV1560" }, Column ("flightTitle"));
			host.Tap ("DESTINATION");
			Assert.Equal (new [] { "Amsterdam", "Barcelona", "Berlin", "London", "Paris", "Rome" }, Column ("flightDest"));
			// Search ignores case, so lv07 keeps only LV0702; " Search " is treated as the
			// placeholder and shows all six flights.
			host.Type ("txtSearch", "lv07");
			Assert.Equal (new [] { "LV0702" }, Column ("flightTitle"));
			host.Type ("txtSearch", "nowhere");
			Assert.Empty (Column ("flightTitle"));
			host.Type ("txtSearch", " Search ");
			Assert.Equal (6, Column ("flightTitle").Length);
			host.Type ("txtSearch", "par");
			host.Pick ("flightsList", 0);
			Assert.Contains ("LV0843 to Paris", host.Screen ());
			// An adapter built directly with Destination order still sorts filtered rows: "LV"
			// matches every flight and Amsterdam comes first.
			var adapter = new lorvevel.droid.adapters.FlightsAdapter (host.Current, (int) BL.FlightSort.Destination);
			adapter.setSearch ("LV");
			Assert.Equal ("Amsterdam", adapter.Items [0].Dest);
		}

		[Fact]
		public void FlightBarHasASegmentPerCountWithRoundedEnds ()
		{
			host.Tap ("btnFlights");
			host.Type ("txtSearch", "LV0843");
			host.Pick ("flightsList", 0);
			var mixed = host.Screen ();
			// LV0843 has three counts, each drawn as a one-third segment, the first and last with
			// left and right rounded backgrounds; a flight with one count gets a single middle
			// segment at weight 100.
			Assert.Contains ("[grafiek_deel_blauw] ImageView bg=toggle_button_left_active #4e95bd weight=33", mixed);
			Assert.Contains ("[grafiek_deel_rood] ImageView bg=grafiek_deel_rood #c6004f weight=33", mixed);
			Assert.Contains ("[grafiek_deel_oranje] ImageView bg=toggle_button_right_active #f39200 weight=33", mixed);
			Assert.Contains ("[grafiek_tekst] TextView \"2\"", mixed);
			host.Back ();
			host.Type ("txtSearch", "London");
			host.Pick ("flightsList", 0);
			var single = host.Screen ();
			Assert.Contains ("[grafiek_deel_blauw] ImageView bg=toggle_button_middle #4e95bd weight=100", single);
			Assert.Contains ("[flightDetailStatus] TextView \"COMPLETE\"", single);
		}

		[Fact]
		public void BaggageSlidesAndTagSearchOpenTheBagItsPhotoAndReadMore ()
		{
			host.Tap ("btnBaggage");
			// Swiping page_viewer shows the third slide, printed as page 3 of 6.
			host.Swipe ("page_viewer", 2);
			var slides = host.Screen ();
			Assert.Contains ("[image: baggage3]", slides);
			Assert.Contains ("page 3 of 6", slides);
			// A ten-character tag opens its bag, from which the photo and Read More screens
			// follow.
			host.Type ("editsearch", "0074001004");
			host.Tap ("search_button");
			var bag = host.Screen ();
			Assert.Contains ("[baggageDetailName] TextView \"P. Smit\"", bag);
			Assert.Contains ("[baggageDetailWeight] TextView \"32 kg\"", bag);
			host.Tap ("imgBaggage");
			Assert.Contains ("== Foto_Baggage ==", host.Screen ());
			Assert.Contains ("[image: baggage_0074001004]", host.Screen ());
			host.Back ();
			host.Tap ("btnBaggageReadmore");
			Assert.Contains ("== MeetDetail ==", host.Screen ());
		}

		[Fact]
		public void BagTagSearchHintsAtThePlaceholderAndShortTagsAndAnUnknownTagShowsNoBag ()
		{
			host.Tap ("btnBaggage");
			// Searching an empty field shows the melding hint; typing hides it, and a
			// five-character tag brings it back on search.
			host.Tap ("search_button");
			Assert.Contains ("[melding] TextView", host.Screen ());
			host.Type ("editsearch", "00740");
			Assert.DoesNotContain ("[melding]", host.Screen ());
			host.Tap ("search_button");
			Assert.Contains ("[melding] TextView", host.Screen ());
			// An unknown tag still opens BaggageDetails with an empty name; \r is dropped so the
			// check holds for either line ending.
			host.Type ("editsearch", "0074009999");
			host.Tap ("search_button");
			var none = host.Screen ();
			Assert.Contains ("== BaggageDetails ==", none);
			Assert.Contains ("[baggageDetailName] TextView\n", none.Replace ("\r", ""));
		}

		/// <summary>
		/// Writes text as a 300 by 100 CODE_128 PNG, black for set modules; MobileBarcodeScanner
		/// reads the file named by SCANNER_IMAGE on each scan.
		/// </summary>
		static void Barcode (string file, string text)
		{
			var matrix = new MultiFormatWriter ().encode (text, BarcodeFormat.CODE_128, 300, 100);
			using var bitmap = new SKBitmap (matrix.Width, matrix.Height);
			for (int y = 0; y < matrix.Height; y++)
				for (int x = 0; x < matrix.Width; x++)
					bitmap.SetPixel (x, y, matrix [x, y] ? SKColors.Black : SKColors.White);
			using var stream = File.Create (file);
			bitmap.Encode (stream, SKEncodedImageFormat.Png, 100);
		}

		[Fact]
		public void ScanningATenCharacterTagOpensItsBagAndAnyOtherCodeFindsNothing ()
		{
			var image = Path.Combine (app.Dir, "tag.png");
			// The variable stays set for the process until RunningApp.Dispose, and the image is
			// rewritten before the second scan.
			Environment.SetEnvironmentVariable ("SCANNER_IMAGE", image);
			Barcode (image, "0074001002");
			host.Tap ("btnScan");
			Assert.True (Shows ("[baggageDetailName] TextView \"M. Bakker\""));
			host.Back ();
			Barcode (image, "12345");
			host.Tap ("btnBaggage");
			// A five-character code gives the No results found dialog, which is pressed so the
			// next test starts without it.
			host.Tap ("scan_button");
			Assert.True (Shows ("dialog \"Information\": No results found"));
			host.PressDialog ();
		}

		[Fact]
		public void TitleBarSharesTheAppAndGoesBack ()
		{
			host.Tap ("btnFlights");
			Assert.Contains ("[titlebar_title] TextView \"FLIGHTS\"", host.Screen ());
			// The share button opens a chooser with a SEND text intent, and back_button returns to
			// Home.
			host.Tap ("share_button");
			Assert.Contains ("chooser \"Share with your friends\": android.intent.action.SEND text/plain android.intent.extra.TEXT=Hi, check out", host.Screen ());
			host.Tap ("back_button");
			Assert.Contains ("== Home ==", host.Screen ());
		}

		[Fact]
		public void AppUtilsKeepSettingsStripHtmlCopyAssetsOnceAndShowErrors ()
		{
			var home = host.Current;
			// A setting that was never written returns the given default.
			Assert.Equal ("none", AppUtils.getInstelling (home, "test", "none"));
			AppUtils.setInstelling (home, "test", "x");
			Assert.Equal ("x", AppUtils.getInstelling (home, "test", "none"));
			// Tags are removed, including an unclosed one running to the end of the string.
			Assert.Equal ("Gate 12 ", AppUtils.StripHTML ("<b>Gate</b> 12 <i open"));
			Assert.False (AppUtils.IsNetworkAvailable (null));
			var asset = Path.Combine (AppContext.BaseDirectory, "Assets", "note.txt");
			var copy = Path.Combine (app.Dir, "note.txt");
			Directory.CreateDirectory (Path.GetDirectoryName (asset));
			File.WriteAllText (asset, "first");
			// The asset is written under the test binary's Assets folder; after the second call
			// the copy still holds "first", so an existing target is not overwritten.
			AppUtils.CopyAsset (home, "note.txt", copy);
			File.WriteAllText (asset, "second");
			AppUtils.CopyAsset (home, "note.txt", copy);
			Assert.Equal ("first", File.ReadAllText (copy));
			File.Delete (asset);
			// Error shows its message as a toast.
			AppUtils.Error (home, "Something went wrong", true, "internal");
			Assert.True (Shows ("toast: Something went wrong"));
		}
	}
}
