/*
 * Answers whether the client is before a fixed cutoff time. A flag stored in PlayerPrefs wins if
 * it is present, with 1 meaning true. Otherwise the server time is requested and compared with the
 * cutoff. Until that answer arrives, or if the request fails, IsBeforeCutoff returns false.
 */
using System;

using UnityEngine;

using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class PreReleaseGate : IDependencyInjectable {

	bool loadVerificationFlag;

	[Inject]
	public IServiceRequestFactory RequestFactory { private get; set; }

	void IDependencyInjectable.OnDependenciesInjected() {

		if (PlayerPrefs.HasKey(StringTable2.aaia(462393369))) {
			loadVerificationFlag = PlayerPrefs.GetInt(StringTable2.aaia(462393369)) == 1;
			return;
		}

		var request = RequestFactory.Create<ServerTimeRequest>(); //request for time
		request.SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<DateTime>(
		(DateTime time) => {

            DateTime patronsKickstarterEndDate = new DateTime(2016, 5, 23, 11, 0, 0).ToUniversalTime();
            loadVerificationFlag = time < patronsKickstarterEndDate ;
		},
		OnRequestFailed));

		request.Execute(); 
	}

	void OnRequestFailed(ServiceBehaviour behaviour) {
		ErrorReporter.Report(behaviour);
	}

	public bool IsBeforeCutoff() {
		return loadVerificationFlag;
	}
}
