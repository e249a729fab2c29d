// Stand-in for the native popups plugin (MobileNativeDialog, MobileNativeRateUs): a popup prints its
// title, message and buttons and waits; the player's answer, a button's text, fires OnComplete.
using System;
using UnityEngine;

public class MobileNativeDialog
{
	public event Action<MNDialogResult> OnComplete = delegate { };

	// Shown when made.
	public MobileNativeDialog(string title, string message, string yes, string no)
	{
		Prompts.Ask("[popup] " + title + ": " + message + " [" + yes + "] [" + no + "]",
			text => Names(text, yes) || Names(text, no),
			text => OnComplete(Names(text, yes) ? MNDialogResult.YES : MNDialogResult.NO));
	}

	internal static bool Names(string text, string button) => string.Equals(text.Trim(), button, StringComparison.OrdinalIgnoreCase);
}

public class MobileNativeRateUs
{
	readonly string title, message, rate, remind, decline;
	string appleId, androidAppUrl;

	public event Action<MNDialogResult> OnComplete = delegate { };

	public MobileNativeRateUs(string title, string message, string rate, string remind, string decline)
	{
		this.title = title;
		this.message = message;
		this.rate = rate;
		this.remind = remind;
		this.decline = decline;
	}

	public void SetAppleId(string id) => appleId = id;
	public void SetAndroidAppUrl(string url) => androidAppUrl = url;

	public void Start()
	{
		Prompts.Ask("[popup] " + title + ": " + message + " [" + rate + "] [" + remind + "] [" + decline + "]",
			text => MobileNativeDialog.Names(text, rate) || MobileNativeDialog.Names(text, remind) || MobileNativeDialog.Names(text, decline),
			text =>
			{
				if (MobileNativeDialog.Names(text, rate))
				{
					// Rating prints the store address here; the plugin opens the store page
					// instead.
					Console.WriteLine("[store] " + (Application.platform == RuntimePlatform.IPhonePlayer ? appleId : androidAppUrl));
					OnComplete(MNDialogResult.RATED);
				}
				else OnComplete(MobileNativeDialog.Names(text, remind) ? MNDialogResult.REMIND : MNDialogResult.DECLINED);
			});
	}
}
