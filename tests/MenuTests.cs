/*
 * Drives the menu scene (level 0) and the ad test screen (level 2) as a player would. Each test
 * calls Open with a level and comma-separated integer prefs, which clears earlier prefs and the
 * log first, so no test sees another's state. It then taps drawn labels or runs page, press and
 * wait commands, and checks saved prefs, log lines, GUI records and which objects are live.
 */
using UnityEngine;
using Xunit;

// Level 0, the menu, and level 2, the ad test screen.
public class MenuTests : Play
{
	[Fact]
	public void MainMenuOpensWithAdsPlayGamesXpBarAndSoundIcon()
	{
		// With these seeded stage flags, level 3 and soundOff=1, the menu is expected to draw a
		// full stage segment, the level label 3 and the Sound_off icon.
		Open(0,"ExperirnceLevel=3,3stage0=1,3stage9=1,2stage1=1,soundOff=1");
		Assert.True(Printed("ShowBanner")&&Printed("AdManager.ShowAd")&&Printed("PlayGamesPlatform.Activate"));
		Assert.True(Drawn("DrawTexture (281,103,50,24) stageFull")&&Drawn("Label (632,76,108,93) 3"));
		Assert.True(Drawn("Sound_off"));
	}

	[Fact]
	public void SoundButtonFlipsFlagAndIcon()
	{
		Open(0);
		Tap("Sound_on");
		Assert.Equal(1,Pref("soundOff"));
		// One frame passes so OnGUI draws the icon for the new state before Tap looks for the last
		// record ending in Sound_off.
		Run("wait 0.02");
		Tap("Sound_off");
		Assert.Equal(0,Pref("soundOff"));
	}

	[Fact]
	public void MoreGamesOpensStoreAndShareSharesLink()
	{
		Open(0);
		Tap("more");
		Tap("share");
		// Printed matches substrings, so any store address starting with the checked prefix
		// passes.
		Assert.True(Printed("Application.OpenURL https://play.google.com/store/apps/developer"));
		Assert.True(Printed("SocialNetworks.ShareURL"));
	}

	[Fact]
	public void ShowroomDrawsTotalsShowsBuyButtonOfLockedPageAndGoesBack()
	{
		Open(0,"TotalCoins=1234,TotalDaimonds=56,Car3=1");
		Tap("play");
		Run("page 2");
		Assert.True(Printed("ShowHeyzapInterstitial")&&Drawn(") 1234")&&Drawn(") 56"));
		// Page 2 holds the locked car 2, so its diamond buy button shows while page 1's coin
		// button does not.
		Assert.True(Shown("UnclockCar2Daimond"));
		Assert.False(Shown("UnclockCar1Coins"));
		Run("page 3");
		// Car3=1 means car 3 is owned, so page 3 shows no buy button, and leaving page 2 removes
		// the Car2 model.
		Assert.False(Shown("UnclockCar3Daimond")||Shown("Car2"));
		Run("press backcar");
		Assert.False(Shown("PlayCar"));
		Assert.True(Drawn(" play"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(4)]
	public void PlayCarSavesOnlyAnUnlockedCarWhichIsDrivenInTheRace(int page)
	{
		Open(0,"Car"+page+"=1");
		Tap("play");
		// Pressing PlayCar on the locked page 2 must do nothing, which the missing playScene1
		// button confirms.
		Run("page 2","press PlayCar");
		Assert.False(Shown("playScene1"));
		Run("page "+page,"press PlayCar");
		Assert.Equal(page,Pref("EnableCar"));
		// Map 1 in one-way mode, then 0.1 s so the race can load and spawn the chosen car.
		Run("press playScene1","press OneWay","wait 0.1");
		Assert.True(Shown("Car"+page));
		Assert.False(Shown("Car0"));
	}

	/// <summary>
	/// Each price is tried exactly and one below, for example 10000 coins buy car 1 and leave 0,
	/// while 9999 leave Car1=0 and the coins untouched; car 2's coin route also needs
	/// ExperirnceLevel 10.
	/// </summary>
	[Theory]
	[InlineData("TotalCoins=10000",1,"UnclockCar1Coins","Car1=1,TotalCoins=0")]
	[InlineData("TotalCoins=9999",1,"UnclockCar1Coins","Car1=0,TotalCoins=9999")]
	[InlineData("TotalCoins=15000,ExperirnceLevel=10",2,"UnclockCar2Coins","Car2=1,TotalCoins=0")]
	[InlineData("TotalCoins=14999,ExperirnceLevel=10",2,"UnclockCar2Coins","Car2=0,TotalCoins=14999")]
	[InlineData("TotalCoins=15000,ExperirnceLevel=9",2,"UnclockCar2Coins","Car2=0,TotalCoins=15000")]
	[InlineData("TotalDaimonds=40",2,"UnclockCar2Daimond","Car2=1,TotalDaimonds=0")]
	[InlineData("TotalDaimonds=39",2,"UnclockCar2Daimond","Car2=0,TotalDaimonds=39")]
	[InlineData("TotalDaimonds=90",3,"UnclockCar3Daimond","Car3=1,TotalDaimonds=0")]
	[InlineData("TotalDaimonds=89",3,"UnclockCar3Daimond","Car3=0,TotalDaimonds=89")]
	[InlineData("TotalDaimonds=180",4,"UnclockCar4Daimond","Car4=1,TotalDaimonds=0")]
	[InlineData("TotalDaimonds=179",4,"UnclockCar4Daimond","Car4=0,TotalDaimonds=179")]
	public void BuyCarOnlyForTheFullPrice(string prefs,int page,string button,string after)
	{
		Open(0,prefs);
		Tap("play");
		Run("page "+page,"press "+button);
		Expect(after);
	}

	/// <summary>
	/// Map prices and levels: 2 needs 50000 coins and level 7, 3 needs 100000 and 15, 4 needs
	/// 150000 and 23. Each row misses by one coin or one level, or meets both.
	/// </summary>
	[Theory]
	[InlineData(2,"TotalCoins=50000,ExperirnceLevel=7",1,0)]
	[InlineData(2,"TotalCoins=49999,ExperirnceLevel=7",0,49999)]
	[InlineData(2,"TotalCoins=50000,ExperirnceLevel=6",0,50000)]
	[InlineData(3,"TotalCoins=100000,ExperirnceLevel=15",1,0)]
	[InlineData(3,"TotalCoins=99999,ExperirnceLevel=15",0,99999)]
	[InlineData(3,"TotalCoins=100000,ExperirnceLevel=14",0,100000)]
	[InlineData(4,"TotalCoins=150000,ExperirnceLevel=23",1,0)]
	[InlineData(4,"TotalCoins=149999,ExperirnceLevel=23",0,149999)]
	[InlineData(4,"TotalCoins=150000,ExperirnceLevel=22",0,150000)]
	public void UnlockMapOnlyForPriceAndLevelAndItIsPlayableAtOnce(int map,string prefs,int unlocked,int coins)
	{
		Open(0,prefs);
		Tap("play");
		Run("press PlayCar","press Unlock"+map);
		Expect("UnlockScene"+map+"="+unlocked+",TotalCoins="+coins);
		Assert.Equal(unlocked==0,Shown("Unlock"+map));
		// A bought map 4 never shows a play button, so only maps 2 and 3 expect theirs.
		Assert.Equal(unlocked==1&&map<4,Shown("playScene"+map));
	}

	[Theory]
	[InlineData("playScene1",2)]
	[InlineData("playScene2",1)]
	[InlineData("playScene3",0)]
	public void MapSavesItsLanesAndShowsModesAndBackButtonsReturn(string map,int lanes)
	{
		// NoOfLanes starts at 9 so the check proves the map overwrites it: scene 1 saves 2, scene
		// 2 saves 1, scene 3 saves 0.
		Open(0,"UnlockScene2=1,UnlockScene3=1,NoOfLanes=9");
		Tap("play");
		Run("press PlayCar","press "+map);
		Assert.Equal(lanes,Pref("NoOfLanes"));
		Assert.True(Shown("OneWay"));
		// The log is emptied so the interstitial checks count only calls made by the two back
		// buttons.
		Engine.log.Clear();
		Run("press moodback");
		Assert.True(Printed("ShowAdmobInterstitial")&&Shown(map)&&!Shown("OneWay"));
		Run("press mapback");
		Assert.True(Printed("ShowHeyzapInterstitial")&&Shown("PlayCar")&&!Shown(map));
	}

	[Theory]
	[InlineData("OneWay",0,0)]
	[InlineData("TwoWay",1,0)]
	[InlineData("Timebeat",-1,1)]
	public void ModeLoadsTheRace(string mode,int twoWay,int timeBeat)
	{
		Open(0);
		Tap("play");
		Run("press PlayCar","press playScene1","press "+mode);
		Assert.Equal(1,Application.loadedLevel);
		Assert.Equal(timeBeat,Pref("TimeBeat"));
		// A twoWay of -1 widens the range to 0..1, so Timebeat may leave either direction; the
		// TwoWay row gives 1..1.
		Assert.InRange(Pref("TwoWay"),twoWay<0?0:twoWay,twoWay<0?1:twoWay);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ReminderIsScheduledOnPauseAndQuit(int level)
	{
		Open(level);
		Run("resume");
		Assert.False(Printed("SendNotification"));
		Run("pause");
		// 7200 s is two hours. The log is cleared before quitting so that quit has to schedule its
		// own reminder.
		Assert.True(Printed("LocalNotification.SendNotification 1 in 7200 s"));
		Engine.log.Clear();
		Run("quit");
		Assert.True(Printed("LocalNotification.SendNotification 1 in 7200 s"));
	}

	[Fact]
	public void AdTestScreenShowsBannerAndEachInterstitial()
	{
		Open(2);
		Tap("Admob Interstial");
		Tap("leadbolt");
		Tap("hyzape");
		// Each interstitial is printed by its own button on this screen.
		Assert.True(Printed("ShowBanner")&&Printed("ShowAdmobInterstitial")&&Printed("ShowLeadboltInterstial")&&Printed("ShowHeyzapInterstitial"));
	}
}
