/*
 * Opens the Facebook feed dialog in the browser, with the link, picture and text taken from the
 * public fields, which can be set per instance in the Inspector.
 */
using UnityEngine;

public class FacebookSharing : MonoBehaviour {

    public string AppID = "YOUR_FACEBOOK_APP_ID";
    public string Link = "https://play.google.com/store/apps/details?id=com.example.survival.hunting&hl=en";
    public string Picture = "http://www.studio.example/images/icon.png";
    public string Name = "Jungle Survival Challenge Hunting";
    public string Caption = "Excitement on its peak";
    public string Description = "Enjoy fun, free games! Share with friends. Fun and easy-to-use game.";



    public void ShareScoreOnFB()
    {

        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppID + "&link=" + Link + "&picture=" + Picture + "&name=" + ReplaceSpace(Name) + "&caption=" + ReplaceSpace(Caption) + "&description=" + ReplaceSpace(Description) + "&redirect_uri=https://facebook.com/");
    }


    string ReplaceSpace(string val)
    {

        // Only spaces become %20, so "Excitement on its peak" gives
        // "Excitement%20on%20its%20peak". Link and Picture are passed on without this step.
        return val.Replace(" ", "%20");
    }
}
