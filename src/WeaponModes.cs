/// <summary>
/// How a Weapon fires: rifle and shotgun by raycast impacts, the others from a pool of projectiles.
/// </summary>
public enum WeaponModes {
	Rifle,
	Shotgun,
	GranadeLauncher,
	Crossbow,
	RocketLauncher
}
