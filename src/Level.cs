/*
 * Level-select button that reads saved progress from PlayerPrefs on start to decide whether this
 * level is playable, which sprite it shows and how many of its star icons are visible. When tapped
 * while selection is allowed, it hands all of its per-level spawn tuning to the StarSpawner, tells
 * the GameController to wait for a tap, and clears the shared static flag so no other level can be
 * chosen.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour
{

    public GameController gameController;
    public StarSpawner starSpawner;
    public UILabel label;

    /// <summary>
    /// Level number compared against the saved levelToOpen value; level 1 passes the first check in
    /// Start whatever the saved progress.
    /// </summary>
    public int thisLevel;
    /// <summary>
    /// Saved star total this level needs to unlock when it is the next level in line.
    /// </summary>
    public int starsToOpen;
    /// <summary>
    /// Star icons on the button: all shown for an open level, none for a later locked one, or the
    /// first N for the next level, where N is the saved star total.
    /// </summary>
    public List<Transform> Stars = new List<Transform>();
    public int starsToGather = 1;
    public float cloudRespawnTime = 1;
    public float RespawnTimeDead = 1;
    public int lifeBonusQuant = 2;
    public int maxTimeBonus = 1;

    public int maxStarsBetween = 1;                       //-- max distnce between spawn stars 
    public int maxlifesBetween = 1;                       //-- max distnce between spawn lifes
    public int maxSuperStarsBetween = 1;              //-- max distnce between spawn SuperStars
    public int maxTimesBetween = 1;                       //-- max distnce between spawn times
    public int maxRewardsBetween = 1;                   //-- max distnce between spawn Rewards

    public int starDelayMultiply = 1;
    public int lifeDelayMultiply = 1;
    public int SuperStarDelayMultiply = 1;
    public int timeDelayMultiply = 1;
    public int rewardDelayMultiply = 1;

    [Range(0, 100)]                 //--probability depnding from 100
    public float starProb = 10;
    [Range(0, 100)]
    public float lifeProb = 10;
    [Range(0, 100)]
    public float SuperStarProb = 10;
    [Range(0, 100)]
    public float timeProb = 10;
    [Range(0, 100)]
    public float rewardProb = 10;

    public int obstacle;
    public int rewardPrefab;

    public string OpenLevel = "OneLevel";

    /// <summary>
    /// Set only in Start, and stays false if no branch there opens the level; OnClick ignores taps
    /// while it is false.
    /// </summary>
    private bool levelIsOpen;
    // Use this for initialization
    void Start()
    {
        var levelSprite = GetComponent<UISprite>();
        // levelToOpen defaults to 2 when nothing is saved, so on a fresh save only level 1 opens
        // here and level 2 is handled as the next level below.
        if (thisLevel == 1 || thisLevel < PlayerPrefs.GetInt("levelToOpen", 2))
        {
            levelIsOpen = true;
            levelSprite.spriteName = OpenLevel;
            for (int iter = 0; iter < Stars.Count; iter++)
            {
                Stars[iter].renderer.enabled = true;
            }
        }
        // The next level in line opens only once the saved star total reaches starsToOpen; until
        // then it shows the open sprite but stays locked.
        if (thisLevel == PlayerPrefs.GetInt("levelToOpen", 2))
        {
            if (PlayerPrefs.GetInt("Stars") >= starsToOpen)
            {
                levelIsOpen = true;
                levelSprite.spriteName = OpenLevel;
                for (int iter = 0; iter < Stars.Count; iter++)
                {
                    Stars[iter].renderer.enabled = true;
                }
            }
            else
            {
                if (starsToOpen - PlayerPrefs.GetInt("Stars") <= 0)
                {
                    levelIsOpen = false;
                    levelSprite.spriteName = OpenLevel;
                    for (int iter = 0; iter < Stars.Count; iter++)
                    {
                        Stars[iter].renderer.enabled = false;
                    }
                }
                // Example: thisLevel 3, levelToOpen 3, starsToOpen 5 and saved Stars 2 give a
                // locked button with its first two star icons shown; with 0 saved stars nothing
                // here runs and the icons keep their scene state.
                if (PlayerPrefs.GetInt("Stars") < starsToOpen && PlayerPrefs.GetInt("Stars") > 0)
                {
                    levelIsOpen = false;
                    levelSprite.spriteName = OpenLevel;
                    var count = PlayerPrefs.GetInt("Stars");
                    for (int iter = 0; iter < count; iter++)
                    {
                        Stars[iter].renderer.enabled = true;
                    }
                }
            }
        }
        // Any level beyond the next one shows the NoLevel sprite and hides every star.
        if (thisLevel > PlayerPrefs.GetInt("levelToOpen", 2))
        {
            levelIsOpen = false;
            levelSprite.spriteName = "NoLevel";
            for (int iter = 0; iter < Stars.Count; iter++)
            {
                Stars[iter].renderer.enabled = false;
            }
        }
    }

    void OnClick()
    {
        // canChoseLevel is static and shared by every level button, so clearing it after the first
        // accepted tap blocks the others until other code sets it again.
        if (GameController.canChoseLevel && levelIsOpen)
        {
            starSpawner.SetValues(starsToGather, cloudRespawnTime, RespawnTimeDead, obstacle, rewardPrefab, lifeBonusQuant, maxTimeBonus, maxStarsBetween, maxlifesBetween, maxSuperStarsBetween, maxTimesBetween, maxRewardsBetween, starDelayMultiply, lifeDelayMultiply, SuperStarDelayMultiply, timeDelayMultiply, rewardDelayMultiply, starProb, lifeProb, SuperStarProb, timeProb, rewardProb, thisLevel);
            gameController.waitingTap();
            GameController.canChoseLevel = false;
        }
    }
}
