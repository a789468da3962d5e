/*
 * Rolls once when the scene starts and, on a hit, shows the egg object and sets
 * PlayerStats.timUnlocked.
 */
using UnityEngine;

public class EasterEgg : MonoBehaviour {
    public GameObject egg;

	// Use this for initialization
	void Start () {
        // The integer overload of Random.Range excludes its maximum, so this yields 0 to 299, and
        // matching 150 is a 1 in 300 chance.
        long random = Random.Range(0, 300);
	    if(random == 150){
            egg.SetActive(true);
            PlayerStats.timUnlocked = true;
        }
	}
}
