// Stand-in for the UnbiasedTime plug-in (not the plug-in): the device's current local time.
using System;

public class UnbiasedTime
{
	static UnbiasedTime instance;

	public static UnbiasedTime Instance
	{
		get
		{
			if (instance == null) instance = new UnbiasedTime();
			return instance;
		}
	}

	public DateTime Now() { return DateTime.Now; }
}
