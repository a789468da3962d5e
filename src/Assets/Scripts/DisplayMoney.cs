using UnityEngine;
using UnityEngine.UI;

public class DisplayMoney : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        this.gameObject.GetComponent<Text>().text = PlayerStats.money.ToString();
	}
}
