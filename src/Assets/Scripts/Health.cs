/*
 * Each LateUpdate shows the player plane's current health over its type's base health, for example
 * "25/40".
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour {

	void LateUpdate () {
        this.gameObject.GetComponent<Text>().text = Planes.allPlanes["Player"].health.ToString() + "/" + Planes.allPlanes["Player"].type.GetHealth().ToString();
	}
}
