/*
 * Rotates the player plane from the input axes and ends the game when its health runs out.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public float sensitivity;
    Transform thisTransform;
    public GameLoader game;



    // Use this for initialization
    void Start () {
        thisTransform = this.gameObject.GetComponent<Transform>();
        // Overwrites any value set in the inspector with the plane's agility.
        sensitivity = Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].agility;
    }
	
	// Update is called once per frame
	void Update () {
        // Vertical maps to X, Horizontal to Y and Diagnol to Z. For example, agility 48, full
        // input and a 0.02 s frame give 0.96 degrees of rotation that frame.
        Vector3 movement = new Vector3(Input.GetAxis("Vertical"), Input.GetAxis("Horizontal"), Input.GetAxis("Diagnol") ) * sensitivity * Time.deltaTime;

        thisTransform.Rotate(movement);
        
        if (Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].health <= 0){
            // Deactivating the object stops further Update calls, so GameOver runs once.
            this.gameObject.SetActive(false);
            game.GameOver();
        }
	}
}
