// Stand-in for the Mapstreet install attribution: no postback leaves this machine; it is logged.
using UnityEngine;

public class AttributionMapstreet
{
	public void trackInstallPostback() { Debug.Log("Mapstreet: install postback"); }
}
