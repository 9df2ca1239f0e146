// Stand-in for the Flurry analytics SDK (FlurrySDK): records the session and events in memory, sends nothing.
using System;
using System.Collections.Generic;

namespace FlurrySDK
{
    public enum EventRecordStatus { FlurryEventFailed, FlurryEventRecorded }

    public sealed class FlurryEvent
    {
        public string Name;
        public Dictionary<string, string> Parameters;
        public bool Timed;
        public DateTime StartTime;
        public DateTime? EndTime;
        public string EndParameter;

        public bool Ended => EndTime.HasValue;

        public void EndEvent(string parameter)
        {
            if (Ended) return;
            EndTime = DateTime.UtcNow;
            EndParameter = parameter;
        }
    }

    public static class Flurry
    {
        public interface IFlurryPublisherSegmentationListener
        {
            void OnFetched(IDictionary<string, string> data);
        }

        public static bool SessionStarted;
        public static readonly List<FlurryEvent> LoggedEvents = new List<FlurryEvent>();

        public static void SetVersion(int version) { }

        public static void StartSessionWithConfiguration(string apiKey)
        {
            SessionStarted = true;
        }

        public static EventRecordStatus LogEvent(string eventName, IDictionary<string, string> parameters, bool timed)
        {
            return Record(eventName, parameters, timed) == null ? EventRecordStatus.FlurryEventFailed : EventRecordStatus.FlurryEventRecorded;
        }

        public static FlurryEvent LogEventTimed(string eventName, IDictionary<string, string> parameters, bool recordEnd)
        {
            return Record(eventName, parameters, true) ?? new FlurryEvent { Name = eventName, Timed = true, StartTime = DateTime.UtcNow };
        }

        static FlurryEvent Record(string eventName, IDictionary<string, string> parameters, bool timed)
        {
            if (!SessionStarted || string.IsNullOrEmpty(eventName)) return null;
            var e = new FlurryEvent
            {
                Name = eventName,
                Parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters),
                Timed = timed,
                StartTime = DateTime.UtcNow
            };
            LoggedEvents.Add(e);
            return e;
        }

        public static void AddSessionListener(IFlurryPublisherSegmentationListener listener) { }

        public static void AddUserPreferenceFeatureId(string featureId) { }

        public static void TrackPublisherSegmentation(IFlurryPublisherSegmentationListener listener)
        {
            // Calls back at once with an empty map, where Flurry first fetches the segmentation
            // data.
            listener?.OnFetched(new Dictionary<string, string>());
        }
    }
}
