using UnityEngine;

public class MyButtonScript : MonoBehaviour {

    //class to call on button click
    public MonoBehaviour scriptToCall;
    //method to call of the specified class
    public string methodToInvoke;
    public AudioSource soundOnClick ;

	// Use this for initialization
	void Start () {
	}

    void OnMouseDown () {
        if (scriptToCall == null)
            return;
        if (soundOnClick != null)
            soundOnClick.Play();
        // The 0.2 second delay lets the click sound start before the target method runs;
        // methodToInvoke must name a method on scriptToCall.
        scriptToCall.Invoke(methodToInvoke, 0.2f);
    }
}
