/*
 * Menu text button. Hovering turns it blue and plays a sound. Clicking either quits or loads scene
 * 2, depending on the quit field.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {

    public bool quit; 

    void OnMouseEnter(){
        this.gameObject.GetComponent<TextMesh>().color = Color.blue;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    void OnMouseExit(){
        this.gameObject.GetComponent<TextMesh>().color = Color.black;
    }

    void OnMouseDown(){
        if(quit){
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }else{
            Application.LoadLevel(2);
        }
    }
}
