/*
 * Drives the try-again screen through the host: a run's results are added to the coin total only
 * once, and only in a frame where the camera has stopped, and each button sets Loading.levelName
 * and asks for the loading scene.
 */
using UnityEngine;
using Xunit;

public class TryagainTests
{
	public TryagainTests ()
	{
		PlayerPrefs.DeleteAll ();
		MenuPage.TotalCoins = 0;
	}

	[Fact]
	public void ResultsAreAddedOnceWhenTheCameraStops ()
	{
		TryagainGui_page page = Host.OpenTryagain (120, 3.25f, 4, 1, 5);
		camfollow.mee.stopthiscamera = false;
		Host.Frame ();
		Assert.Equal (0, MenuPage.TotalCoins);

		camfollow.mee.stopthiscamera = true;
		// The 1002 from the sum below is added to this 100, giving the 1102 checked.
		MenuPage.TotalCoins = 100;
		Host.Frame ();
		// 32.5 + 4 * 50 + 10 * 65 + 120, floored
		Assert.Equal (1102, MenuPage.TotalCoins);
		Assert.Equal (1102, PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.Equal ("1102", page.LevelScore.text);
		Assert.Equal ("Coins Earned       : 120 $  ", page.ScoreeText.text);
		Assert.Equal ("Total Distance      : " + 3.25f + " km  ", page.TotalDistanceText.text);
		Assert.Equal ("Close OverTakes       : 4", page.OvertakesText.text);
		Assert.Equal ("Time Bonus               : 650 $", page.TimeBonusText.text);
		Assert.Null (GameObject.Find ("NewPlayareabtns"));

		// A further frame with the camera still stopped must not add the results again.
		Host.Frame ();
		Assert.Equal (1102, MenuPage.TotalCoins);
	}

	[Fact]
	public void ButtonsGoWhereTheySay ()
	{
		Host.OpenTryagain (0, 0, 0, 0, 0);
		GoesTo ("ContinueGui", "MainGame");
		GoesTo ("BackGui", "NewMenu");
		GoesTo ("upragdebtn", "NewMenu");

		// moregamesGui appends "_" and the current newgamename to oldgames, then sets newgamename
		// to "newgms".
		PlayerPrefs.SetString ("newgamename", "racer");
		Host.Click ("moregamesGui");
		Assert.Equal ("_racer", PlayerPrefs.GetString ("oldgames"));
		Assert.Equal ("newgms", PlayerPrefs.GetString ("newgamename"));
	}

	static void GoesTo (string button, string level)
	{
		Loading.levelName = null;
		Application.loadedLevelName = null;
		Host.Click (button);
		Assert.Equal (level, Loading.levelName);
		Assert.Equal ("loading", Application.loadedLevelName);
	}
}
