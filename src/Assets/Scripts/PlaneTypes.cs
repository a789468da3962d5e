/*
 * Static catalogue of plane types, indexed in the order AddType is called.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PlaneTypes  {
    
    static List<PlaneType> allTypes = new List<PlaneType>();

    public static void AddType(PlaneType Type){
        allTypes.Add(Type);
    }

    public static PlaneType GetType(int Index){
        // An index outside the list throws ArgumentOutOfRangeException.
        return allTypes[Index];
    }
}
