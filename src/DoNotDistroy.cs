using UnityEngine;

public class DoNotDistroy : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across scene loads from its Start onward.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
