/*
 * Moves a plane forward at its catalogue speed, sinks it in proportion to its total weight and
 * caps its height at a ceiling that drops over time. Start adds the weapon weight to the plane
 * weight from the Planes.allPlanes entry for planeName and spawns the model as a child.
 */
using UnityEngine;

public class PlaneBehaviour : MonoBehaviour {

    public string planeName;
    public float movementSpeed;
    float weight;

    float maxHeight = 100f;
	// Use this for initialization
	void Start () {
        weight = Planes.allPlanes[planeName].weight + Planes.allPlanes[planeName].weapon.GetWeight();

        GameObject Model = Instantiate(Resources.Load(Planes.allPlanes[planeName].model)) as GameObject;

        Model.transform.position = this.transform.position;
        Model.transform.parent = this.transform;

        movementSpeed = Planes.allPlanes[planeName].speed;
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.position = this.transform.position + this.transform.forward * Time.deltaTime * movementSpeed;
        // Float division: a total weight of 22 sinks the plane 2 units per second.
        this.transform.position = this.transform.position + Vector3.down * Time.deltaTime * (weight/11);
        if(this.transform.position.y >= maxHeight){
            this.transform.position = new Vector3(this.transform.position.x, maxHeight, this.transform.position.z);
        }
        // The ceiling falls by weight × 0.01 per second, so weight 22 lowers it 0.22 units each
        // second.
        maxHeight -= weight * Time.deltaTime * 0.01f;
	}
}
