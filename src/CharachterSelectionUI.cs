/*
 * Lets the player browse six characters and unlock them with saved cash. The index of the shown
 * character lives in counter and is copied into StaticVariables.CharachterId, which the other
 * methods read. Unlock state is a PlayerPrefs int under StaticVariables.CharPrefs plus the index,
 * where 1 means owned. That flag drives the lock, price tag and unlock button. Buying spends
 * StaticVariables.CharacterPrice from the saved cash, and Play loads level selection only for an
 * owned character.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharachterSelectionUI : MonoBehaviour {

    public GameObject Next;
    public GameObject Previous;
    public GameObject[] Charachters;
    public GameObject CharcterLockedInst;
    public GameObject Lock;
    public GameObject PriceTag;
    public GameObject UnlockButton;
    public GameObject NotEnoughCashInst;
    public GameObject PlayButton;
    public GameObject PauseButton;
    public GameObject UpperWatchVideoButton;

    /// <summary>
    /// Index of the shown character. Previous is hidden at 0 and Next at 5, so button presses keep
    /// it within 0..5.
    /// </summary>
    int counter;
    

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
		// On entering the scene counter is 0, so Previous is hidden and the id left from an
		// earlier visit is reset to the first character.
		if(counter == 0)
        {
            Previous.SetActive(false);
            StaticVariables.CharachterId = 0;
        }
        Debug.Log("Charachter ID in start : " + StaticVariables.CharachterId);
        Debug.Log(counter);
    }
	
	// Update is called once per frame
	void Update () {
        Debug.Log("char Id" + StaticVariables.CharachterId);
    }

    public void NextButtonPressed()
    {
        Debug.Log("InsideNext");
        // Hides the current model before changing the index and then shows the new one, so only
        // the selected character stays visible. Charachters needs at least six entries, because
        // counter reaches 5.
        Charachters[counter].SetActive(false);
        counter++;
        StaticVariables.CharachterId = counter;
        Debug.Log("Charachter ID : " + StaticVariables.CharachterId);
        Charachters[counter].SetActive(true);
        Previous.SetActive(true);
        // Only the pass where i equals the id does anything, so this checks one flag. For example,
        // moving from 1 to 2 reads the key CharPrefs + 2 and shows the lock, tag and unlock button
        // unless it holds 1.
        for (int i = 0; i < 6; i++)
        {
            if (i == StaticVariables.CharachterId)
            {
                if (PlayerPrefs.GetInt(StaticVariables.CharPrefs + i) == 1)
                {
                    Lock.SetActive(false);
                    PriceTag.SetActive(false);
                    UnlockButton.SetActive(false);
                }
                else
                {
                    Lock.SetActive(true);
                    PriceTag.SetActive(true);
                    UnlockButton.SetActive(true);
                }
            }
        }
        // Hiding Next at the last index stops counter from moving past the end of the array.
        if(counter == 5)
        {
            Next.SetActive(false);
        }
    }

    public void PreviousButtonPressed()
    {
        Charachters[counter].SetActive(false);
        counter--;
        StaticVariables.CharachterId = counter;
        Debug.Log("Charachter ID : " + StaticVariables.CharachterId);
        Charachters[counter].SetActive(true);
        Next.SetActive(true);
        for (int i = 0; i < 6; i++)
        {
            if (i == StaticVariables.CharachterId)
            {
                if(PlayerPrefs.GetInt(StaticVariables.CharPrefs+i) == 1)
                {
                    Lock.SetActive(false);
                    PriceTag.SetActive(false);
                    UnlockButton.SetActive(false);
                }
                else
                {
                    Lock.SetActive(true);
                    PriceTag.SetActive(true);
                    UnlockButton.SetActive(true);
                }
            }
        }
        // At the first index Previous is hidden. Next was already shown above.
        if (counter == 0)
        {
            Previous.SetActive(false);
            Next.SetActive(true);
        }
        
    }

    /// <summary>
    /// Loads LevelSelection only when the selected character's flag is 1. Otherwise it opens the
    /// locked notice, which OkButtonCharLockedInstPressed closes.
    /// </summary>
    public void PlayButtonPressed()
    {
        for (int i = 0; i < 6; i++)
        {
            Debug.Log("i=" + i);
            if (i == StaticVariables.CharachterId)
            {
                if (PlayerPrefs.GetInt(StaticVariables.CharPrefs + i) == 1)
                {
                    SceneManager.LoadScene("LevelSelection");
                }
                else
                {
                    CharcterLockedInst.SetActive(true);
                }
            }
        }
        Debug.Log("Charachter ID in Level Selection : " + StaticVariables.CharachterId);
    }

    public void OkButtonCharLockedInstPressed()
    {
            CharcterLockedInst.SetActive(false);
    }

    public void BackButtonPressed()
    {
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Runs the same flag check as the browse buttons and is called right after a purchase so the
    /// lock UI disappears at once.
    /// </summary>
    public void UnlockClearButtons()
    {
        for (int i = 0; i < 6; i++)
        {
            if (i == StaticVariables.CharachterId)
            {
                if (PlayerPrefs.GetInt(StaticVariables.CharPrefs + i) == 1)
                {
                    Lock.SetActive(false);
                    PriceTag.SetActive(false);
                    UnlockButton.SetActive(false);
                }
                else
                {
                    Lock.SetActive(true);
                    PriceTag.SetActive(true);
                    UnlockButton.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// A purchase needs the flag at 0 and cash of at least CharacterPrice. With 300 cash and a
    /// price of 250, cash is saved as 50 and the flag is set to 1.
    /// </summary>
    public void BuyButtonPressed()
    {
        for (int i = 0; i < 6; i++)
        {
            if (i == StaticVariables.CharachterId)
            {
                if (PlayerPrefs.GetInt(StaticVariables.CharPrefs + i) == 0)
                {
                    if (PlayerPrefs.GetInt(StaticVariables.Cash) >= StaticVariables.CharacterPrice)
                    {
                        PlayerPrefs.SetInt(StaticVariables.Cash, (PlayerPrefs.GetInt(StaticVariables.Cash) - StaticVariables.CharacterPrice));
                        Debug.Log("Player Cash : " + PlayerPrefs.GetInt(StaticVariables.Cash));
                        PlayerPrefs.SetInt(StaticVariables.CharPrefs + i, 1);
                        UnlockClearButtons();
                        Debug.Log("Index at char prefs" + i +" : " + PlayerPrefs.GetInt(StaticVariables.CharPrefs + i));
                    }
                    else
                    {
                        // When cash is short, Play, Pause and the upper watch-video button are
                        // hidden while the notice is shown.
                        PlayButton.SetActive(false);
                        PauseButton.SetActive(false);
                        UpperWatchVideoButton.SetActive(false);
                        NotEnoughCashInst.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reverses the four changes made by the not-enough-cash branch of BuyButtonPressed.
    /// </summary>
    public void NotEnoughCashInstOkPressed()
    {
        PlayButton.SetActive(true);
        PauseButton.SetActive(true);
        UpperWatchVideoButton.SetActive(true);
        NotEnoughCashInst.SetActive(false);
    }
}
