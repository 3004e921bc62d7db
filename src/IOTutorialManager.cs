/*
 * Runs a scripted tutorial as a state machine on tutorialMode, from 0 up to 9. Update steps it
 * once per frame, driven by presses on linked buttons, real-time delays and the justSnapped flag
 * of the engine on the object tagged TheGame. RunTutorial and StopTutorial show and hide pages by
 * setting the active flag of every tagged item whose tutorial and page numbers match. Pause and
 * UnPause set flags on the IOMainGameEngine3 of this object. Two side tutorials, 6 and 7, fire
 * once each from game state in any mode, and Start must fill the item list before Update runs.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public partial class IOTutorialManager : MonoBehaviour
{
	public IOTutorialManager()
	{
		this.tutorialActive = true;
	}

	public virtual void Start()
	{
		// Read once: FindGameObjectsWithTag returns only active objects, so items that are
		// inactive now or tagged later are never shown, hidden or moved by this manager.
		this.tutorialItem = GameObject.FindGameObjectsWithTag("TutorialItem");

		this.justStarted = true;
		this.tutorialActive = true;
		this.tutorialSkipButtonActive = false;

		// Only mode 4 reads this, for the engine's justSnapped flag.
		this.theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		if (this.tutorialActive)
		{
			// An inventory press at any time before mode 2 marks tutorial 1 as skipped, so mode 2
			// goes straight on to mode 3.
			if (this.inventoryButton.GetComponent<IOHandleButton>().pressed)
			{
				this.inventoryTutorialSkipped = true;
			}

			// The modes are separate ifs, not else-ifs, so a block that changes tutorialMode lets
			// the next mode's block run in the same frame with the same button state.
			if (this.tutorialMode == 0)
			{
				if (this.justStarted)
				{
					if (Input.GetMouseButtonDown(0))
					{
						this.StartTutorialSequence();
					}
				}
				else
				{
					// Real time is not scaled by Time.timeScale, so these delays are wall-clock
					// seconds; here the continue prompt (tutorial 0, page 1) appears 2 s after the
					// first page.
					if (!(Time.realtimeSinceStartup - this.timeWhenTutorial0Page0Ended < 2))
					{
						this.RunTutorial(0, 1);
					}

					// A press ends the first page at any time, even before the continue prompt has
					// appeared.
					if (this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
					{
						this.tutorialMode = 1;
						this.StopTutorial(0, 0);
						this.StopTutorial(0, 1);
						this.timeWhenTutorial0Page1Ended = Time.realtimeSinceStartup;
					}
				}
			}
			
			if (this.tutorialMode == 1)
			{
				this.RunTutorial(0, 2);

				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial0Page1Ended < 2))
				{
					this.RunTutorial(0, 1);
				}

				// This block runs in the same frame as the press that entered mode 1, so without
				// the 1 s gate that same press would end page 2 at once.
				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial0Page1Ended < 1) && this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					// Play resumes here, and the same frame falls through into mode 2, which
					// starts counting waitAfterTutorial0.
					UnPause();
					this.tutorialMode = 2;
					this.StopTutorial(0, 1);
					this.StopTutorial(0, 2);
				}
			}
			
			if (this.tutorialMode == 2)
			{
				// Unlike the other timers this uses scaled deltaTime, so it follows
				// Time.timeScale; only ResetTutorial clears it.
				this.waitAfterTutorial0 += Time.deltaTime;
				
				// wait x seconds before next state
				if (!(this.waitAfterTutorial0 < 0.5f))
				{
					// Tutorial 1 is shown every frame until the inventory is pressed; if it was
					// pressed earlier, tutorial 1 never appears.
					if (!this.inventoryTutorialSkipped)
					{
						this.RunTutorial(1, 0);
					}
					else
					{
						this.tutorialMode = 3;
						this.timeWhenTutorial1Page0Ended = Time.realtimeSinceStartup;
					}

					if (this.inventoryButton.GetComponent<IOHandleButton>().pressed)
					{
						this.StopTutorial(1, 0);
						this.tutorialMode = 3;
						this.timeWhenTutorial1Page0Ended = Time.realtimeSinceStartup;
					}
				}
			}

			if (this.tutorialMode == 3)
			{
				// Half a second after tutorial 1 ends, play is paused and tutorial 2 is shown with
				// its items on the Default layer so raycasts hit them; this repeats every frame in
				// mode 3.
				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial1Page0Ended < 0.5f))
				{
					this.Pause();

					this.RunTutorial(2, 0);
					this.ActivateCollider(2, 0, true);
				}

				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial1Page0Ended < 4))
				{
					this.RunTutorial(0, 1);
				}				
				
				// No time gate here, so a continue press ends mode 3 even before tutorial 2
				// appears; leaving puts its items back on Ignore Raycast.
				if (this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.UnPause();
			
					this.tutorialMode = 4;
					this.StopTutorial(0, 1);
					this.StopTutorial(2, 0);
					this.ActivateCollider(2, 0, false);
				}
			}

			if (this.tutorialMode == 4)
			{
				// Each frame with justSnapped set re-pauses and restarts the timer, so repeated
				// snaps push back both the 1 s and the 2 s waits.
				if (this.theGame.GetComponent<IOMainGameEngine3>().justSnapped)
				{
					this.Pause();

					this.RunTutorial(3, 0);
					this.tutorial3Activated = true;
					this.timeWhenTutorial3Activated = Time.realtimeSinceStartup;
				}

				if (this.tutorial3Activated)
				{
					if (!(Time.realtimeSinceStartup - this.timeWhenTutorial3Activated < 2))
					{
						this.RunTutorial(0, 1);
					}		
					
					if (!(Time.realtimeSinceStartup - this.timeWhenTutorial3Activated < 1) && this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
					{
						this.tutorialMode = 5;
						this.UnPause();
	
						this.StopTutorial(3, 0);
						this.StopTutorial(0, 1);
					}
				}
			}

			if (this.tutorialMode == 5)
			{
				// Tutorial 4 appears on an inventory press, and only after that does a wide-angle
				// view press move on to mode 6.
				if (this.inventoryButton.GetComponent<IOHandleButton>().pressed)
				{
					this.RunTutorial(4, 0);
					this.tutorial4Activated = true;
				}

				if (this.tutorial4Activated && this.wideAngleViewButton.GetComponent<IOHandleButton>().pressed)
				{
					this.StopTutorial(4, 0);
					
					this.tutorialMode = 6;
					this.timeWhenTutorial5Activated = Time.realtimeSinceStartup;
				}
			}

			// The time check keeps this block idle unless mode 6 was entered through mode 5, which
			// stamps the time.
			if (this.tutorialMode == 6 && this.timeWhenTutorial5Activated != 0)
			{
				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial5Activated < 0.5f))
				{
					this.Pause();
					this.RunTutorial(5, 0);
				}
				
				if (this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.tutorialMode = 7;
				
					this.StopTutorial(5, 0);
					
					this.timeWhenTutorial51Activated = Time.realtimeSinceStartup;
				}
			}

			if (this.tutorialMode == 7)
			{
				this.RunTutorial(5, 1);

				// Pages 1 and 2 of tutorial 5 each need 1 s before a continue press counts, for
				// the same same-frame reason as in mode 1.
				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial51Activated < 1) && this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.tutorialMode = 8;
					this.StopTutorial(5, 1);
					this.timeWhenTutorial52Activated = Time.realtimeSinceStartup;
				}
			}

			if (this.tutorialMode == 8)
			{
				this.RunTutorial(5, 2);

				if (!(Time.realtimeSinceStartup - this.timeWhenTutorial52Activated < 1) && this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.tutorialMode = 9;
					this.StopTutorial(5, 2);

					this.UnPause();
					
					// A nonzero platform time means tutorial 6 has already fired; the skip
					// button's pressed flag is then set, as the final shutdown also does.
					if (this.timePlatformTutorialActivated != 0)
					{
						this.tutorialSkipButton.GetComponent<IOHandleButton>().pressed = true;
					}
				}
			}

			// Checked every frame in every mode until it fires once.
			if (!this.platformTutorialRanOnce)
			{
				this.WhetherPlatformWasPicked();
			}

			if (this.platformTutorialActive)
			{
				if (!(Time.realtimeSinceStartup - this.timePlatformTutorialActivated < 2))
				{
					this.RunTutorial(0, 1);
				}

				// The continue button is shared, so one press can both advance the main mode above
				// and close this tutorial in the same frame.
				if (this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.platformTutorialActive = false;
					this.StopTutorial(6, 0);
					this.StopTutorial(0, 1);
				
					this.UnPause();
				}
			}

			if (!this.characterTutorialRanOnce)
			{
				// Checked every frame until every tagged movable object has been used.
				this.WhetherAllMovableObjectsUsed();
			}

			if (this.characterTutorialActive)
			{
				if (!(Time.realtimeSinceStartup - this.timeCharacterTutorialActivated < 2))
				{
					this.RunTutorial(0, 1);
				}

				if (this.tutorialContinueButton.GetComponent<IOHandleButton>().pressed)
				{
					this.characterTutorialActive = false;
					// Set only here, this is one of the four conditions for ending the whole
					// tutorial.
					this.characterTutorialIsFinished = true;
					
					this.StopTutorial(7, 0);
					this.StopTutorial(0, 1);
				
					this.UnPause();
				}
			}
			
			if (this.characterTutorialRanOnce && this.platformTutorialRanOnce && this.tutorialMode == 9 && this.characterTutorialIsFinished)
			{
				// Once false, Update does nothing more; ResetTutorial leaves it false.
				this.tutorialActive = false;
				
				// finally turning off the tutorial
				this.tutorialSkipButton.GetComponent<IOHandleButton>().pressed = true;
				
				this.StopTutorial(7, 0);
				this.StopTutorial(0, 1);
				
				// and reactivating user inventory
				this.UnPause();
			}			
		}
	}

	/// <summary>
	/// IOTutorialItem and IOBlinkingTutorialItem are checked separately, so one object may carry
	/// both; objects with neither are skipped. Setting the flag again has no further effect, which
	/// is why Update can call this every frame.
	/// </summary>
	public virtual void RunTutorial(int tutorialNo, int pageNo)
	{
		foreach (var tempGameObj in this.tutorialItem)
		{
			if (tempGameObj.GetComponent<IOTutorialItem>() && tempGameObj.GetComponent<IOTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOTutorialItem>().page == pageNo)
			{
				tempGameObj.GetComponent<IOTutorialItem>().active = true;
			}

			if (tempGameObj.GetComponent<IOBlinkingTutorialItem>() && tempGameObj.GetComponent<IOBlinkingTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOBlinkingTutorialItem>().page == pageNo)
			{
				tempGameObj.GetComponent<IOBlinkingTutorialItem>().active = true;
			}
		}
	}

	public virtual void StopTutorial(int tutorialNo, int pageNo)
	{
		foreach (var tempGameObj in this.tutorialItem)
		{
			if (tempGameObj.GetComponent<IOTutorialItem>() && tempGameObj.GetComponent<IOTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOTutorialItem>().page == pageNo)
			{
				tempGameObj.GetComponent<IOTutorialItem>().active = false;
			}

			if (tempGameObj.GetComponent<IOBlinkingTutorialItem>() && tempGameObj.GetComponent<IOBlinkingTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOBlinkingTutorialItem>().page == pageNo)
			{
				tempGameObj.GetComponent<IOBlinkingTutorialItem>().active = false;
			}
		}
	}

	/// <summary>
	/// Same matching as RunTutorial, but each matched item's flag follows the engine's
	/// inventoryMode on this object: shown while it is true, hidden while false.
	/// </summary>
	public virtual void RunTutorialConditionedFor40(int tutorialNo, int pageNo)
	{
		foreach (var tempGameObj in this.tutorialItem)
		{
			if (tempGameObj.GetComponent<IOTutorialItem>() && tempGameObj.GetComponent<IOTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOTutorialItem>().page == pageNo)
			{
				if (this.GetComponent<IOMainGameEngine3>().inventoryMode)
				{
					tempGameObj.GetComponent<IOTutorialItem>().active = true;
				}
				else
				{
					tempGameObj.GetComponent<IOTutorialItem>().active = false;
				}
			}

			if (tempGameObj.GetComponent<IOBlinkingTutorialItem>() && tempGameObj.GetComponent<IOBlinkingTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOBlinkingTutorialItem>().page == pageNo)
			{
				if (this.GetComponent<IOMainGameEngine3>().inventoryMode)
				{
					tempGameObj.GetComponent<IOBlinkingTutorialItem>().active = true;
				}
				else
				{
					tempGameObj.GetComponent<IOBlinkingTutorialItem>().active = false;
				}
			}
		}
	}

	/// <summary>
	/// Uses the engine on this object, while Update reads justSnapped from the object tagged
	/// TheGame.
	/// </summary>
	public virtual void Pause()
	{
		this.GetComponent<IOMainGameEngine3>().tutorialPauseMode = true;
	}

	/// <summary>
	/// Also clears the general pauseMode, not only the flag that Pause set.
	/// </summary>
	public virtual void UnPause()
	{		
		this.GetComponent<IOMainGameEngine3>().tutorialPauseMode = false;

		this.GetComponent<IOMainGameEngine3>().pauseMode = false;
	}

	/// <summary>
	/// Only IOTutorialItem objects are moved; blinking items keep their layer. Layer 0 is Unity's
	/// Default layer, which raycasts reach.
	/// </summary>
	public virtual void ActivateCollider(int tutorialNo, int pageNo, bool activate)
	{
		if (activate)
		{
			foreach (var tempGameObj in this.tutorialItem)
			{
				if (tempGameObj.GetComponent<IOTutorialItem>() && tempGameObj.GetComponent<IOTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOTutorialItem>().page == pageNo)
				{
					tempGameObj.layer = 0;
				}
			}
		}
		else
		{
			foreach (var tempGameObj in this.tutorialItem)
			{
				if (tempGameObj.GetComponent<IOTutorialItem>() && tempGameObj.GetComponent<IOTutorialItem>().tutorial == tutorialNo && tempGameObj.GetComponent<IOTutorialItem>().page == pageNo)
				{
					// ignore raycast
					tempGameObj.layer = 2;
				}
			}
		}
	}

	/// <summary>
	/// Returns to mode 0 and hides every page Update uses, but leaves tutorialActive,
	/// tutorialSkipButtonActive, the engine's pause flags and tutorial 2's layer as they are.
	/// </summary>
	public virtual void ResetTutorial()
	{
		this.tutorialMode = 0;

		this.justStarted = true;

		this.waitAfterTutorial0 = 0;
		this.timeWhenTutorial0Page0Ended = 0;
		this.timeWhenTutorial0Page1Ended = 0;
		this.timeWhenTutorial1Page0Ended = 0;
		this.timeWhenTutorial3Activated = 0;
		this.timeWhenTutorial5Activated = 0;
		this.timeWhenTutorial51Activated = 0;
		this.timeWhenTutorial52Activated = 0;

		this.timeCharacterTutorialActivated = 0;
		this.timePlatformTutorialActivated = 0;

		this.tutorial3Activated = false;
		this.tutorial4Activated = false;
		this.platformTutorialActive = false;
		this.platformTutorialRanOnce = false;
		this.characterTutorialActive = false;
		this.characterTutorialIsFinished = false;
		this.characterTutorialRanOnce = false;
		
		this.inventoryTutorialSkipped = false;

		this.StopTutorial(0, 0);
		this.StopTutorial(0, 1);
		this.StopTutorial(0, 2);
		this.StopTutorial(1, 0);
		this.StopTutorial(2, 0);
		this.StopTutorial(3, 0);
		this.StopTutorial(4, 0);
		this.StopTutorial(5, 0);
		this.StopTutorial(5, 1);
		this.StopTutorial(5, 2);
		this.StopTutorial(6, 0);
		this.StopTutorial(7, 0);
	}

	/// <summary>
	/// Called on the first click in mode 0; the time stamp starts the 2 s wait before the continue
	/// prompt.
	/// </summary>
	public virtual void StartTutorialSequence()
	{
		// prevents input
		this.Pause();

		this.RunTutorial(0, 0);
		this.justStarted = false;
		this.timeWhenTutorial0Page0Ended = Time.realtimeSinceStartup;
		this.tutorialSkipButtonActive = true;
	}
	
	/// <summary>
	/// Any one tagged object that was picked and sits on layer 14 triggers it; each such object
	/// repeats the pause and show, but the start time is stamped only while still zero. Every
	/// tagged object must carry IOMovableObjectProperties2.
	/// </summary>
	public virtual void WhetherPlatformWasPicked()
	{
		GameObject[] tempGameObjs = null;

		tempGameObjs = GameObject.FindGameObjectsWithTag("MovableObject");

		foreach (var tempGameObj in tempGameObjs)
		{
			if (tempGameObj.GetComponent<IOMovableObjectProperties2>().movableObjectWasPicked && tempGameObj.layer == 14)
			{
				this.Pause();

				this.RunTutorial(6, 0);
				this.platformTutorialActive = true;
				this.platformTutorialRanOnce = true;

				if (this.timePlatformTutorialActivated == 0)
				{
					this.timePlatformTutorialActivated = Time.realtimeSinceStartup;
				}
			}
		}
	}
	
	/// <summary>
	/// Once every piece sits in a slot, the character tutorial (7) is shown and play is paused. The
	/// first time sets the start time of its 2 second wait.
	/// </summary>
	public virtual void WhetherAllMovableObjectsUsed()
	{
		GameObject[] tempGameObjs = GameObject.FindGameObjectsWithTag("MovableObject");

		foreach (var tempGameObj in tempGameObjs)
		{
			if (tempGameObj.GetComponent<IOMovableObjectProperties2>().movableObjectSnappedIntoAtLeastOneTargetPos == 0)
			{
				// One unused object ends the check; with no tagged objects the loop is empty and
				// the tutorial fires at once.
				return;
			}
		}

		this.Pause();

		this.RunTutorial(7, 0);
		this.characterTutorialActive = true;
		this.characterTutorialRanOnce = true;

		if (this.timeCharacterTutorialActivated == 0)
		{
			this.timeCharacterTutorialActivated = Time.realtimeSinceStartup;
		}
	}
	
	/// <summary>
	/// Filled in Start; every show, hide and layer change searches only this array.
	/// </summary>
	public GameObject[] tutorialItem;

	/// <summary>
	/// Runs 0 to 9; at 9 only the side tutorials still decide when everything ends.
	/// </summary>
	public int tutorialMode;
	
	// tutorial0
	public bool justStarted;
	public GameObject tutorialContinueButton;
	public float waitAfterTutorial0;
	/// <summary>
	/// Time.realtimeSinceStartup stamps; 0 means not yet set.
	/// </summary>
	public float timeWhenTutorial0Page0Ended;
	public float timeWhenTutorial0Page1Ended;
	
	public float timeWhenTutorial1Page0Ended;
	public GameObject inventoryButton;
	
	public float timeWhenTutorial3Activated;
	public bool tutorial3Activated;
	
	public bool tutorial4Activated;
	
	public GameObject wideAngleViewButton;
	public float timeWhenTutorial5Activated;
	public float timeWhenTutorial51Activated;
	public float timeWhenTutorial52Activated;

	public bool inventoryTutorialSkipped;

	public bool tutorialActive;
	/// <summary>
	/// False at Start, true once the first click starts the sequence.
	/// </summary>
	public bool tutorialSkipButtonActive;

	public bool platformTutorialActive;
	/// <summary>
	/// 0 until tutorial 6 first fires; mode 8 reads it to decide whether to set the skip flag.
	/// </summary>
	public float timePlatformTutorialActivated;
	public bool platformTutorialRanOnce;
	
	public bool characterTutorialActive;
	public float timeCharacterTutorialActivated;
	public bool characterTutorialRanOnce;
	public bool characterTutorialIsFinished;
	
	private GameObject theGame;

	public GameObject tutorialSkipButton;
}
