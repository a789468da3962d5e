/*
 * Maps each AudioSource on this object by its clip name, so sounds can be played by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
    private Dictionary<string, AudioSource> sounds = new Dictionary<string, AudioSource>();

	// Use this for initialization
	void Start () {
        foreach (AudioSource Sound in this.gameObject.GetComponents<AudioSource>()){
            // Two sources with the same clip name make Add throw.
            sounds.Add(Sound.clip.name, Sound);
        }
	}
	
	public void PlaySound(string Name){
        // An unknown name throws KeyNotFoundException. Nothing can be played before Start has
        // filled the map.
        sounds[Name].Play();
    }
}
