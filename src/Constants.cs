/// <summary>
/// Names logged to Google Analytics.
/// </summary>
public static class Constants
{
	/// <summary>
	/// One category, two actions and three labels; callers pass on the string values, not the
	/// constant names.
	/// </summary>
	public const string GA_CATEGORY_FEEDBACK = "Feedback";
	public const string GA_ACTION_RATE = "Rate";
	public const string GA_ACTION_NOTNOW = "Not Now";
	public const string GA_LABEL_EMAIL = "Email";
	public const string GA_LABEL_STORE = "Store";
	public const string GA_LABEL_NO_FEEDBACK = "No Feedback";
}
