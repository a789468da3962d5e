/*
 * Static state that carries across scene loads: money, chosen plane index, chosen weapon index and
 * the unlock flag.
 */
using UnityEngine;

public static class PlayerStats {
    public static int money = 0;
    public static int planeType = 2;
    public static int weaponType = 0;
    public static bool timUnlocked = false;
}
