/*
 * Checks that UserManager settings are kept in the PlayerPrefs file across new starts, that they
 * are stored without their values in plain text, and that a value that cannot be read back gives
 * the default.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class UserManagerTests : GameTest
{
	[Fact]
	public void SettingsSurviveANewStartAndAreStoredEncrypted()
	{
		GameStart.Begin();
		UserManager.SetHighScore(1234);
		UserManager.SetUserSound(false);
		UserManager.SetUserCompletedTutorial(true);

		GameStart.Begin();
		Assert.Equal(1234, UserManager.GetHighScore());
		Assert.False(UserManager.UserWantsSound());
		Assert.True(UserManager.UserCompletedTutorial());
		string stored = File.ReadAllText(prefsFile);
		// Neither the score nor the true and false settings may appear as plain text.
		Assert.DoesNotContain("1234", stored);
		Assert.DoesNotContain("True", stored);
		Assert.DoesNotContain("False", stored);
	}

	[Fact]
	public void AStoredValueThatCannotBeReadBackGivesTheDefault()
	{
		GameStart.Begin();
		UserManager.SetHighScore(50);
		UserManager.SetUserSound(false);
		string stored = File.ReadAllText(prefsFile);
		// "=.*" stops at each line end, so every stored value is replaced by text that cannot be
		// decrypted.
		File.WriteAllText(prefsFile, System.Text.RegularExpressions.Regex.Replace(stored, "=.*", "=not encrypted"));

		// Unreadable values fall back to defaults: a high score of 0 and sound on.
		Assert.Equal(0, UserManager.GetHighScore());
		Assert.True(UserManager.UserWantsSound());
	}
}
