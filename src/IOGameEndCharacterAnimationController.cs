/*
 * Drives this object's Animation. It plays the idle clip while active is false. Once active is
 * set, it plays the first end clip until timeToSwitch seconds of real time have passed, then the
 * second. The delay comes from the engine's character value: 2.5 seconds for 2 and 2 seconds for
 * 1.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGameEndCharacterAnimationController : MonoBehaviour
{
	public AnimationClip idleAnimation;

	public AnimationClip gameEndAnimation1;

	public AnimationClip gameEndAnimation2;

	public bool active;

	public float timeAnimationStarted;

	public float timeToSwitch;

	private GameObject theGame;

	public IOGameEndCharacterAnimationController()
	{
		timeToSwitch = 5f / 2;
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character == 2)
		{
			timeToSwitch = 5f / 2;
		}
		else if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character == 1)
		{
			timeToSwitch = 2;
		}
		if (!active)
		{
			((Animation)GetComponent(typeof(Animation))).CrossFade(idleAnimation.name);
		}
		else if (timeAnimationStarted != 0)
		{
			// For example, if the start time is 100 and the character value is 1, clip one plays
			// until 102 and clip two plays after that.
			if (Time.realtimeSinceStartup - timeAnimationStarted < timeToSwitch)
			{
				((Animation)GetComponent(typeof(Animation))).CrossFade(gameEndAnimation1.name);
			}
			else
			{
				((Animation)GetComponent(typeof(Animation))).CrossFade(gameEndAnimation2.name);
			}
		}
		else
		{
			// A zero start time marks the first active frame, so the time is recorded here and the
			// end clips begin crossfading on the next frame.
			timeAnimationStarted = Time.realtimeSinceStartup;
		}
	}
}
