/*
 * Steers an AI plane by aiming its transform with LookAt every frame, while PlaneBehaviour on the
 * same object moves it forward. The bot switches between a "Target" state, where it closes on
 * another plane from game.planes and fires when in range, and a "Wander" state, where it heads for
 * a random point; distance and timers decide the switch. Each aim point is shifted by dodgeNormal,
 * which the raycast obstacle checks set through BackUp, and by altitudeNormal, which is set near
 * the ground. Plane stats come from the shared Planes.allPlanes entry keyed by the
 * PlaneBehaviour's planeName, and the bot is turned off when its health there reaches zero.
 */
using UnityEngine;

public class BotController : MonoBehaviour {
    public GameLoader game;
    public int planeNumber;
    /// <summary>
    /// Index into game.planes of the plane being chased; it is only used while status is "Target".
    /// </summary>
    private int targetIndex;
    /// <summary>
    /// Distance along the target's forward axis, added in front of the target when in firing range
    /// and behind it otherwise.
    /// </summary>
    private float offset = 5f;
    /// <summary>
    /// Any value other than "Target" runs the wander branch of Update.
    /// </summary>
    private string status = "Target";
    private float startChase;
    private float startTarget;
    private float startWander;
    /// <summary>
    /// Both vectors are added to every aim point; dodgeNormal is cleared one second after the last
    /// BackUp.
    /// </summary>
    private Vector3 dodgeNormal = Vector3.zero;
    private Vector3 altitudeNormal = Vector3.zero;
    private bool findPoint = false;
    private Vector3 wanderPoint;
    /// <summary>
    /// An int, so weight/11 and the other divisions truncate: weight 25 gives 25/11 = 2.
    /// </summary>
    private int weight;
    private float runTime;
    private float normalTime;
    private GameObject missle;
    private float fireTime;
    /// <summary>
    /// Seconds between shots; Start raises it to 1.2 for missile weapons.
    /// </summary>
    private float weaponTime = 0.5f;


	// Use this for initialization
	void Start () {
        fireTime = Time.realtimeSinceStartup;
        // game must be assigned before Start, because FindTarget reads game.planes.
        targetIndex = FindTarget();
        weight = Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].weight;
        runTime = Time.realtimeSinceStartup;
        // The projectile prefab is loaded once here, and every shot instantiates a copy.
        missle = Resources.Load(Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].weapon.GetModel()) as GameObject;
        if(Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].weapon.missle){
            weaponTime = 1.2f;
        }
	}//Start
	
	// Update is called once per frame
	void Update () {
        if (status == "Target"){
            // Firing band is over 17 and up to 35 units from the target.
            if (Vector3.Distance(this.transform.position, game.planes[targetIndex].transform.position) <= 35 && Vector3.Distance(this.transform.position, game.planes[targetIndex].transform.position) > 17){
                // Aims ahead of and above the target: with weight 25, the point is 5 units along
                // its forward and 1 + 2 = 3 units along its up.
                this.transform.LookAt(game.planes[targetIndex].transform.position + game.planes[targetIndex].transform.forward.normalized * offset + game.planes[targetIndex].transform.up * (1 + weight / 11) + dodgeNormal + altitudeNormal);
                if(Time.realtimeSinceStartup >= fireTime + weaponTime){
                    GameObject newMissle = Instantiate(missle, this.transform.position, this.transform.rotation) as GameObject;
                    if(Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].weapon.missle){
                        // Random.Range on ints excludes the maximum, so the missile aims 3 × (-3
                        // to 2), which is -9 to 6 units along the target's forward line.
                        newMissle.transform.LookAt(game.planes[targetIndex].transform.position + game.planes[targetIndex].transform.forward * 3 * Random.Range(-3, 3));
                    }
                    this.gameObject.GetComponent<SoundManager>().PlaySound("gunshot");
                    // The shot is tagged with the firing plane's name and is removed after 4
                    // seconds whether or not it hits.
                    newMissle.GetComponent<WeaponBehaviour>().owner = this.gameObject.GetComponent<PlaneBehaviour>().planeName;
                    Destroy(newMissle, 4f);
                    fireTime = Time.realtimeSinceStartup;
                }
            }else if(Vector3.Distance(this.transform.position, game.planes[targetIndex].transform.position) <= 16 || Time.realtimeSinceStartup >= startTarget + 9.0f){
                FindWanderTarget();
            }else{
                this.transform.LookAt(game.planes[targetIndex].transform.position + game.planes[targetIndex].transform.forward.normalized * offset * -1f + game.planes[targetIndex].transform.up * (1 + weight / 11) + dodgeNormal + altitudeNormal);
            }
        }else{
            this.transform.LookAt(wanderPoint + dodgeNormal + altitudeNormal);
            if(Vector3.Distance(wanderPoint, this.transform.position) <= 6f || Time.realtimeSinceStartup > startWander + 3.0f){
                // The new target is drawn at random and can be the same plane again.
                targetIndex = FindTarget();
            }
        }
        
        //Removes the dodgeNormal so they can get back to where they want to go after awhile
        if(Time.realtimeSinceStartup >= normalTime + 1.0f){
            dodgeNormal = Vector3.zero;
        }
        //Checks obsticles so the ai don't collide into things
        //For now these are cheap things because we have little time
        if(Time.realtimeSinceStartup >= runTime + 1f){
            // altitudeNormal only changes while the checks run.
            if(this.transform.position.y <= 3f){altitudeNormal = this.transform.up * 40;}else{altitudeNormal = Vector3.zero;}
            if (Physics.Raycast(this.transform.position, this.transform.forward, 9.0f)){
                BackUp(this.transform.forward * (-30) + this.transform.up * 5 + this.transform.right * 70);
            }
            // Down check
            if (Physics.Raycast(this.transform.position, this.transform.up * (-1), 11.0f)){
                BackUp(this.transform.up * 30);
            }
            // Up check
            if (Physics.Raycast(this.transform.position, this.transform.up, 10.0f)){
                BackUp(this.transform.up * (-20) + this.transform.right * 60 + this.transform.forward * -10);
            }
            // Mid right check
            if (Physics.Raycast(this.transform.position, this.transform.right + this.transform.forward/2f, 5.0f)){
                BackUp(this.transform.right * (-30) + this.transform.up * 30);
            }
            // Mid left check
            if (Physics.Raycast(this.transform.position, this.transform.right * (-1) + this.transform.forward/2f, 5.0f)){
                BackUp(this.transform.right * (-30) + this.transform.up * 30);
            }
        }
        //health check
        if(Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].health <= 0){
            game.TurnOff(planeNumber);
            this.gameObject.SetActive(false);
        }
	}//Update
    //Find the initial target
    private int FindTarget(){
        status = "Target";
        startTarget = Time.realtimeSinceStartup;
        string tempString = gameObject.name;
        int ret = 0;
        // Keeps drawing indices from 0 to Length-1 until the picked plane's name differs from this
        // object's name.
        while(tempString == gameObject.name){
            ret = Random.Range(0, game.planes.Length);
            tempString = game.planes[ret].name;
        }
        return ret;
    }
    //finds a random point to wander towards
    private void FindWanderTarget(){
        status = "Wander";
        startWander = Time.realtimeSinceStartup;
        // x and z fall in -98..97; with weight 24, y falls in 37..92, and the band narrows as
        // weight grows.
        wanderPoint = new Vector3(Random.Range(-98, 98), Random.Range(35 + weight/12, 95 - weight/14), Random.Range(-98, 98));
    }
    //takes a vector3 as a normal and gives the ai a dodgeNormal
    private void BackUp(Vector3 Normal){
        // Both timers restart, so the dodge holds for one second and the obstacle checks pause for
        // one second.
        normalTime = Time.realtimeSinceStartup;
        runTime = Time.realtimeSinceStartup;
        dodgeNormal = Normal;
    }
}
