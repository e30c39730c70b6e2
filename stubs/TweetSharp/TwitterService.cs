// Stand-in for the TweetSharp client library (not served by any registry). Twitter is a sign-in
// host that is not rebuilt here: this stand-in does no network sign-in, posts nothing and reads
// no tweets, so the timeline it lists is empty. Only the members the program calls are here.
using System;
using System.Collections.Generic;

namespace TweetSharp
{
    public class TwitterService
    {
        private readonly string consumerKey;
        private readonly string consumerSecret;
        private string token;
        private string tokenSecret;

        public TwitterService(string consumerKey, string consumerSecret)
        {
            this.consumerKey = consumerKey;
            this.consumerSecret = consumerSecret;
            Response = new TwitterResponse();
        }

        public TwitterResponse Response { get; private set; }

        public OAuthRequestToken GetRequestToken()
        {
            // No sign-in host: the request token stays empty.
            return new OAuthRequestToken { Token = string.Empty, TokenSecret = string.Empty };
        }

        public Uri GetAuthenticationUrl(OAuthRequestToken requestToken)
        {
            return new Uri("about:blank");
        }

        public OAuthAccessToken GetAccessToken(OAuthRequestToken requestToken, string verifier)
        {
            // No sign-in host to exchange the PIN with: the access token stays empty.
            return new OAuthAccessToken { Token = string.Empty, TokenSecret = string.Empty };
        }

        public void AuthenticateWith(string token, string tokenSecret)
        {
            this.token = token;
            this.tokenSecret = tokenSecret;
        }

        public IEnumerable<TwitterStatus> ListTweetsOnHomeTimeline(ListTweetsOnHomeTimelineOptions options)
        {
            return new List<TwitterStatus>();
        }

        public TwitterStatus SendTweet(SendTweetOptions options)
        {
            // Nothing is posted: there is no host to post to.
            return null;
        }
    }

    public class OAuthRequestToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class OAuthAccessToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class TwitterResponse
    {
        // The hourly limit of the v1 API for signed-in reads; the panel paces its refresh by it (0 would divide by zero). No sign-in happens here.
        public TwitterRateLimitStatus RateLimitStatus { get; } = new TwitterRateLimitStatus { HourlyLimit = 150 };
    }

    public class TwitterRateLimitStatus
    {
        public int HourlyLimit { get; set; }
    }

    public class TwitterStatus
    {
        public string Text { get; set; }
    }

    public class ListTweetsOnHomeTimelineOptions
    {
    }

    public class SendTweetOptions
    {
        public string Status { get; set; }
    }
}
