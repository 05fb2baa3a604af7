/*
 * Plays a timed back-and-forth between two Animators by setting their "AnimNumber" integers to
 * opposite values and swapping them every two seconds. That gives four states over six seconds,
 * ending with the player at 0 and the other at 1. CashAnim and MeetingAnim each start a coroutine
 * that runs the same sequence. Calling either one while a sequence is still running starts a
 * second coroutine that writes the same parameters alongside it.
 */
using UnityEngine;
using System.Collections;

public class Conversation : MonoBehaviour {
	[SerializeField]
	private Animator playerAnimator;
	[SerializeField]
	private Animator boseAnimator;

	IEnumerator Cash()
	{
		boseAnimator.SetInteger ("AnimNumber", 0);
		playerAnimator.SetInteger ("AnimNumber", 1);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 1);
		playerAnimator.SetInteger ("AnimNumber", 0);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 0);
		playerAnimator.SetInteger ("AnimNumber", 1);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 1);
		playerAnimator.SetInteger ("AnimNumber", 0);
	}

	IEnumerator Meeting()
	{
		boseAnimator.SetInteger ("AnimNumber", 0);
		playerAnimator.SetInteger ("AnimNumber", 1);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 1);
		playerAnimator.SetInteger ("AnimNumber", 0);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 0);
		playerAnimator.SetInteger ("AnimNumber", 1);
		yield return new WaitForSeconds (2);
		boseAnimator.SetInteger ("AnimNumber", 1);
		playerAnimator.SetInteger ("AnimNumber", 0);
	}

	public void CashAnim()
	{
		StartCoroutine (Cash ());
	}
	public void MeetingAnim()
	{
		StartCoroutine (Meeting ());
	}
}
