using UnityEngine;

public class LookController : MonoBehaviour {

    //Variables
    public float sensitivity;
    public float yMaximum;
    public float yMinimum;
    public Transform target;

    private float rotationX;
    private float rotationY;
    private Quaternion originalRotation;

	// Use this for initialization
	void Start () {
        originalRotation = transform.localRotation;
	}

    void LateUpdate(){
        //This seems to need to be repeated or it wont stay in the right spot[I spent forever]
        transform.position = target.position;
        if (Input.GetMouseButton(1)){
            rotationX += Input.GetAxis("Mouse X") * sensitivity;
            rotationY += Input.GetAxis("Mouse Y") * sensitivity;
            rotationY = Mathf.Clamp(rotationY, yMinimum, yMaximum);

            Quaternion xQuat = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuat = Quaternion.AngleAxis(rotationY, Vector3.left);

            transform.localRotation = originalRotation * xQuat * yQuat;

        }
    }

}
