/*
 * Static catalogue of weapon types, indexed in the order AddWeapon is called.
 */
using UnityEngine;
using System.Collections.Generic;

public static class WeaponTypes {

	public static List<WeaponType> allWeapons = new List<WeaponType>();

    public static void AddWeapon(WeaponType Weapon){
        allWeapons.Add(Weapon);
    }

    public static WeaponType GetType(int index){
        // An index outside the list throws ArgumentOutOfRangeException.
        return allWeapons[index];
    }
}
