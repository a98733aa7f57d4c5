/*
 * A plain class whose two private methods return fixed values, null and false.
 */
using System;

public class TestTimer
{
	private string GetGapTime(TimeSpan lastSp)
	{
		return null;
	}
	private bool IsCotinuous(TimeSpan lastSp)
	{
		return false;
	}
}
