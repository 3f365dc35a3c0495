using System;

///	<summary>
///	Time passed since the wait for the next level started.
///	</summary>

public class DateTimeDifference
{
	/// <summary>
	/// Whole seconds from the time kept in UserPrefs.systemDate (DateTime.ToBinary() as text) to now.
	/// </summary>

	public static int dateDifferenceInSeconds ()
	{
		DateTime started = DateTime.FromBinary (long.Parse (UserPrefs.systemDate));
		return (int) (DateTime.Now - started).TotalSeconds;
	}
}
