/*
 * Activates the player object chosen by StaticVariables.CharachterId and then turns UI button
 * presses and releases into shared static values. Most values live in StaticVariables1, while left
 * and right use StaticVariables.LeftRight. Each press handler sets one value and its release
 * handler clears it. Direction buttons write 1, -1 or 0. Attack is a timed pulse instead.
 */
using UnityEngine;

public class TouchControlScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake from the chosen player. It keeps its Inspector value when the id is outside
    /// 0..5.
    /// </summary>
    public HeroCtrl cntrlScript;
    public GameObject[] players;


    /// <summary>
    /// Runs in Awake so the chosen player is active before any Start runs. For example, id 4
    /// activates players[4] and takes its HeroCtrl, so players needs an entry for every id used.
    /// </summary>
    void Awake()
    {
        if (StaticVariables.CharachterId == 0)
        {
            players[0].SetActive(true);
            cntrlScript = players[0].GetComponent<HeroCtrl>();
        }else if(StaticVariables.CharachterId == 1)
        {
            players[1].SetActive(true);
            cntrlScript = players[1].GetComponent<HeroCtrl>();
        }else if(StaticVariables.CharachterId == 2)
        {
            players[2].SetActive(true);
            cntrlScript = players[2].GetComponent<HeroCtrl>();
        }
        if (StaticVariables.CharachterId == 3)
        {
            players[3].SetActive(true);
            cntrlScript = players[3].GetComponent<HeroCtrl>();
        }
        else if (StaticVariables.CharachterId == 4)
        {
            players[4].SetActive(true);
            cntrlScript = players[4].GetComponent<HeroCtrl>();
        }
        else if (StaticVariables.CharachterId == 5)
        {
            players[5].SetActive(true);
            cntrlScript = players[5].GetComponent<HeroCtrl>();
        }

    }
    


    /// <summary>
    /// Called by name through Invoke from Attack, so renaming it would stop the flag from clearing.
    /// </summary>
    void attackend()
    {
        StaticVariables1.doAtk1Down = false;
    }


    public void Attack()
    {
        StaticVariables1.doAtk1Down = true;
        // Invoke follows scaled time, so while timeScale is 0 the flag stays true until play
        // resumes. A second press within 0.5 s is cleared by the first scheduled call.
        Invoke("attackend", 0.5f);
    }

    public void Attack2Down()
    {
        StaticVariables1.doAtk1DownAnim2 = true;
    }

    public void Attack2Up()
    {
        StaticVariables1.doAtk1DownAnim2 = false;
    }

    public void SwordDOWNMethod()
    {
        StaticVariables1.Sword = true;
    }
    public void SwordUPMethod()
    {
        StaticVariables1.Sword = false;
    }

    public void JUMPDOWNMethod()
    {
        
        StaticVariables1.JumpBool = true;
      
    }
    public void JUMPUPMethod()
    {
        StaticVariables1.JumpBool = false;
    }

    public void CLIMBDOWNMethod()
    {
        StaticVariables1.climbBool = true;
    }
    public void CLIMBUPMethod()
    {
        StaticVariables1.climbBool = false;
    }

    public void CLIMB_SHORT_DOWNMethod()
    {
        StaticVariables1.climbBoolShort = true;
    }
    public void CLIMB_SHORT_UPMethod()
    {
        StaticVariables1.climbBoolShort = false;
    }
    /// <summary>
    /// Up and Down share one value: pressing writes 1 or -1, and releasing either button writes 0.
    /// </summary>
    public void UpButtonDOWNMethod()
    {
        StaticVariables1.ForwardBAckWard = 1;
    }
    public void UpButtonUPMethod()
    {
        StaticVariables1.ForwardBAckWard = 0;
    }
    public void DownButtonDOWNMethod()
    {
        StaticVariables1.ForwardBAckWard = -1;
    }
    public void DownButtonUPMethod()
    {
        StaticVariables1.ForwardBAckWard = 0;
    }
    /// <summary>
    /// Left and Right write StaticVariables.LeftRight using the same 1, -1 and 0 scheme.
    /// </summary>
    public void RightButtonDOWNMethod()
    {
        StaticVariables.LeftRight = 1;
    }
    public void RightButtonUPMethod()
    {
        StaticVariables.LeftRight = 0;
    }
    public void LeftButtonDOWNMethod()
    {
        StaticVariables.LeftRight = -1;
    }
    public void LeftButtonUPMethod()
    {
        StaticVariables.LeftRight = 0;
    }

    // Update is called once per frame
    void Update()
    { 
    }
}
