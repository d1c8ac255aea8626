using UnityEngine;

/// <summary>
/// Chooses the store links at startup. Awake saves "4WG" under the UserPref key, reads it back and
/// passes it on, and SetStoreLinks copies the matching private links into the public statics.
/// </summary>
public class UserPreferences : MonoBehaviour 
{
	private string moreAppsLink_Android_4WG = "https://play.google.com/store/apps/developer?id=Example+Studio";
    private string rateUsLink_Android_4WG = "https://play.google.com/store/apps/details?id=com.example.beachrescue";

	/// <summary>
	/// Static, so other scripts, such as the main menu's More and Rate buttons, can read them
	/// without a reference to this component.
	/// </summary>
	public static string moreAppsLink = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.beachrescue";
	
	void Awake ()
	{
		SetUserPreferences("4WG");
		SetAdIds (GetUserPreferences ());
        SetStoreLinks(GetUserPreferences());
	}



	void SetUserPreferences(string _user)
	{
		PlayerPrefs.SetString ("UserPref", _user);
	}

	string GetUserPreferences()
	{
		return PlayerPrefs.GetString ("UserPref");
	}

	void SetAdIds(string _userPref)
	{
	}


    void SetStoreLinks(string _userPref)
    {
        // Any value other than "4WG" leaves the statics at their initial values.
        switch (_userPref)
        {
            case "4WG":
                moreAppsLink = moreAppsLink_Android_4WG;
                rateUsLink = rateUsLink_Android_4WG;
              break;

           }
    }
	

}
