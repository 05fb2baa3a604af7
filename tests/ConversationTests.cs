/*
 * Samples each talk animation once a second: the player's AnimNumber reads 1, 1, 0, 0, 1, 1, 0,
 * and the boss's is always the other value.
 */
using System;
using Xunit;

public class ConversationTests {
	[Fact]
	public void CashAndMeetingSwapAnimNumberEveryTwoSecondsForSix ()
	{
		Scene s = Scene.Load ();
		foreach (Action play in new Action [] { s.talk.CashAnim, s.talk.MeetingAnim }) {
			play ();
			foreach (int player in new [] { 1, 1, 0, 0, 1, 1, 0 }) {
				Assert.Equal (player, s.playerAnimator.GetInteger ("AnimNumber"));
				Assert.Equal (1 - player, s.bossAnimator.GetInteger ("AnimNumber"));
				s.Run (1f);
			}
		}
	}
}
