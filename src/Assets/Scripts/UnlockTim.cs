/*
 * Shows tim if PlayerStats.timUnlocked is already set. Otherwise it sets the flag once all
 * non-special plane types are unlocked.
 */
using UnityEngine;

public class UnlockTim : MonoBehaviour {
    public GameObject tim;

	// Use this for initialization
	void Start () {
        if (PlayerStats.timUnlocked){
            tim.SetActive(true);
        }else{
            // Setting the flag here does not show tim now. tim is only shown the next time Start
            // runs.
            PlayerStats.timUnlocked = CheckToUnlock();
        }
	}

    private bool CheckToUnlock(){
        // Index 12 is skipped, so only types 0 to 11 must be unlocked.
        for (int i = 0; i < 13; i++){
            if (i != 12){
                if (!PlaneTypes.GetType(i).GetUnlocked()){return false;}
            }
        }
        return true;
    }
}
