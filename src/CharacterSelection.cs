/*
 * Runs the main-menu character picker. Start shows the character stored under "SelectedCharacter"
 * in both the preview set and the main-menu set. Me and Back swap between the menu and the
 * character panel. ShowCharacter previews one character and toggles the Select and Selected
 * buttons, and SelectCharacter saves which preview is active. Both arrays are indexed by the same
 * stored integer, so each must be long enough for any saved index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour
{

    public static CharacterSelection instance;

    public GameObject   SelectBtn;
    public GameObject   SelectedBtn;
    public GameObject titleImage;
    public GameObject MePanel;
    public GameObject[] Characters;
    public GameObject[] MainMenuCharacters;
    public GameObject SelectionButton;
    public GameObject MeBtn;
    public GameObject MissionBtn;
    public GameObject CharacterCamera;
    public GameObject TapToStart;
    public GameObject Canvas1;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start ()
    {
	    // GetInt returns 0 for a missing key, so on a fresh install the first element is shown.
	    Characters[PlayerPrefs.GetInt("SelectedCharacter")].SetActive(true);
        MainMenuCharacters[PlayerPrefs.GetInt("SelectedCharacter")].SetActive(true);
        SelectedBtn.SetActive(true);

    }

    public void Me()
    {
        MainMenuSounds.instance.TapButtonSound.Play();
        TapToStart.SetActive(false);
        CharacterCamera.SetActive(true);
        MePanel.SetActive(true);
        MeBtn.SetActive(false);
        MissionBtn.SetActive(false);
        titleImage.SetActive(false);
        Canvas1.SetActive(false);
    }

    public void Back() {
        MainMenuSounds.instance.TapButtonSound.Play();
        TapToStart.SetActive(true);
        CharacterCamera.SetActive(false);
        MeBtn.SetActive(true);
        MissionBtn.SetActive(true);
        MePanel.SetActive(false);
        titleImage.SetActive(true);
        Canvas1.SetActive(true);

    }

    public void ShowCharacter(int index) {

        // Previews are cleared only when the requested one is hidden, leaving exactly one active;
        // clicking the visible one skips this.
        if (!Characters[index].activeSelf)
        {
            for (int a = 0; a < Characters.Length; a++)
            {
                Characters[a].SetActive(false);
            }
            Characters[index].SetActive(true);
        }
        ScrollController.instance.otherCharacterClicked(index);
       // Selected appears only when the visible preview is the saved one; for example, with 2
       // saved, ShowCharacter(1) shows Select.
       if(Characters[PlayerPrefs.GetInt("SelectedCharacter")].activeSelf)
        {
            SelectedBtn.SetActive(true);
            SelectBtn.SetActive(false);
        }
       else
        {
            SelectBtn.SetActive(true);
            SelectedBtn.SetActive(false);
        }
    }

	public void SelectCharacter ()
	{
	    MainMenuSounds.instance.TapButtonSound.Play();
        // If several previews are active, the last active index is the one saved.
        for (int a = 0; a < Characters.Length; a++)
        {
            if (Characters[a].activeSelf)
            {
                PlayerPrefs.SetInt("SelectedCharacter", a);
                SelectedBtn.SetActive(true);
            }
        }
        // All main-menu characters are hidden first, so only the newly saved one remains visible.
        for (int a = 0; a < MainMenuCharacters.Length; a++)
        {
            MainMenuCharacters[a].SetActive(false);
        }
        MainMenuCharacters[PlayerPrefs.GetInt("SelectedCharacter")].SetActive(true);
    }
}
