/*
 * Makes this object's Animation loop from the start.
 */
using UnityEngine;

public class TempAnimation : MonoBehaviour {

	void Start () {
		transform.GetComponent<Animation>().wrapMode = WrapMode.Loop;
	}
	
	void Update () {
	
	}
}
