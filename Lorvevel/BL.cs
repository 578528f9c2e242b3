using System;
using System.Linq;
using System.Text.Json.Serialization;

namespace Lorvevel.BL
{
	public class Message
	{
		public DateTime Datum { get; set; }
		public string Bericht { get; set; }
	}

	/// <summary>
	/// One value per filter button on the Flights screen, in button order.
	/// </summary>
	public enum FlightSort
	{
		Time,
		Flight,
		Destination
	}

	public class Flight
	{
		public string FlightId { get; set; }
		/// <summary>Scheduled time of departure, today, as "HH:mm".</summary>
		public string STD { get; set; }
		public string Dest { get; set; }

		/// <summary>Whole minutes from now until today's STD; negative once departed.</summary>
		public int MinutesRemaining {
			get { return (int)(DateTime.Today + TimeSpan.Parse (STD) - DateTime.Now).TotalMinutes; }
		}

		public FlightBags BagInfo ()
		{
			var bags = DAL.DataManager.Bags.Where (b => b.FlightId == FlightId).ToList ();
			Func<string, int> count = s => bags.Count (b => b.State == s);
			var info = new FlightBags {
				Loaded = count ("Loaded"),
				On_Way = count ("On_Way"),
				Green = count ("Green"),
				Red = count ("Red"),
				Not_Seen = count ("Not_Seen")
			};
			info.Status = info.Red > 0 ? "ATTENTION" : info.Loaded == bags.Count ? "COMPLETE" : "LOADING";
			return info;
		}
	}

	/// <summary>
	/// Bag counts of a flight by state: Loaded (in the aircraft), On_Way (on its way to the
	/// aircraft), Green (seen, on schedule), Red (problem, e.g. rejected), Not_Seen (checked in,
	/// not yet seen by the system).
	/// </summary>
	public class FlightBags
	{
		public string Status;
		public int Loaded;
		public int On_Way;
		public int Green;
		public int Red;
		public int Not_Seen;
	}

	public class Bag
	{
		public string Passenger_Name { get; set; }
		public string BagTag { get; set; }
		public string FlightId { get; set; }
		public string Dimension { get; set; }
		public int Weight { get; set; }
		public string Going_To { get; set; }
		public string Now_At { get; set; }
		/// <summary>One of the FlightBags count names.</summary>
		[JsonInclude]
		internal string State { get; set; }
	}
}
