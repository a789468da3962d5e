/*
 * Weapon choice button. Hovering shows a white highlight and plays a sound. Clicking stores
 * weaponNumber, which GameLoader uses when it builds the player's plane.
 */
using UnityEngine;

public class WeaponSelect : MonoBehaviour {
    public GameObject select;
    public int weaponNumber;

    void OnMouseEnter(){
        select.GetComponent<SpriteRenderer>().color = Color.white;
        select.SetActive(true);

        this.gameObject.GetComponent<AudioSource>().Play();
    }

    void OnMouseExit() {
        select.SetActive(false);
    }

    void OnMouseDown(){
        PlayerStats.weaponType = weaponNumber;
    }
}
