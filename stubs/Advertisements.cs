// Stand-in for Unity Ads: an ad is always ready, and showing one prints a line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() => true;
		public static void Show() => Console.WriteLine("[ad shown]");
	}
}
