using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

    public float loadingTime;
    public Image loadingBar;
 
    // Use this for initialization
    void Start ()
    {
        loadingBar.fillAmount = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Adds 1/loadingTime every second, so the bar fills in loadingTime seconds. With
        // loadingTime at 0 the step is infinite.
        if (loadingBar.fillAmount <= 1)
        {
            loadingBar.fillAmount += 1f / loadingTime * Time.deltaTime;
        }
	}
   
}
