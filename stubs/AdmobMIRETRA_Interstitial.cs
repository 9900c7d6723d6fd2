// Stand-in for the game's ad-service wrapper (AdMob interstitials). Ad services are not rebuilt
// here: it only writes to the console that an interstitial would show.
public class AdmobMIRETRA_Interstitial {

	public static void _showInterstitial () {
		UnityEngine.Host.Print ("ad: interstitial would show");
	}
}
