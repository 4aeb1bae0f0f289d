/// <summary>
/// The ten run goals, in the order of the "<level>stage<n>" flags that the menu's XP bar counts.
/// </summary>
public enum LevelStatus
{
	BigCoins,
	Coins,
	CarHitUsingTurbo,
	BigDistance,
	BigFootHitVehicles,
	CollectNOS,
	BigfootHitPoliceCars,
	CollectBigFoot,
	HitPolice,
	ShieldDestroyVehicle
}
