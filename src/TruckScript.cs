using UnityEngine;
public class TruckScript : MonoBehaviour {

	public GameObject script;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Winadd () {
		Time.timeScale = 0f;
		
	}
	
	public  void LevleComplete()
	
	{
		//**************for completed game panel*************
		script.GetComponent<GamePlay> ().GameCompletePanel ();
		Invoke ("Winadd", 0.25f);
		
		if (MainMenu.Level == PlayerPrefs.GetInt("levels"))
		{      
			// This will increment the levels after each completion
			PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels", 0) + 1);
			
		}
	}
	void  OnTriggerEnter(  Collider obj )

	{
		
		if (obj.gameObject.tag == "EndPoint")
		{
			Invoke ("LevleComplete", 1f);
			print ("endpoint");
		}
	}
}
