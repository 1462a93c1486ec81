using UnityEngine;
using UnityEngine.SceneManagement ;
using UnityEngine.UI ;

public class GameOverPopupScript : MonoBehaviour {

    public static GameOverPopupScript instance;
    public Text scoreText ;
    bool scoreUpdated ;

    void Awake () {
        instance = this ;
    }
	
	// Use this for initialization
	void Start () {
        scoreText.text = GamePlayGUI.instance.scoreText.text ;
	}


    /// <summary>
    /// Copies the score every frame so the popup keeps matching the gameplay score text after it
    /// first appears.
    /// </summary>
    void Update () {
        scoreText.text = GamePlayGUI.instance.scoreText.text;

    }

    //click callbacks
    public void RestartButtonClicked () {
        SoundFxManager.instance.buttonTapSound.Play();
        // Reloading by build index restarts whichever scene is current, not a fixed scene name.
        SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
    }

    //click callbacks
    public void mainmenubuttonclicked () {
        SoundFxManager.instance.buttonTapSound.Play();
        Application.LoadLevel (0);
    }

    //click callbacks
    public void SaveMeButtonClicked () {
        // A key is spent to revive the player; with no key nothing happens.
        if (PlayerPrefs.GetInt("KeysCount") > 0) {
            PlayerPrefs.SetInt("KeysCount", PlayerPrefs.GetInt("KeysCount") - 1);
            gameObject.SetActive(false);
            Game.SaveGame();
        }
    }
}
