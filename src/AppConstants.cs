/*
 * Holds the compile-time settings the game shares: the package identifier, identifiers for several
 * ad networks, two store links and the text used when sharing a score. GameManager.GetUrl returns
 * the two store links for the rate and more-fun buttons.
 */
using System.Collections.Generic;

public class AppConstants
{
	// Application refs

	public const string PACKAGE_ID = "com.gamerzstudio.hotdogmaker";

	// Ad network constants
	// Admob
	
	public const string ABMOB_BANNER_UNITID = "YOUR_ADMOB_BANNER_UNIT_ID";

	public const string ABMOB_INTERSTITIAL_UNITID= "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	// Chartboost
	// For Android and iOS
	
	public const string CHARTBOOST_APPID = "YOUR_CHARTBOOST_APP_ID";

	public const string CHARTBOOST_APPSIG = "YOUR_CHARTBOOST_APP_SIGNATURE";

    // External URLs

    public const string RATE_URL = "https://play.google.com/store/apps/details?id=com.gamerzstudio.hotdogmaker";

    public const string MORE_FUN_URL = "https://play.google.com/store/apps/developer?id=Dortevan+Studio+Inc.";

    // Shared texts

	public const string FACEBOOK_TEXT = "Hey friends! I dare you to beat my score. Are you up for this challenge? Then, download this game NOW!!\n" + RATE_URL;
	
	// Heyzap

	public const string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";
	
	// Revmob

    public static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>() 
	{
		{"Android", "YOUR_REVMOB_ANDROID_APP_ID"}, 
		{"IOS", "YOUR_REVMOB_IOS_APP_ID"}
	};

	// Leadbolt
	
	public const string LEADBOLT_INTERSTITIAL_ID = "YOUR_LEADBOLT_INTERSTITIAL_ID";
	
	public const string LEADBOLT_ALERT_ID = "YOUR_LEADBOLT_ALERT_ID";
}
