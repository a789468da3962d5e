/*
 * Sets up a match and ends it. Start registers the player's plane, built from
 * PlayerStats.planeType and weaponType, and seven bot planes in the static Planes registry, then
 * activates the scene's plane objects. Other scripts report downed planes through TurnOff by
 * index. When every index except 0 is marked off, the player wins. GameOver shows the end screen,
 * deactivates the planes and clears the registry for the next match.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLoader : MonoBehaviour {

    public GameObject[] planes;
    public bool[] off;
    public GameObject Gui;
    public GameObject otherGui;
    public Text gameo;
    public AudioClip tinyTime;
    public AudioSource music;

	// Use this for initialization
	void Start () {
        PlaneType Basic;
        PlaneType Durable;
        PlaneType Balanced;

        Basic = PlaneTypes.GetType(0);
        Durable = PlaneTypes.GetType(1);
        Balanced = PlaneTypes.GetType(2);

        // Planes.AddPlane throws on a duplicate name, so this only works when the registry has
        // been cleared by a previous GameOver or has not been filled yet.
        Planes.AddPlane("Player", new Plane(PlaneTypes.GetType(PlayerStats.planeType), WeaponTypes.GetType(PlayerStats.weaponType)));

        Planes.AddPlane("Bot1", new Plane(Basic, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot2", new Plane(Durable, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot3", new Plane(Balanced, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot4", new Plane(Basic, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot5", new Plane(Durable, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot6", new Plane(Balanced, WeaponTypes.GetType(Random.Range(0, 1))));
        Planes.AddPlane("Bot7", new Plane(Durable, WeaponTypes.GetType(Random.Range(0, 1))));

        foreach(GameObject plane in planes){
            plane.SetActive(true);
        }
        // Index 12 is the last plane type StartUp registers. Choosing it swaps in the tinyTime
        // clip.
        if(PlayerStats.planeType == 12){
            music.clip = tinyTime;
            music.Play();
        }
	}

    public void TurnOff( int Index){
        off[Index] = true;
        if (CheckGameOver()) {
            // A win pays 9 here plus the 1 that GameOver adds, so 10 in total.
            PlayerStats.money += 9;
            gameo.text = "You Win!";
            GameOver();
        }
    }

    private bool CheckGameOver(){
        for(int i = 0; i < off.Length; i++){
            // Index 0 is skipped, so its flag never affects the result. An empty or one-element
            // array counts as game over.
            if (i != 0 && off[i] == false) { return false; }
        }
        return true;
    }

    public void GameOver(){
        PlayerStats.money++;
        Gui.SetActive(true);
        otherGui.SetActive(false);
        for(int i = 0; i < planes.Length; i++){
            planes[i].SetActive(false);
        }
        // Without this reset, the next Start would fail on the duplicate "Player" and "Bot" keys.
        Planes.Reset();
        PlayerStats.planeType = 2;
    }
}
