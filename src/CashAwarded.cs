using UnityEngine;
using UnityEngine.UI;

public class CashAwarded : MonoBehaviour {

    public Text CashAward;

    int TargetValue;

    int CurrentValue;

    // Use this for initialization
    void Start () {
        TargetvaluesSet();
        // The reward is banked once in Start, before the count-up shows it. A levelId outside 1 to
        // 10 leaves TargetValue at 0 and adds nothing.
        PlayerPrefs.SetInt(StaticVariables.Cash,(PlayerPrefs.GetInt(StaticVariables.Cash) + TargetValue));
	}
	
	// Update is called once per frame
	void Update () {
		// Counts up by 2 per frame while that stays within the target; the else branch ends on it.
		// For 75 the text reads 72, 74, then 75.
		if(CurrentValue + 2 <= TargetValue)
        {
            CurrentValue += 2;
        }
        else
        {
            CurrentValue = TargetValue; 
        }
        CashAward.text = CurrentValue.ToString();
        
    }

    public void TargetvaluesSet()
    {
        switch (StaticVariables.levelId)
        {
            case 1:
                TargetValue = 50;
                break;
            case 2:
                TargetValue = 75;
                break;
            case 3:
                TargetValue = 100;
                break;

            case 4:
                TargetValue = 125;
                break;

            case 5:
                TargetValue = 150;
                break;

            case 6:
                TargetValue = 175;
                break;

            case 7:
                TargetValue = 200;
                break;

            case 8:
                TargetValue = 200;
                break;

            case 9:
                TargetValue = 200;
                break;

            case 10:
                TargetValue = 200;
                break;
        }
    }
}
