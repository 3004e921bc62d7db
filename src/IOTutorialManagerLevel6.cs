/*
 * Keeps the skip button's visible child in step with two rotating-reflector control tutorials:
 * shown while either is active, hidden otherwise. A skip press clears both tutorials' active
 * flags. The visibility check runs after that in the same Update, so the child is hidden in the
 * same frame as the press.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public partial class IOTutorialManagerLevel6 : MonoBehaviour
{
    public IOTutorialManagerLevel6()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.tutorialSkipButton.GetComponent<IOHandleButton>().pressed)
        {
            this.DeactivateTutorialSkipButton();
            this.rotatingReflectorControlTutorial1.GetComponent<IOHandleRotatingReflectorControlTutorial>().
            rotatingReflectorControlTutorialActive = false;
            this.rotatingReflectorControlTutorial2.GetComponent<IOHandleRotatingReflectorControlTutorial>().
            rotatingReflectorControlTutorialActive = false;
        }

        // Checked every frame, so the child follows changes to these flags made anywhere else.
        if (this.rotatingReflectorControlTutorial1.GetComponent<IOHandleRotatingReflectorControlTutorial>().
            rotatingReflectorControlTutorialActive ||
            this.rotatingReflectorControlTutorial2.GetComponent<IOHandleRotatingReflectorControlTutorial>().
            rotatingReflectorControlTutorialActive)
        {
            this.ActivateTutorialSkipButton();
        }
        else
        {
            this.DeactivateTutorialSkipButton();
        }
    }

    /// <summary>
    /// The skip button's visible part is shown while a reflector tutorial can be skipped.
    /// </summary>
    public virtual void ActivateTutorialSkipButton()
    {
        this.tutorialSkipButtonChild.SetActive(true);
    }

    /// <summary>
    /// Only the child is hidden; the skip button object itself stays as it is.
    /// </summary>
    public virtual void DeactivateTutorialSkipButton()
    {
        this.tutorialSkipButtonChild.SetActive(false);
    }

    public GameObject tutorialButton;
    public GameObject tutorialSkipButton;
    public GameObject tutorialSkipButtonChild;
    public GameObject rotatingReflectorControlTutorial1;
    public GameObject rotatingReflectorControlTutorial2;
}
