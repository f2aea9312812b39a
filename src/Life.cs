/*
 * Shows the player's lives as the child icons of this object and hides them from the first one
 * onward as lives are lost. The static currentLife holds the index of the last hidden icon and
 * outlives this object, and Update turns it into the canDecrease and canIncrease flags each frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Life : MonoBehaviour
{
    public static bool canIncrease;

    /// <summary>
    /// -1 means no icon is hidden; decreaseLives raises it and increaseLife lowers it.
    /// </summary>
    public static int currentLife = -1;
    public static bool canDecrease = true;
    public List<Transform> Lives = new List<Transform>();
    // Use this for initialization
    void Start()
    {
        foreach (Transform childImage in transform)
        {
            Lives.Add(childImage);
        }
        if (currentLife >= Lives.Count - 1)
        {
            currentLife = -1;
        }
        for (int i = 0; i <= currentLife; i++)
        {
            Lives[i].renderer.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With three icons, canDecrease turns false at currentLife 1, when one icon is still
        // visible.
        if (currentLife >= Lives.Count - 2)
        {
            canDecrease = false;
        }
        else
        {
            canDecrease = true;
        }
        if (currentLife >= 0)
        {
            canIncrease = true;
        }
        else
        {
            canIncrease = false;
        }
    }


    public void decreaseLives()
    {
        currentLife += 1;
        for (int i = 0; i <= currentLife; i++)
        {
            Lives[i].renderer.enabled = false;
        }

    }
    public void increaseLife()
    {
        // Needs currentLife of at least 0, which is what canIncrease reports; it reshows the icon
        // before stepping the index back.
        Lives[currentLife].renderer.enabled = true;
        currentLife -= 1;
    }



}
