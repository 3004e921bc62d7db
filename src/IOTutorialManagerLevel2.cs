/*
 * Each frame the tutorial button reads as pressed, this sets the cannon control tutorial's active
 * flag; nothing here ever clears it again.
 */
using System;
using UnityEngine;

[Serializable]
public class IOTutorialManagerLevel2 : MonoBehaviour
{
    public IOTutorialManagerLevel2()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.tutorialButton.GetComponent<IOHandleButton>().pressed)
        {
            this.cannonControlTutorial.GetComponent<IOHandleCannonControlTutorial>().cannonControlTutorialActive = true;
        }
    }

    public GameObject tutorialButton;
    public GameObject tutorialSkipButton;
    public GameObject tutorialSkipButtonChild;
    public GameObject cannonControlTutorial;
}
