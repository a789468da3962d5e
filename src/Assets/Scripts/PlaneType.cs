/*
 * Describes one plane model in the catalogue: name, price, unlock flag, resource path and base
 * stats, each with a getter and a setter. PlaneTypes keeps the instances, so changes such as an
 * unlock persist for as long as that static list lives. A Plane copies the stats when it is built,
 * so later setter calls do not change planes that already exist.
 */
using UnityEngine;

public class PlaneType {

	/// <summary>
	/// Argument order is name, cost, unlocked, model, health, weight, agility, speed. StartUp
	/// relies on this order.
	/// </summary>
	public PlaneType(string Name, int Cost, bool Unlocked, string Model, int Health, int Weight, int Agility, int Speed){
        name = Name;
        cost = Cost;
        unlocked = Unlocked;
        model = Model; 
        health = Health;
        weight = Weight;
        agility = Agility;
        speed = Speed;
    }

    // ---------------------- Variables ---------------------- //
    private string name;
    private int cost;
    /// <summary>
    /// PlaneSelect sets this on purchase, and UnlockTim reads it.
    /// </summary>
    private bool unlocked;
    /// <summary>
    /// Resource path that Plane copies into its model field.
    /// </summary>
    private string model;
    /// <summary>
    /// Base health. Health displays it as the player's maximum.
    /// </summary>
    private int health;
    private int weight;
    private int agility;
    private int speed;

    // ---------------------- Getters/Setters ---------------------- //
    public string GetName(){
        return name;
    }

    public void SetName(string Name){
        name = Name;
    }

    public int GetCost(){
        return cost;
    }

    public void SetCost(int Cost){
        cost = Cost;
    }

    public bool GetUnlocked(){
        return unlocked;
    }

    public void SetUnlocked(bool Unlocked){
        unlocked = Unlocked;
    }

    public string GetModel(){
        return model;
    }

    public void SetModel(string Model){
        model = Model;
    }

    public int GetHealth(){
        return health;
    }

    public void SetHealth(int Health){
        health = Health;
    }

    public int GetWeight(){
        return weight;
    }

    public void SetWeight(int Weight){
        weight = Weight;
    }

    public int GetAgility(){
        return agility;
    }

    public void SetAgility(int Agility){
        agility = Agility;
    }

    public int GetSpeed(){
        return speed;
    }

    public void SetSpeed(int Speed){
        speed = Speed;
    }
}
