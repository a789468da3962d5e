/*
 * Fills the stat labels from a PlaneTypes entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGui : MonoBehaviour {

    public Text Name;
    public Text health;
    public Text speed;
    public Text weight;
    public Text agility;
    public Text cost;

    public int selected;
    public bool holding;

    /// <summary>
    /// Hold=true locks a choice, so later Hold=false previews from hovering no longer overwrite the
    /// labels. This class never clears holding.
    /// </summary>
    public void SelectPlane(int Index, bool Hold){
        if (Hold){
            holding = true;
            // The selected field is only updated on a locked choice, not on previews.
            selected = Index;
            Name.text = PlaneTypes.GetType(Index).GetName();
            health.text = PlaneTypes.GetType(Index).GetHealth().ToString();
            speed.text = PlaneTypes.GetType(Index).GetSpeed().ToString();
            weight.text = PlaneTypes.GetType(Index).GetWeight().ToString();
            agility.text = PlaneTypes.GetType(Index).GetAgility().ToString();
            cost.text = PlaneTypes.GetType(Index).GetCost().ToString();
        }else if (!holding){
            Name.text = PlaneTypes.GetType(Index).GetName();
            health.text = PlaneTypes.GetType(Index).GetHealth().ToString();
            speed.text = PlaneTypes.GetType(Index).GetSpeed().ToString();
            weight.text = PlaneTypes.GetType(Index).GetWeight().ToString();
            agility.text = PlaneTypes.GetType(Index).GetAgility().ToString();
            cost.text = PlaneTypes.GetType(Index).GetCost().ToString();
        }
    }
}
