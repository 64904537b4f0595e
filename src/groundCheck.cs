/*
 * Holds a ground-check transform and layer mask; FixedUpdate does nothing.
 */
using UnityEngine;

public class groundCheck : MonoBehaviour {

	public Transform GroundCheck1;
	public LayerMask ground_layers;
	
	void FixedUpdate () {

	}
}
