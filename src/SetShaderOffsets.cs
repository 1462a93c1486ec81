/*
 * Sends GameManager's platformCurveAmount to the shared material's _QOffset vector at Start.
 */
using UnityEngine;

public class SetShaderOffsets : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sharedMaterial.SetVector("_QOffset", GameManager.instance.platformCurveAmount);
	}
}
