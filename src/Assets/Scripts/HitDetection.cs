/*
 * Applies damage when a trigger collider enters the plane. A "Weapon" object that is not owned by
 * this plane subtracts its damage and plays a tear sound. It pays the player 5 money if the player
 * fired it, and it is destroyed unless flagged invulneable. A "Field" object sets health to 0.
 * Health can go below zero, and PlayerController treats anything at or below zero as down.
 */
using UnityEngine;

public class HitDetection : MonoBehaviour {

    void OnTriggerEnter(Collider col){
        if (col.gameObject.tag == "Weapon"){
            if (col.gameObject.GetComponent<WeaponBehaviour>().owner != this.gameObject.GetComponent<PlaneBehaviour>().planeName){
                this.gameObject.GetComponent<SoundManager>().PlaySound("paper_rip");
                //Hit detected
                Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].health -= col.gameObject.GetComponent<WeaponBehaviour>().damage;
                if (col.gameObject.GetComponent<WeaponBehaviour>().owner == "Player"){
                    PlayerStats.money += 5;
                }
                if (col.gameObject.GetComponent<WeaponBehaviour>().invulneable == false){
                    Destroy(col.gameObject);
                }
            }
        }else if (col.gameObject.tag == "Field"){
            Planes.allPlanes[this.gameObject.GetComponent<PlaneBehaviour>().planeName].health = 0;
        }
    }
}
