// Stand-ins for the small plug-ins: the touch joystick (EasyJoystick), the rate-us window
// (it prints that it opened) and text to speech (EasyTTSUtil, which keeps and prints its state).
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public bool isActivated = true;
}

public static class EasyTTSUtil
{
	public static string Locale;
	public static bool Running;

	public static void Initialize(string locale, string callbackObject)
	{
		Locale = locale;
		Running = true;
		Console.WriteLine("[tts] initialised " + locale);
	}

	public static void Stop()
	{
		Running = false;
		Console.WriteLine("[tts] stopped");
	}
}

namespace AppAdvisory.VSRATE
{
	public static class RateUsManager
	{
		public static void ShowRateUsWindows() { Console.WriteLine("[rate-us] window opened"); }
	}
}
