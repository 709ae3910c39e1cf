/*
 * Holds every tag string as a constant so tag lookups and comparisons share the same values; being
 * constants is what lets them serve as switch case labels.
 */
using UnityEngine;

public class TagsManager{
	public const string MainCamera = "MainCamera";
	public const string Player = "Player";
	public const string PlayerWeapon = "PlayerWeapon";
	public const string Enemy = "Enemy";
	public const string DestroyableObject = "DestroyableObject";
	public const string PhysicsObject = "PhysicsObject";
	public const string matConcrete = "matConcrete";
	public const string matWood = "matWood";
	public const string matMetal = "matMetal";
	public const string matGround = "matGround";
	public const string LEVELCache = "LEVELCache";
}
