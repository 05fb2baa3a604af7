// Plain stand-in for the IronSource ad SDK: there is no ad network here, so no rewarded video is ready.
public class IronSource {
	public static IronSource Agent = new IronSource ();
	// Only a test's own call sets this.
	public bool rewardedVideoReadyForTest;
	public bool isRewardedVideoAvailable () { return rewardedVideoReadyForTest; }
}
