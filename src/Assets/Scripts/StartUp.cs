/*
 * Builds the static catalogues once, then moves on to scene 1.
 */
using UnityEngine;

public class StartUp : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        //These are loaded in as the player enters the first level
        PlayerStats.money = 0;

        // The call order fixes the PlaneTypes indices 0 to 12. GameLoader uses 0, 1 and 2 for bots
        // and 2 as the default, code elsewhere treats 12 as a special plane, and UnlockTim checks
        // 0 to 11. For example, this type has cost 0, is unlocked, and has health 30, weight 11,
        // agility 45 and speed 14.
        PlaneTypes.AddType(new PlaneType("Basic Speed",     0, true,    "Planes/1", 30, 11, 45, 14));
        
        PlaneTypes.AddType(new PlaneType("Basic Durable",   0, true,    "Planes/2", 50, 31, 37, 11));

        PlaneTypes.AddType(new PlaneType("Basic Balanced",  0, true,    "Planes/3", 40, 16, 48, 13));

        // From here on, types start locked and must be bought in PlaneSelect.
        PlaneTypes.AddType(new PlaneType("Scavenger",   5, false,   "Planes/4", 50, 19, 75, 23));

        PlaneTypes.AddType(new PlaneType("Shield",       5, false,   "Planes/5", 70, 44, 53, 16));

        PlaneTypes.AddType(new PlaneType("Classic",      5, false,   "Planes/6", 50, 20, 60, 16));

        PlaneTypes.AddType(new PlaneType("Hawk",        10, false,   "Planes/7", 60, 22, 90, 27));

        PlaneTypes.AddType(new PlaneType("Huntress",    10, false,   "Planes/8", 80, 50, 60, 18));

        PlaneTypes.AddType(new PlaneType("The Ray",     10, false,   "Planes/9", 60, 24, 72, 19));

        PlaneTypes.AddType(new PlaneType("Blink",       15, false,  "Planes/10", 70, 26, 105, 32));

        PlaneTypes.AddType(new PlaneType("The Flying Tank", 15, false,  "Planes/11", 90, 56, 68, 21));

        PlaneTypes.AddType(new PlaneType("The Olympian",   15, false,  "Planes/12", 70, 27, 84, 23));

        PlaneTypes.AddType(new PlaneType("Tiny Tim",   -1000, false,  "Planes/13", 1000, 10, 110, 40));

        //We will add the weapons into here
        WeaponTypes.AddWeapon(new WeaponType("Missile", 70, "Weapons/Pencil", 10, 10, true));

        // Index 1 deals 7 damage and flies straight.
        WeaponTypes.AddWeapon(new WeaponType("Pellet", 70, "Weapons/Eraser", 10, 7, false));

        // Called last so that both catalogues are filled before any later scene reads them.
        Application.LoadLevel(1);
	}
}
