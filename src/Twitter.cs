/*
 * Opens the platform browser on a tweet-compose address with URL-escaped text from the caller, an
 * empty url value and a fixed language code.
 */
using UnityEngine;

public class Twitter : MonoBehaviour
{
    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private const string TWEET_LANGUAGE = "en";

    public void ShareToTwitter(string textToDisplay)
    {
        Application.OpenURL(TWITTER_ADDRESS +
            "?text=" + WWW.EscapeURL(textToDisplay) +
            "&url=" + WWW.EscapeURL(string.Empty) +
            "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }
}
