// Replacement for the engine's standard asset SmoothFollow (a camera script), which no registry
// serves: with a target, it eases the camera towards a point `distance` behind the target and `height`
// above it, and looks at the target; with no target it stays.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 3.0f;

	void LateUpdate()
	{
		if (!target)
			return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
