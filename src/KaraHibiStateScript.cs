/*
 * Pins the shell crack animation to a pose chosen by the KaraHibiState hit count: each state
 * update replays the current state at karaState divided by the clip length and frame rate.
 */
using UnityEngine;

public class KaraHibiStateScript : StateMachineBehaviour
{
	// OnStateUpdate is called before OnStateUpdate on any state inside this state machine
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		int karaState = animator.GetInteger("KaraHibiState");

		AnimatorClipInfo[] clipInfos = animator.GetCurrentAnimatorClipInfo(0);


		AnimationClip clip = clipInfos[0].clip;

		float normalizedTime = karaState / clip.length / clip.frameRate;

		animator.Play(stateInfo.shortNameHash, 0, normalizedTime);
	}

}
