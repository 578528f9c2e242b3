using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Lorvevel.BL;

namespace Lorvevel.DAL
{
	public static class DataManager
	{
		class Data
		{
			public List<Flight> Flights { get; set; }
			public List<Bag> Bags { get; set; }
		}

		static readonly Data data = JsonSerializer.Deserialize<Data> (
			typeof(DataManager).Assembly.GetManifestResourceStream ("Lorvevel.Files.Data.json"));

		internal static List<Bag> Bags { get { return data.Bags; } }

		/// <summary>
		/// Flights whose id or destination contains search (case-insensitive; null or empty
		/// matches all), ordered by STD, flight id or destination.
		/// </summary>
		public static List<Flight> GetFlights (FlightSort sort, string search)
		{
			var s = (search ?? string.Empty).ToUpperInvariant ();
			var list = data.Flights.Where (f => f.FlightId.ToUpperInvariant ().Contains (s) || f.Dest.ToUpperInvariant ().Contains (s));
			switch (sort) {
			case FlightSort.Flight:
				return list.OrderBy (f => f.FlightId, System.StringComparer.Ordinal).ToList ();
			case FlightSort.Destination:
				return list.OrderBy (f => f.Dest, System.StringComparer.Ordinal).ToList ();
			default:
				return list.OrderBy (f => f.STD, System.StringComparer.Ordinal).ToList ();
			}
		}

		/// <summary>The flight with this id, or null.</summary>
		public static Flight GetFlight (string id)
		{
			return data.Flights.FirstOrDefault (f => f.FlightId == id);
		}

		/// <summary>The bag with this exact 10-character tag, or null.</summary>
		public static Bag GetBag (string id)
		{
			return data.Bags.FirstOrDefault (b => b.BagTag == id);
		}
	}
}
