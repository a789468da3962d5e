/*
 * Holds the per-match state for one plane. Its stats are copied from a PlaneType at construction,
 * and its weapon is stored as passed.
 */
using UnityEngine;

public class Plane {

    public PlaneType type;
    public string model;
    public int health;
    public int healthBuff;
    public int weight;
    public int weightBuff;
    public int agility;
    public int agilityBuff;
    public int speed;
    public int speedBuff;
    public bool active;
    public WeaponType weapon;

    public Plane(PlaneType Type, WeaponType Weapon){
        type = Type;
        model = Type.GetModel();
        // Health is a copy that HitDetection lowers during play. The type keeps the base value,
        // which Health displays as the maximum.
        health = Type.GetHealth();
        // All buff fields start at 0.
        healthBuff = 0;
        weight = Type.GetWeight();
        weightBuff = 0;
        agility = Type.GetAgility();
        agilityBuff = 0;
        speed = Type.GetSpeed();
        speedBuff = 0;
        active = true;
        weapon = Weapon;
    }

}
