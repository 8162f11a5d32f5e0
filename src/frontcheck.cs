using UnityEngine;

public class frontcheck : MonoBehaviour {

static public string isfront;

	// Use this for initialization
	void Start ()
	{
		isfront = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Only a collider named "front" sets isfront; any other trigger clears it.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="front")
		{
			isfront = gameObject.name;
		}
		else
		{
			isfront = string.Empty;
		}

	}
}
