/*
 * Static registry of the current match's planes, keyed by name, for example "Player" or "Bot3".
 */
using UnityEngine;
using System.Collections.Generic;

public static class Planes  {

	public static Dictionary<string, Plane> allPlanes =  new Dictionary<string, Plane>();

    public static void Reset(){
        // Replaces the dictionary, so the same names can be registered again next match.
        allPlanes = new Dictionary<string, Plane>();
    }

    public static void AddPlane(string Name, Plane plane){
        // Dictionary.Add throws ArgumentException if the name is already present.
        allPlanes.Add(Name, plane);
    }

}
