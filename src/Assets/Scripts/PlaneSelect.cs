/*
 * Handles mouse interaction for one plane in the shop.
 */
using UnityEngine;

public class PlaneSelect : MonoBehaviour {

    public GameObject select;
    public int planeNumber;
    public MenuGui title;

    /// <summary>
    /// Hovering shows the highlight, white if the plane is unlocked and red if not, and previews
    /// its stats.
    /// </summary>
    void OnMouseEnter (){
        if(PlaneTypes.GetType(planeNumber).GetUnlocked()){
            select.GetComponent<SpriteRenderer>().color = Color.white;
        }else{
            select.GetComponent<SpriteRenderer>().color = Color.red;
        }
        select.SetActive(true);

        this.gameObject.GetComponent<AudioSource>().Play();

        title.SelectPlane(planeNumber, false);
    }
    void OnMouseExit(){
        select.SetActive(false);
    }
    /// <summary>
    /// Clicking an unlocked plane selects it. Clicking a locked plane buys it if money covers the
    /// cost: for example, with 7 money, a cost of 5 leaves 2 and selects the plane. Otherwise the
    /// click does nothing.
    /// </summary>
    void OnMouseDown(){
        if (PlaneTypes.GetType(planeNumber).GetUnlocked()){
            title.SelectPlane(planeNumber, true);
            PlayerStats.planeType = planeNumber;
        }else if (PlayerStats.money >= PlaneTypes.GetType(planeNumber).GetCost()){
            PlaneTypes.GetType(planeNumber).SetUnlocked(true);
            PlayerStats.money -= PlaneTypes.GetType(planeNumber).GetCost();
            select.GetComponent<SpriteRenderer>().color = Color.white;
            PlayerStats.planeType = planeNumber;
            title.SelectPlane(planeNumber, true);
        }
    }
}
