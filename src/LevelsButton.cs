/*
 * Shows which level buttons are unlocked and starts the chosen mission. OpenLevels reads the
 * unlocked count for the current Utilities.Mode from PlayerPrefs and restyles each button. Each
 * PlayLevel_n handler checks that count. If the level is open, it sets Utilities.MissionNumber and
 * loads the scene for the mode through OpenLevel; if not, it shakes its locked button.
 */
using UnityEngine;


public class LevelsButton : MonoBehaviour
{
    public Transform[] LevelButtons;
    /// <summary>
    /// Number of levels unlocked in the current mode. It stays 0 until OpenLevels runs, so before
    /// then every PlayLevel_2 to PlayLevel_10 call only shakes its button.
    /// </summary>
    private int unlocked;
    public GameObject LoadingPanel;

	void Start () {
	
	}

    public void OpenLevels()
    {
       // The key includes the mode name, so each mode keeps its own count. A missing key gives 1,
       // which leaves only level 1 open.
       unlocked = PlayerPrefs.GetInt("UnLockedLevels" + Utilities.Mode, 1);

       // Button i stands for level i+1, and button 0 is never restyled because level 1 is always
       // playable. With unlocked 3, buttons 1 and 2 show their labels and buttons 3 onward get the
       // lock sprite.
       for (int i = 1; i < unlocked && i < LevelButtons.Length; ++i)
       {
           LevelButtons[i].Find("Label").gameObject.SetActive(true);
           LevelButtons[i].GetComponent<UIButton>().normalSprite = "level circle";
       }

       // If unlocked is at least the button count, this loop does nothing.
       for (int i = unlocked; i < LevelButtons.Length; ++i)
       {
           LevelButtons[i].Find("Label").gameObject.SetActive(false);
           LevelButtons[i].GetComponent<UIButton>().normalSprite = "lock circle";
       }
    }
	
	
	void Update () {
	
	}


    private void OpenLevel()
    {
        LoadingPanel.SetActive(true);

        // The mode string picks the scene; any mode other than Agility or House loads CityMission.
        if (Utilities.Mode == "Agility")
        {
            Application.LoadLevel("AgilityMission");
        }
        else if (Utilities.Mode == "House")
        {
            Application.LoadLevel("InHouseMissions");
        }
        else
        {
            // Mission 4 gives 12 smashable objects.
            Utilities.SmashableObjects = Utilities.MissionNumber * 3;
            Application.LoadLevel("CityMission");
        }
    }

    /// <summary>
    /// Level 1 has no unlock check.
    /// </summary>
    public void PlayLevel_1()
    {
        Utilities.MissionNumber = 1;
        OpenLevel();
    }

    public void PlayLevel_2()
    {
        // Level n opens only when unlocked exceeds n-1, so unlocked 2 permits levels 1 and 2.
        // Otherwise the button at index n-1 is shaken about z for half a second.
        if (unlocked > 1)
        {
            Utilities.MissionNumber = 2;
            OpenLevel();
        }

        else
        {
            iTween.ShakeRotation(
                   LevelButtons[1].gameObject,
                   iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_3()
    {
        if (unlocked > 2)
        {
            Utilities.MissionNumber = 3;
            OpenLevel();
        }



        else
        {
            iTween.ShakeRotation(
                  LevelButtons[2].gameObject,
                  iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_4()
    {
        if (unlocked > 3)
        {
            Utilities.MissionNumber = 4;
            OpenLevel();
        }



        else
        {
            iTween.ShakeRotation(
                  LevelButtons[3].gameObject,
                  iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_5()
    {
        if (unlocked > 4)
        {
            Utilities.MissionNumber = 5;
            OpenLevel();
        }



        else
        {
            iTween.ShakeRotation(
                  LevelButtons[4].gameObject,
                  iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_6()
    {
        if (unlocked > 5)
        {
            Utilities.MissionNumber = 6;
            OpenLevel();
        }


        else
        {
            iTween.ShakeRotation(
                 LevelButtons[5].gameObject,
                 iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_7()
    {
        if (unlocked > 6)
        {
            Utilities.MissionNumber = 7;
            OpenLevel();
        }


        else
        {
            iTween.ShakeRotation(
                 LevelButtons[6].gameObject,
                 iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_8()
    {
        if (unlocked > 7)
        {
            Utilities.MissionNumber = 8;
            OpenLevel();
        }


        else
        {
            iTween.ShakeRotation(
                 LevelButtons[7].gameObject,
                 iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_9()
    {
        if (unlocked > 8)
        {
            Utilities.MissionNumber = 9;
            OpenLevel();
        }


        else
        {
            iTween.ShakeRotation(
                 LevelButtons[8].gameObject,
                 iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }

    public void PlayLevel_10()
    {
        if (unlocked > 9)
        {
            Utilities.MissionNumber = 10;
            OpenLevel();
        }


        else
        {
            iTween.ShakeRotation(
                 LevelButtons[9].gameObject,
                 iTween.Hash("z", 45, "time", .5f, "amount", new Vector3(0, 0, 10)));
        }
    }
}
