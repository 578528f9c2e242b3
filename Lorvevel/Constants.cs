using System;
using System.Collections.Generic;
using Lorvevel.BL;

namespace Lorvevel
{
	public static class Constants
	{
		/// <summary>
		/// Key: "beacon UUID#major numbers"; the first key's UUID is the region the app watches.
		/// </summary>
		public static readonly OrderedDictionary<string, Message> BeaconMessages = new OrderedDictionary<string, Message> {
			{ "E2C56DB5-DFFB-48D2-B060-D0F5A71096E0#1001", new Message { Bericht = "Welcome at our stand! Ask us about our baggage handling systems and take a look at the scale models." } },
			{ "E2C56DB5-DFFB-48D2-B060-D0F5A71096E0#2001,2002", new Message { Bericht = "You are near the live system run. See how your bag travels from check-in to the aircraft." } },
		};

		/// <summary>
		/// Reminders, dated relative to the moment this class is first used: one past, two to come.
		/// </summary>
		public static readonly OrderedDictionary<string, Message> PushMessages = new OrderedDictionary<string, Message> {
			{ "1", new Message { Datum = DateTime.Today.AddDays (-1).AddHours (10), Bericht = "The expo opens today. Visit our stand!" } },
			{ "2", new Message { Datum = DateTime.Now.AddMinutes (1), Bericht = "The system run starts in a few minutes." } },
			{ "3", new Message { Datum = DateTime.Today.AddDays (2).AddHours (9), Bericht = "Last expo day: see the baggage demo at 11:00." } },
		};
	}
}
