using UnityEngine;

/// <summary>
/// Holds the country and device ID passed in through its setters, and logs each one when it is set.
/// </summary>
public class MsgManager : SingletonMono<MsgManager>
{
	public string deviceID = string.Empty;
	public string country  = string.Empty;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Init()
	{
	}
	
	public void SetCountry(string s)
	{
		country = s;
		
		Debug.Log("country:"+country);
	}

	public void SetDeviceID(string s)
	{
		deviceID = s;
		
		Debug.Log("deviceID:"+deviceID);
	}
}
