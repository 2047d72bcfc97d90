/*
 * Builds a scene that holds only an ad manager with an app key and a payment component whose
 * Console is a UI Text on a child object.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildTestCustom()
	{
		Make("HeyZap").AddComponent<HeyZapManager>().appKey = "test-publisher-key";
		GameObject payment = Make("MobivatePayment");
		payment.AddComponent<cydarel.Plugins.MobivatePayment.MobivatePayment>().Console = Make("Console", payment.transform).AddComponent<Text>();
	}
}
