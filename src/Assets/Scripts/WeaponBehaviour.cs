/*
 * Copies the owner's weapon damage onto the projectile when it starts.
 */
using UnityEngine;

public class WeaponBehaviour : MonoBehaviour {

    public string owner;
    public int typeIndex;
    public int damage;
    public bool invulneable;

	// Use this for initialization
	void Start () {
        
        // owner must already be a key in Planes, or this throws. PlayerShooter sets it right after
        // Instantiate.
        damage = Planes.allPlanes[owner].weapon.damage;
	}
}
