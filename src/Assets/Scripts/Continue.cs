/*
 * Change loads the scene at build index 1, replacing the current scene.
 */
using UnityEngine;

public class Continue : MonoBehaviour {

    public void Change(){
        Application.LoadLevel(1);
    }
}
