/*
 * Switches between the awards and characters panels: each button plays the tap sound, hides the
 * other panel and shows its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class MePanelScript : MonoBehaviour
{
    public GameObject AwardsPanel, CharactersPanel;

    public RectTransform awardPanelContentPanel;

	public void AwardsBtn()
    {
		MainMenuSounds.instance.TapButtonSound.Play();
        CharactersPanel.SetActive(false);
        AwardsPanel.SetActive(true);
    }

	public void CharactersBtn()
    {
		MainMenuSounds.instance.TapButtonSound.Play();
        AwardsPanel.SetActive(false);
        CharactersPanel.SetActive(true);
    }
}
