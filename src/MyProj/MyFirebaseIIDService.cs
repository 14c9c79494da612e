/*
 * Sends this device's Firebase instance-id token to the scoreboard service, both when Firebase
 * signals a refresh through the INSTANCE_ID_EVENT filter and when MainActivity calls
 * OnTokenRefresh at startup.
 */
using Android.App;
using Android.Util;
using Cricket11.Model;
using Firebase.Iid;
using RestSharp;

namespace MyProj
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";

        public override void OnTokenRefresh()
        {
            // The token can be null while Firebase is still generating it; in that case
            // SendRegistrationToServer sends nothing.
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug(TAG, "Refreshed token received");
            SendRegistrationToServer(refreshedToken);
        }

        void SendRegistrationToServer(string token)
        {
            if (token != null)
            {
                IRestClient restClient = new RestClient(System.Environment.GetEnvironmentVariable("SCOREBOARD_URL") ?? "https://api.scoreboard.example/");
                IRestRequest restRequest = new RestRequest("ndssapi/tuckshopapi/api/category/InsertToken/", Method.POST);
                ScoreboardData tokenData = new ScoreboardData();
                tokenData.Token = token;
                // AddObject adds tokenData's properties as request parameters, so the service
                // receives the token under the name Token.
                restRequest.AddObject(tokenData);
                // A failed upload is logged; the next launch sends the token again.
                restClient.ExecuteAsync(restRequest, response =>
                {
                    if (!response.IsSuccessful)
                        Log.Error(TAG, "Token upload failed: " + (response.ErrorMessage ?? response.StatusDescription));
                });
            }
        }
    }
}
