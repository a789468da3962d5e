/*
 * Catalogue entry for a weapon: name, price, resource path, weight, damage and missle flag.
 */
using UnityEngine;

public class WeaponType {

    public WeaponType(string Name, int Cost, string Model, int Weight, int Damage, bool Missle){
        name = Name;
        cost = Cost;
        model = Model; 
        weight = Weight;
        damage = Damage;
        missle = Missle;
    }

    public string name;
    /// <summary>
    /// The constructor never sets this, so it stays false.
    /// </summary>
    public bool unlocked;
    public int damage;
    /// <summary>
    /// PlayerShooter reads this for the longer firing delay and for cursor aiming.
    /// </summary>
    public bool missle;
    private int cost;
    private string model;
    private int weight;
	
    public int GetCost(){
        return cost;
    }

    public string GetModel(){
        return model;
    }

    public int GetWeight(){
        return weight;
    }
}
