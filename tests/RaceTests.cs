/*
 * Drives the race scene (level 1), moving time in 0.02 s frames through Until and Collect (at most
 * 5000 frames, 100 s) and reading the race's public static state on powerUpsTrigger and
 * gamemanager. Theories name power-up flags and counters as strings and reach them by reflection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1, the race.
public class RaceTests : Play
{
	/// <summary>
	/// GetValue(null) because the field is static; an unknown name makes GetField return null and
	/// the call throws, and a non-int field fails the cast.
	/// </summary>
	static int Tally(string name) => (int)typeof(powerUpsTrigger).GetField(name).GetValue(null);

	[Fact]
	public void HudShowsGoalAndAMetGoalSetsItsStageFlagAndCountsTheStage()
	{
		Open(1,"stage=3");
		// Stage 3 draws its Cover Distance goal with 2+ in the goal field, and no turbo pack is
		// stored yet.
		Assert.True(Drawn("Cover Distance")&&Drawn("TextField (540,32,378,96) 2+")&&Drawn("turboOff"));
		Run("wait 20");
		Assert.True(Drawn("Goal Accomplished"));
		// Meeting stage 3's goal sets 0stage3 and advances stage to 4 with ExperirnceLevel
		// unchanged; the next test covers the wrap.
		Expect("0stage3=1,stage=4,ExperirnceLevel=0");
	}

	[Fact]
	public void GoalPastStageNineRaisesTheLevelAndReportsTheAchievement()
	{
		Open(1,"stage=10");
		Collect("BigCoin");
		Run("wait 0.02");
		// From stage=10 the goal wraps stage to 0, sets 0stage0 and raises ExperirnceLevel to 1.
		Expect("0stage0=1,stage=0,ExperirnceLevel=1");
		Assert.True(Printed("Social.ReportProgress ACHIEVEMENT_LEVEL_2_ID 100"));
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeHomeAndRestartWork()
	{
		Open(1);
		Tap("pause");
		float z=Car.position.z;
		Run("wait 1");
		Assert.True(gamemanager.gamepaused&&Printed("ShowAdmobInterstitial"));
		// While paused a whole second passes without the car moving, and resuming gives more than
		// 50 units in a second.
		Assert.Equal(z,Car.position.z);
		Tap("resume");
		Run("wait 1");
		Assert.True(Car.position.z>z+50);
		Run("key Escape");
		Assert.True(gamemanager.gamepaused);
		Run("key Escape");
		Assert.False(gamemanager.gamepaused);
		// Escape toggles pause, so this third press pauses again and draws the restart button.
		Run("key Escape");
		Tap("restart");
		Run("wait 0.02");
		Assert.False(gamemanager.gamepaused);
		// Restart reloads the level, so the car is back near z 0 and unpaused.
		Assert.True(Car.position.z<10);
		Tap("pause");
		Tap("home");
		Assert.Equal(0,Application.loadedLevel);
	}

	[Theory]
	[InlineData(0,"TotalCoins=5","home")]
	[InlineData(1,"TotalCoins=5,TwoWay=1","restart")]
	public void TimeBeatEndsOnTheResultScreenAndCreditsTheRunsCoins(int twoWay,string prefs,string button)
	{
		Open(1,prefs+",TimeBeat=1");
		Until(()=>gamemanager.gamefailed);
		float timeLimit=Object.FindObjectOfType<gamemanager>().timeLimit;
		// The run must end within five frames after timeLimit.
		Assert.InRange(Time.timeSinceLevelLoad,timeLimit,timeLimit+0.1f);
		Run("key Escape");
		Assert.False(gamemanager.gamepaused);
		Assert.True(Drawn(" "+powerUpsTrigger.distanceCovered+" m"));
		Assert.Equal(twoWay==1,Drawn(powerUpsTrigger.coinsInc+" X 2"));
		// Coins won are the pickups plus passed-traffic coins, doubled in two-way; for example 3
		// and 4 in two-way add 14 to the seeded 5, giving 19.
		int won=(powerUpsTrigger.coinsInc+gamemanager.coins)*(twoWay+1);
		Assert.True(gamemanager.coins>0);
		Tap(button);
		Expect("TotalCoins="+(5+won));
		Run("wait 0.02");
		Assert.Equal(button=="restart",Shown("Car"));
		// The result text vanishes after either button, and only restart brings a car back.
		Assert.False(Drawn(powerUpsTrigger.distanceCovered+" m"));
	}

	[Fact]
	public void CarSlowsAfterAFrontHitSpeedsAfterARearHitThenRecovers()
	{
		Open(1);
		PlayerControll player=Car.GetComponent<PlayerControll>();
		// The first log line containing False is expected with speed 50, the first with True with
		// speed 2; three seconds later speed is back in 100..120.
		Until(()=>Printed("False"));
		Assert.Equal(50,player.speed);
		Until(()=>Printed("True"));
		Assert.Equal(2,player.speed);
		Run("wait 3");
		Assert.InRange(player.speed,100,120);
		// A sum of 0 shows none of these power-up or hit counters moved during those hits.
		Assert.Equal(0,powerUpsTrigger.turboInc+powerUpsTrigger.shieldInc+powerUpsTrigger.truckHitCars+powerUpsTrigger.policeCar);
	}

	[Theory]
	[InlineData(0,-2,2)]
	[InlineData(1,-4,4)]
	[InlineData(2,-5,5)]
	public void LaneChangesStayOnTheMapsLanes(int lanes,float left,float right)
	{
		Open(1,"NoOfLanes="+lanes);
		// More presses than lanes, so the car must stop on the outermost lane, e.g. -2 and 2 when
		// NoOfLanes is 0.
		Run("key LeftArrow","key LeftArrow","key LeftArrow");
		Assert.Equal(left,Car.position.x);
		Run("key RightArrow","key RightArrow","key RightArrow","key RightArrow","key RightArrow");
		Assert.Equal(right,Car.position.x);
	}

	[Fact]
	public void TrafficKeepsItsLaneGivesACoinWhenPassedAndDespawnsBehind()
	{
		Open(1,"TwoWay=1");
		Transform oncoming=GameObject.Find("oncoming").transform;
		float z=oncoming.position.z;
		Run("wait 1");
		// Oncoming traffic covers about 20 units a second toward the car and stays at x -2.
		Assert.InRange(z-oncoming.position.z,19,21);
		Assert.Equal(-2,oncoming.position.x);
		Transform police=GameObject.Find("traf_police").transform;
		Until(()=>!Shown("traf_police"));
		// The police car only despawns once the car is over 100 units past it, and passing traffic
		// earns at least 2 coins.
		Assert.True(gamemanager.coins>=2&&Car.position.z>police.position.z+100);
	}

	[Theory]
	[InlineData("turbo","turboInc","policeCar")]
	[InlineData("shield","shieldInc","policeCar")]
	[InlineData("truck","truckHitCars","truchHitPolice")]
	public void HitWithAPowerUpCountsTrafficAndPoliceApartAndKnocksItAway(string powerUp,string traffic,string police)
	{
		Open(1);
		// The power-up is switched on directly, skipping the pickup.
		typeof(powerUpsTrigger).GetField(powerUp).SetValue(null,true);
		Transform car=GameObject.Find("traffic").transform;
		Run("wait 4");
		Assert.Equal(1,Tally(traffic));
		Assert.Equal(1,Tally(police));
		// The hit car is knocked above y 1 and the player keeps more than 100 speed; the truck
		// counts police in truchHitPolice, not policeCar.
		Assert.True(car.position.y>1&&Car.GetComponent<PlayerControll>().speed>100);
	}

	[Theory]
	[InlineData(0,1)]
	[InlineData(1,2)]
	public void PowerUpsSpawnOnTheMapsLanesAheadAndBonusTimeOnlyInTimeBeat(int timeBeat,int lanes)
	{
		Open(1,"TimeBeat="+timeBeat+",NoOfLanes="+lanes);
		Run("wait 16");
		GameObject[] ahead=Engine.Live().Where(g=>g.name.EndsWith("(Clone)")&&g.transform.position.z>Car.position.z+150).ToArray();
		foreach(string name in new[]{"Magnet","Shield","Turbo","Coin","BigFoot"})
		{
			Assert.Contains(ahead,g=>g.name==name+"(Clone)");
		}
		Assert.Equal(timeBeat==1,ahead.Any(g=>g.name=="BonusTime(Clone)"));
		// Every spawned object ahead sits on one of the x positions listed for this map's lane
		// count, and all but the big foot truck stay within 2000 units.
		Assert.All(ahead,g=>Assert.Contains(g.transform.position.x,PlayerControll.lanes[lanes]));
		// Only the big foot truck drives on.
		Assert.All(ahead.Where(g=>g.name!="BigFoot(Clone)"),g=>Assert.True(g.transform.position.z<Car.position.z+2000));
		Run("wait 10");
		// After ten more seconds no enabled pickup lingers over 100 units behind the car.
		Assert.DoesNotContain(Engine.Live(),g=>g.GetComponent<powerUpsScript>()?.enabled==true&&g.transform.position.z<Car.position.z-100);
	}

	[Fact]
	public void PickupsCountAndShieldAndMagnetTakeEffect()
	{
		Open(1);
		Collect("Coin");
		Collect("BigCoin");
		Assert.True(powerUpsTrigger.coinsInc>=1&&powerUpsTrigger.bigCoinsInc>=1);
		Run("wait 0.02");
		// One frame later the HUD coin field shows the new total.
		Assert.True(Drawn("TextField (162,32,378,96) "+powerUpsTrigger.coinsInc));
		Collect("Shield");
		Assert.True(powerUpsTrigger.shield);
		Collect("Magnet");
		Assert.True(powerUpsTrigger.magnet);
		// This coin sits in the mirrored lane 140 ahead, so it can only vanish within a second
		// through the magnet.
		Transform coin=(Transform)Object.Instantiate(Car.GetComponent<InstantiatePowerUps>().coins[0],new Vector3(-Car.position.x,1,Car.position.z+140),Quaternion.identity);
		coin.GetComponent<powerUpsScript>().enabled=true;
		Run("wait 1");
		Assert.DoesNotContain(coin.gameObject,Engine.Live());
	}

	[Fact]
	public void BonusTimeExtendsTheTimeBeatRun()
	{
		Open(1,"TimeBeat=1");
		Collect("BonusTime");
		// The seeded run's timeLimit grows to at least 65 after a bonus pickup.
		Assert.True(Object.FindObjectOfType<gamemanager>().timeLimit>=65);
	}

	[Fact]
	public void TurboPacksAreStoredUpToThreeAndOneBoostsTheCarForAWhile()
	{
		Open(1);
		for(int i=0;i<4;i++)
		{
			Collect("Turbo");
		}
		Run("wait 0.02");
		Assert.Equal(3,powerUpsTrigger.turboCount);
		Assert.True(powerUpsTrigger.turboCounter>=4);
		// Four pickups are counted in turboCounter but only three packs are stored, each drawn as
		// a turboOn icon; UpArrow spends one.
		Assert.Equal(3,Engine.gui.Count(l=>l.EndsWith("turboOn")));
		Run("key UpArrow");
		Assert.Equal(2,powerUpsTrigger.turboCount);
		Run("wait 4");
		Assert.True(powerUpsTrigger.turbo&&Car.GetComponent<PlayerControll>().speed>150);
		Run("wait 4.1");
		// The boost lasts more than 4 s but less than 8.1 s after use.
		Assert.False(powerUpsTrigger.turbo);
	}

	[Fact]
	public void BigFootTurnsTheCarIntoTheTruckAndBackAfterFifteenSeconds()
	{
		Open(1,"EnableCar=2");
		Collect("BigFoot");
		float start=Time.timeSinceLevelLoad;
		Assert.True(powerUpsTrigger.truck&&powerUpsTrigger.truckCounter>=1);
		Run("wait 5");
		Assert.True(Shown("BigFootTruck")&&!Shown("Car2"));
		Until(()=>!powerUpsTrigger.truck);
		// The truck reverts between 15 and 16 s after pickup, restoring the car chosen by
		// EnableCar=2.
		Assert.InRange(Time.timeSinceLevelLoad-start,15,16);
		Assert.True(Shown("Car2")&&!Shown("BigFootTruck"));
	}
}
