/*
 * Drives the in-game buttons: pausing and resuming in the on-foot and in-car modes, the
 * level-complete flow, and scene changes. Pausing hides the HUD and the mode's controls, shows
 * that mode's pause screen and sets Time.timeScale to 0. Each resume method undoes exactly what
 * its matching pause method changed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
	public GameObject PauseScreenOnFoot;
	public GameObject PauseScreenInCar;
	public GameObject CommonControls;
	public GameObject CarControls;
	public GameObject JoystickBackGround;
	public GameObject JoyStickKnob;
	public GameObject JumpStick;
	public GameObject Timer;
	public GameObject CashDisplay;
	public GameObject LevelCompleteScreen;
	public GameObject CashAwardedInst;

	// Use this for initialization
	void Start()
	{
		// Time.timeScale carries over between scenes, so resetting it here keeps a scene reached
		// from a paused screen from starting frozen.
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update()
	{	
    }
	public GameObject Accelerator;
    /// <summary>
    /// Calls the four release (Up) handlers of the TruckControls on Accelerator in turn, looking up
    /// the component again for each call.
    /// </summary>
    public void ResetCar()
    {
        Accelerator.GetComponent<TruckControls>().OnBrakeUpPressed();
        Accelerator.GetComponent<TruckControls>().OnUpPressed();
        Accelerator.GetComponent<TruckControls>().OnRightUpPressed();
        Accelerator.GetComponent<TruckControls>().OnLeftUpPressed();
    }
    public void PauseButtonOnFoot()
	{
		PauseScreenOnFoot.SetActive(true);
		Timer.SetActive(false);
		CashDisplay.SetActive(false);
		Time.timeScale = 0;
		// On foot the joystick and jump visuals are hidden by disabling their Image components, so
		// those objects stay active while invisible.
		JoystickBackGround.GetComponent<Image>().enabled = false;
		JoyStickKnob.GetComponent<Image>().enabled = false;
		JumpStick.GetComponent<Image>().enabled = false;
		CommonControls.SetActive(false);
	}
	/// <summary>
	/// In the car the whole CarControls object is deactivated instead of single images.
	/// </summary>
	public void PauseButtonInCar()
	{
		Timer.SetActive(false);
		CashDisplay.SetActive(false);
		PauseScreenInCar.SetActive(true);
		Time.timeScale = 0;
		CarControls.SetActive(false);
	}

	public void ResumeButtonOnFoot()
	{
		PauseScreenOnFoot.SetActive(false);
		Timer.SetActive(true);
		CashDisplay.SetActive(true);
		Time.timeScale = 1;
		JoystickBackGround.GetComponent<Image>().enabled = true;
		JoyStickKnob.GetComponent<Image>().enabled = true;
		JumpStick.GetComponent<Image>().enabled = true;
		CommonControls.SetActive(true);
		
	}
	public void ResumeButtonInCar()
	{
		Timer.SetActive(true);
		CashDisplay.SetActive(true);
		Time.timeScale = 1;
		PauseScreenInCar.SetActive(false);
		CarControls.SetActive(true);
	}

	/// <summary>
	/// Swaps the cash-award notice for the level-complete screen.
	/// </summary>
	public void CashAwardedInstOkPressed()
	{
		CashAwardedInst.SetActive(false);
		LevelCompleteScreen.SetActive(true);
	}

	/// <summary>
	/// "Next level" returns to the character selection scene rather than loading a level directly.
	/// </summary>
	public void NextLevelButtonPressed()
	{
		SceneManager.LoadScene("CharachterSelection");
	}
	
	public void RestartButton()
	{
		SceneManager.LoadScene("GamePlay");
	}
	public void HomeButton()
	{
		SceneManager.LoadScene("MainMenu");
	}

}
