/*
 * Shared layout and stat values. Screen size in units is pixels divided by RESOLUTION: 1280 / 72 ≈
 * 17.78 wide and 720 / 72 = 10 high, with halves of about 8.89 and 5. These are static fields
 * initialized once in declaration order, so the derived values do not follow later changes to
 * SCREEN_WIDTH, SCREEN_HEIGHT or RESOLUTION.
 */
using UnityEngine;

public class Constants
{
	public static int SCREEN_WIDTH = 1280;

	public static int SCREEN_HEIGHT = 720;

	public static int RESOLUTION = 72;

	public static float SCREEN_UNIT_WIDTH = (float)SCREEN_WIDTH / RESOLUTION;

	public static float SCREEN_UNIT_HEIGHT = (float)SCREEN_HEIGHT / RESOLUTION;

	public static float HALF_SCREEN_UNIT_WIDTH = SCREEN_UNIT_WIDTH / 2f;

	public static float HALF_SCREEN_UNIT_HEIGHT = SCREEN_UNIT_HEIGHT / 2f;

	public static int VERSION_CODE = 1;

	public static float MAX_DAMAGE_GUN = 80f;

	public static float MAX_FRATE_GUN = 13.5f;

	public static float MAX_WEIGHT_GUN = 6.5f;

	public static float MAX_DAMAGE_HEROES = 15f;

	public static float MAX_HEALTH_HEROES = 120f;

	public static float MAX_SPEED_HEROES = 120f;

	public static string LINK_TO_ANRDOIR_RATE = "https://play.google.com/store/apps/details?id=com.example.game";

	public static string LINK_TO_WP_RATE = string.Empty;

	public static string LINK_TO_IP_RATE = string.Empty;

	public static string LINK_TO_ANRDOIR_STORE = "https://play.google.com/store/apps/developer?id=Example+Studio";

	public static string LINK_TO_WP_STORE = string.Empty;

	public static string LINK_TO_IP_STORE = string.Empty;

	public static string LINK_TO_MORE_GAME = "http://games.example/";

	public static string ID_INTERTITIAL_ADS = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static string GA = "GA: YOUR_ANALYTICS_TRACKING_ID";
}
