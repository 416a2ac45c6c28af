/// <summary>
/// Collects shared string constants; those passed to MyUtils act as PlayerPrefs keys, so changing
/// one of their values leaves data saved under the old string unread.
/// </summary>
public class MyConstants {


	public static readonly string KEY_SOUND = "keysound";
	public static readonly string SFX_KEY_SOUND = "SfxKeySound";

	public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";

	public static readonly string ASTHMA_PLAYED = "asthma_played";
	public static readonly string EYE_PLAYED = "eye_played";
	public static readonly string HEAD_PLAYED = "head_played";
	public static readonly string KNEE_PLAYED = "knee_played";
	public static readonly string RIB_PLAYED = "rib_played";
	public static readonly string STOMACH_PLAYED = "stomach_played";
	public static readonly string BLOOD_PLAYED = "blood_played";
	public static readonly string throat_PLAYED = "throat_played";
	public static readonly string GAMEPLAY_NO = "gameplay_no";

	public static readonly string isRemoveAds = "isAdsRemoved";

	/// <summary>
	/// Unlike its neighbours, this field is not readonly.
	/// </summary>
	public static string removeAds = "com.melrovik.superhero.kids.er.doctor.removeads";

	public static readonly string IS_PLAYED_ONCE = "is_played_once";

	public static readonly string ALL_GP_PLAYED = "all_gp_played";

	public static readonly string RATECLICKED = "RATE_CLICKED";

	/// <summary>
	/// Written by ScaleWidthToScreenWidth.Resize as 1 minus its computed scale, and 0 until a
	/// resize has run; with several resizers, the last one to run wins.
	/// </summary>
	public static float RESIZE_DIFF;
}
