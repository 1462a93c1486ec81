/*
 * Three seconds after Start it fades to the scene named by levelToLoad through sceneFader. Play
 * and Quit can also be bound to buttons.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public SceneFader sceneFader;
    public string levelToLoad = "Main Menu";

   

    // Use this for initialization
    void Start ()
        {
            
            Invoke("Play", 3);
	    }

//------------------------------PLAY------------------------
    public void Play()
    {
        sceneFader.FadeTo(levelToLoad);
    }
//-----------------------------------------------------------
    public void Quit()
    {
        Application.Quit();
    }




}
