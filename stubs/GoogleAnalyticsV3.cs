// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3 and its hit builders), not Google's
// code: an analytics service that is not rebuilt here. Each hit prints one line with what the
// builder was given.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public void LogScreen (AppViewHitBuilder builder) {
		Debug.Log ("[GoogleAnalyticsV3] LogScreen " + builder);
	}

	public void LogEvent (EventHitBuilder builder) {
		Debug.Log ("[GoogleAnalyticsV3] LogEvent " + builder);
	}

	public void LogTiming (TimingHitBuilder builder) {
		Debug.Log ("[GoogleAnalyticsV3] LogTiming " + builder);
	}

	public void LogTransaction (TransactionHitBuilder builder) {
		Debug.Log ("[GoogleAnalyticsV3] LogTransaction " + builder);
	}
}

public class HitBuilder<T> where T : HitBuilder<T> {
	List<string> _fields = new List<string> ();

	protected T Set (string name, object value) {
		_fields.Add (name + "=" + value);
		return (T)this;
	}

	public override string ToString () {
		return string.Join (" ", _fields);
	}
}

public class AppViewHitBuilder : HitBuilder<AppViewHitBuilder> {
	public AppViewHitBuilder SetScreenName (string screenName) { return Set ("screen", screenName); }
}

public class EventHitBuilder : HitBuilder<EventHitBuilder> {
	public EventHitBuilder SetEventCategory (string eventCategory) { return Set ("category", eventCategory); }
	public EventHitBuilder SetEventAction (string eventAction) { return Set ("action", eventAction); }
	public EventHitBuilder SetCustomMetric (int metricIndex, string metricValue) { return Set ("metric" + metricIndex, metricValue); }
}

public class TimingHitBuilder : HitBuilder<TimingHitBuilder> {
	public TimingHitBuilder SetTimingCategory (string timingCategory) { return Set ("category", timingCategory); }
	public TimingHitBuilder SetTimingInterval (long timingInterval) { return Set ("interval", timingInterval); }
}

public class TransactionHitBuilder : HitBuilder<TransactionHitBuilder> {
	public TransactionHitBuilder SetTransactionID (string transactionID) { return Set ("id", transactionID); }
	public TransactionHitBuilder SetAffiliation (string affiliation) { return Set ("affiliation", affiliation); }
	public TransactionHitBuilder SetRevenue (double revenue) { return Set ("revenue", revenue); }
	public TransactionHitBuilder SetTax (double tax) { return Set ("tax", tax); }
	public TransactionHitBuilder SetShipping (double shipping) { return Set ("shipping", shipping); }
}
