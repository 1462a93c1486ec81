/*
 * Prepares the main menu and starts gameplay. On the first run it grants one key, then starts
 * awards, shows an interstitial and hides the banner. PlayButtonClicked shows a loading image and
 * loads the "Game Play" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement ;

public class MainMenuScreen : MonoBehaviour
{
    public static MainMenuScreen instance;
    public GameObject LoadingImage ;
    public GameObject characters;
    public RectTransform awardPanelContentObjMain;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        if(PlayerPrefs.GetInt("PlayedForFirstTime") == 0)
        {
            // Setting the flag to 1 keeps the free key from being granted again on later launches.
            PlayerPrefs.SetInt("PlayedForFirstTime", 1);
            PlayerPrefs.SetInt("KeysCount", PlayerPrefs.GetInt("KeysCount") + 1);
        }

        AwardsScripts.instance.AwardsStart();
        ConsoliAds.Instance.ShowInterstitial(0);
        ConsoliAds.Instance.HideBanner();
    }


    public void PlayButtonClicked ()
    {
        characters.SetActive(false);
        MainMenuSounds.instance.TapButtonSound.Play();
        LoadingImage.SetActive(true);
        SceneManager.LoadScene("Game Play");
    }
}
