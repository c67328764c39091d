// Stand-in for the ad service, not a real one: a script on the Main Camera that receives the
// "ShowAds" message that LevelCounter sends at level 26, and prints that an ad is shown.
using System;
using UnityEngine;

public class AdService : MonoBehaviour
{
	void ShowAds()
	{
		Console.WriteLine("ad shown");
	}
}
