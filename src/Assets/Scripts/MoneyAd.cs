/*
 * Shows a rewarded video and, only when it finished, sends ShowedAd to its object's components.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MoneyAd : MonoBehaviour {
	void ShowMoneyAd () {
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}
	void HandleShowResult (ShowResult result) {
		if(result == ShowResult.Finished){
			SendMessage("ShowedAd");
		}
	}
}
