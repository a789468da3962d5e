using UnityEngine;

public class MissleBehaviour : MonoBehaviour {
    public float movementSpeed;
	
	// Update is called once per frame
	void Update () {
        this.transform.position = this.transform.position + this.transform.forward * Time.deltaTime * movementSpeed;
	}
}
