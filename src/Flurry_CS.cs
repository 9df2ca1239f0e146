/*
 * Starts a Flurry analytics session when the object starts. It then logs a sample event and
 * registers one segmentation listener for sessions and for segmentation tracking. It also records
 * a timed event and tags a user preference feature id.
 */
using System.Collections.Generic;
using FlurrySDK;
using UnityEngine;

public class Flurry_CS : MonoBehaviour
{
    readonly string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

    void Start()
    {
        Flurry.SetVersion(3);

        Flurry.StartSessionWithConfiguration(FLURRY_API_KEY);

        // LogEvent
        var myParams = new Dictionary<string, string>();
        myParams.Add("MyVal1", "TestVal1");
        myParams.Add("d", "100");
        Flurry.LogEvent("ゲームスタート", myParams, false);

        var publisherSegListener = new MyPublisherSegmentationListener();
        Flurry.AddSessionListener(publisherSegListener);

        myParams = new Dictionary<string, string>();
        myParams.Add("first_param", "First Value");
        myParams.Add("second_param", "2nd Value");
        myParams.Add("third_param", "3rd Value");
        var timedEvent = Flurry.LogEventTimed("Timed Event Name", myParams, false);

        // The timed event ends in the same frame it began, so its measured duration is close to
        // zero.
        timedEvent.EndEvent("myParams_only");

        Flurry.AddUserPreferenceFeatureId("hoge_hoge");

        Flurry.TrackPublisherSegmentation(publisherSegListener);
    }

    public class MyPublisherSegmentationListener :
      Flurry.IFlurryPublisherSegmentationListener
    {
        /// <summary>
        /// Fetched segmentation data arrives here and is dropped.
        /// </summary>
        public void OnFetched(IDictionary<string, string> data)
        {
        }
    }
    
}
