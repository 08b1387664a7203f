using UnityEngine;

public class SlowSmooth : MonoBehaviour {

    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance;
    // the height we want the camera to be above the target
    public float height;
    public float heightDamping;
    public float rotationDamping;

    // Use for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        Vector3 wantedPosition = target.position;

        // A very slow drift towards the target; the distance and height fields are not used here.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * 0.01f);
    }
}
