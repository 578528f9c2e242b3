using Android.App;
using Xunit;

namespace Lorvevel.Tests {

	public class AppTests {
		static AndroidHost StartAtHome ()
		{
			var host = AndroidHost.Start (typeof (lorvevel.droid.Splash).Assembly);
			Assert.Contains ("== Splash ==", host.Screen ());
			host.Wait (4500);
			Assert.Contains ("== Home ==", host.Screen ());
			return host;
		}

		[Fact]
		public void SplashOpensHomeAndHomeOpensFlightsFromTheData ()
		{
			var host = StartAtHome ();
			try {
				host.Tap ("btnFlights");
				var screen = host.Screen ();
				Assert.Contains ("LV1021", screen);
				Assert.Contains ("London", screen);
			} finally {
				host.Stop ();
			}
		}
	}
}
