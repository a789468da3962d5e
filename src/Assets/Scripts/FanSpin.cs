using UnityEngine;

public class FanSpin : MonoBehaviour {
    public float speed;
    public Vector3 spin = Vector3.forward;

	// Update is called once per frame
	void Update () {
        transform.Rotate(spin * speed * Time.deltaTime);
	}
}
