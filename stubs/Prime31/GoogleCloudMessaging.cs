// Stand-in for the Prime31 Google Cloud Messaging plug-in (not the real plug-in): push registration that answers with a registration id.
using System;

namespace Prime31 {
	public static class GoogleCloudMessaging {
		static string registrationId;

		public static void register(string gcmSenderId) {
			if (registrationId == null)
				registrationId = "gcm-" + Guid.NewGuid().ToString("N");
			GoogleCloudMessagingManager.registrationSucceeded(registrationId);
		}
	}

	public static class GoogleCloudMessagingManager {
		public static event Action<string> registrationSucceededEvent;

		internal static void registrationSucceeded(string id) {
			if (registrationSucceededEvent != null)
				registrationSucceededEvent(id);
		}
	}
}
