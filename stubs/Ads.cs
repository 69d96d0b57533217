// Stand-ins for the ad services that the menu and pause buttons message: they show no ad and only
// print that they were asked.
using UnityEngine;

[System.Serializable]
public class AdvertisementManager : MonoBehaviour
{
	public virtual void interstitial_show()
	{
		print("interstitial asked");
	}
}

[System.Serializable]
public class ads_airpush : MonoBehaviour
{
	public virtual void Start_sTartaps()
	{
		print("start ad asked");
	}
}
