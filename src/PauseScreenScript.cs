/*
 * Slides a pause panel on and off screen with iTween and routes its buttons. Start parks the panel
 * at (-20,0,3), and BringItForward snaps it to a local position before easing it to (-20,20,2).
 * The resume, restart and main-menu handlers slide it away, call GameManager or GamePlayGUI by
 * method name, and destroy it after one second. Each move first sets iTween's shared default ease
 * type, which later tweens also pick up.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour {

    public static PauseScreenScript instance;

    // Use this for initialization
    void Start () {
        // Assigned in Start rather than Awake, so instance stays null until this panel's first
        // frame.
        instance = this;
        transform.position = new Vector3(-20, 0, 3);
	}
	

    internal void BringItForward () {
        iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
        transform.localPosition = new Vector3(6, 0, 2);

        iTween.MoveTo (gameObject, new Vector3(-20, 20, 2), .8f);
    }

    internal void SendItBack () {
        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo (gameObject, new Vector3(-14, 20, 2), .8f);
    }

    void ResumeButtonClicked () {
        SendItBack();
        GameManager.instance.Invoke("ShowAllPlayingObjects", .5f);
        // Play resumes at once, while the objects reappear half a second later.
        Game.gameState = Game.GameState.Playing;
        DestroyPauseScreen();
    }

    void RestartButtonClicked () {
        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo (gameObject, new Vector3(-26, 20, 2), .8f);
        GamePlayGUI.instance.Invoke("RestartButtonClicked", 0);

        DestroyPauseScreen();
    }

    void MainMenuButtonClicked () {
        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo (gameObject, new Vector3(-26, 20, 2), .8f);
        GamePlayGUI.instance.Invoke("MainMenuButtonClicked", 1);

        DestroyPauseScreen();

    }

    void DestroyPauseScreen () {
        // The one-second delay lets the 0.8-second slide finish before removal.
        Destroy (gameObject, 1);
    }
}
