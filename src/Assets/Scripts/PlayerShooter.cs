/*
 * Fires the player's weapon while the left mouse button is held, limited by a delay between shots.
 */
using UnityEngine;

public class PlayerShooter : MonoBehaviour {
    public Camera mainCamera;
    public float lifeTime;
    private GameObject missle;
    private float timerStart;
    private float delay = 0.4f;

	// Use this for initialization
	void Start () {
        if(Planes.allPlanes["Player"].weapon.missle){
            // Missile weapons fire every 0.8 s instead of 0.4 s.
            delay = 0.8f;
        }
        missle = Resources.Load(Planes.allPlanes["Player"].weapon.GetModel()) as GameObject;
        // This check runs after the missile check, so plane type 12 gets 0.1 s with either weapon.
        if (PlayerStats.planeType == 12) {
            delay = 0.1f;
        }
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0)){
            // timerStart begins at 0, so the first shot is available once the real time since
            // startup reaches the delay. Real time ignores Time.timeScale.
            if(Time.realtimeSinceStartup >= timerStart + delay){
                timerStart = Time.realtimeSinceStartup;
                GameObject newMissle = Instantiate(missle, this.transform.position, this.transform.rotation) as GameObject;
                this.gameObject.GetComponent<SoundManager>().PlaySound("gunshot");
                if(Planes.allPlanes["Player"].weapon.missle){
                    // Aims the missile at the point 100 units from the camera under the cursor.
                    newMissle.transform.LookAt(mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f)));
                }
                // Set right after Instantiate and before the projectile's Start runs, because
                // WeaponBehaviour reads its damage through owner and HitDetection uses owner to
                // ignore hits on the shooter.
                newMissle.GetComponent<WeaponBehaviour>().owner = this.gameObject.GetComponent<PlaneBehaviour>().planeName;
                Destroy(newMissle, lifeTime);
            }
        }
	}
}
