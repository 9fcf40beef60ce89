/*
 * Runs a multi-stage parking sequence in which the player drives several cars in turn and then
 * finishes the level. OnTriggerEnter reacts to contact with colliders tagged CarParkingPoint,
 * CarParkingPoint2 or CarParkingPoint3, and branches on the static MainMenu.Level to pick which
 * entries of gamemanager.car to hand over between. Each handover hides the reached point, shuts
 * off the current car, points the main camera at the next car, starts it and reveals the next
 * parking object. The next object appears either at once or through a delayed Invoke of Parking2
 * or Parking3. Completion goes through LevleComplete, which shows the panel, schedules Winadd to
 * freeze time and advances the saved "levels" progress.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	/// <summary>
	/// Object expected to carry the GamePlay component whose GameCompletePanel LevleComplete calls;
	/// if that component is absent, the call throws.
	/// </summary>
	public GameObject script;
	/// <summary>
	/// Supplies the car list. Each level's branch reads fixed indices, so it must hold every index
	/// used, up to car[41] for level 20.
	/// </summary>
	[SerializeField] private GameManger gamemanager;
	/// <summary>
	/// Second parking target, activated by Parking2 after the first handover.
	/// </summary>
	public GameObject parking2;
	/// <summary>
	/// Third parking target, activated by Parking3 or directly in some CarParkingPoint2 branches.
	/// </summary>
	public GameObject parking3;
	/// <summary>
	/// Switched on or off only by specific level branches; levels without such a line leave it as
	/// it was.
	/// </summary>
	public GameObject Ramp;
	public string Unlock;

	/// <summary>
	/// Run only through Invoke by its string name, so renaming it stops the delayed activation
	/// without any compile error; Parking3 below is used the same way.
	/// </summary>
	void Parking2()
	{
		parking2.SetActive(true);
	}
	void Parking3()
	{
		parking3.SetActive(true);
	}
	/// <summary>
	/// The three tag checks are separate ifs, and inside each a level without a branch does
	/// nothing. For example, level 2 touching CarParkingPoint leaves everything unchanged and only
	/// reacts at CarParkingPoint3.
	/// </summary>
	void OnTriggerEnter (Collider obj)
	{



		if (obj.gameObject.tag == "CarParkingPoint")
		{
			
			
			// Level 1 hands control from car[0] to car[1]; the other branches repeat this pattern
			// with their own index pairs.
			if (MainMenu.Level == 1)
			{
				// Deactivating the reached point first stops its collider from raising further
				// trigger events, so the handover runs once per point.
				obj.gameObject.SetActive(false);
				// All three flags are cleared on the outgoing car before the incoming one gets
				// canControl, so within this handler the two cars never both have control set.
				gamemanager.car[0].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[0].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[0].GetComponent<RCCCarControllerV2>().engineRunning=false;
			RCCCarCamera camera; 
			// The camera is looked up by the MainCamera tag on every handover; the scene must have
			// a tagged camera carrying RCCCarCamera, or the next line throws.
			camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[1].transform;
				gamemanager.car[1].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[1].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				// Parking2 fires 2 seconds later in scaled time, so the second target appears only
				// after the new car has been handed over.
				Invoke ("Parking2", 2f);
			}
			else if(MainMenu.Level == 5) {
				obj.gameObject.SetActive(false);
				gamemanager.car[21].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[21].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[21].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[20].transform;
				obj.gameObject.SetActive(false);
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
				else if (MainMenu.Level == 8) {
				obj.gameObject.SetActive(false);
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[22].transform;
				obj.gameObject.SetActive(false);
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			else if(MainMenu.Level == 10)
			{
				obj.gameObject.SetActive(false);
				gamemanager.car[24].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[24].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[24].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[25].transform;
				obj.gameObject.SetActive(false);
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);

			}
			else if (MainMenu.Level == 6) {
				obj.gameObject.SetActive(false);
				gamemanager.car[2].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[2].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[2].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[3].transform;
				obj.gameObject.SetActive(false);
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			else if (MainMenu.Level == 3) {
				obj.gameObject.SetActive(false);
				gamemanager.car[13].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[13].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[13].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[8].transform;
				gamemanager.car[8].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[8].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			else if (MainMenu.Level == 7) {
				obj.gameObject.SetActive(false);
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[9].transform;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			
			else if (MainMenu.Level == 9) {
				obj.gameObject.SetActive(false);
				gamemanager.car[5].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[5].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[5].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[6].transform;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			
			
		
			else if (MainMenu.Level == 11) {
				obj.gameObject.SetActive(false);
				gamemanager.car[27].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[27].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[27].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[28].transform;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			else if (MainMenu.Level == 13) {
				obj.gameObject.SetActive(false);
				gamemanager.car[30].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[30].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[30].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[31].transform;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			else if (MainMenu.Level == 15) {
				obj.gameObject.SetActive(false);
				gamemanager.car[33].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[33].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[33].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[34].transform;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking2", 2f);
			}
			
			else if (MainMenu.Level == 16) {
				obj.gameObject.SetActive(false);
				gamemanager.car[36].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[36].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[36].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[37].transform;
				gamemanager.car[37].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[37].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				Ramp.SetActive (true);
			}
			else if (MainMenu.Level == 18) {
				obj.gameObject.SetActive(false);
				gamemanager.car[38].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[38].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[38].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[39].transform;
				gamemanager.car[39].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[39].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				// Unlike level 16, levels 18 and 20 switch the ramp off at this stage.
				Ramp.SetActive (false);

			}
			else if (MainMenu.Level == 20) {
				obj.gameObject.SetActive(false);
				gamemanager.car[40].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[40].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[40].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[41].transform;
				gamemanager.car[41].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[41].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				Ramp.SetActive (false);



			}
		}
		
		// Second stage: levels 1 and 3 finish here. The other listed levels hand over to a third
		// car and reveal parking3, some at once and some through Parking3 after 2 seconds.
		if (obj.gameObject.tag == "CarParkingPoint2") {

			if (MainMenu.Level == 1) {
				// This branch does not hide the point, so each fresh entry schedules another
				// LevleComplete call; the level check in LevleComplete keeps progress from
				// advancing twice.
				Invoke ("LevleComplete", 2f);

			}
			else if (MainMenu.Level == 3) {
				Invoke ("LevleComplete", 2f);
				
			}
			else if (MainMenu.Level == 5) {
				// Level 5's third car is car[19].
				obj.gameObject.SetActive(false);
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[19].transform;
				gamemanager.car[19].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[19].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				// Activated directly rather than through Invoke, so the third target appears in
				// the same frame as the handover.
				parking3.SetActive(true);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 6) {
				obj.gameObject.SetActive(false);
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[4].transform;
				obj.gameObject.SetActive(false);
				gamemanager.car[4].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[4].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 7) {
				obj.gameObject.SetActive(false);
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[11].transform;
				gamemanager.car[11].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[11].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				parking3.SetActive(true);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 8) {
				obj.gameObject.SetActive(false);
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[23].transform;
				gamemanager.car[23].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[23].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				parking3.SetActive(true);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 9) {
				obj.gameObject.SetActive(false);
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[7].transform;
				gamemanager.car[7].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[7].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				parking3.SetActive(true);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 10) {
				obj.gameObject.SetActive(false);
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[26].transform;
				gamemanager.car[26].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[26].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				// Level 10 reveals parking3 at once and leaves Ramp unchanged.
				parking3.SetActive(true);
			}
			else if (MainMenu.Level == 11) {
				obj.gameObject.SetActive(false);
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[29].transform;
				gamemanager.car[29].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[29].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 13) {
				obj.gameObject.SetActive(false);
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[32].transform;
				gamemanager.car[32].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[32].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				Invoke ("Parking3", 2f);
				Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 15) {
				obj.gameObject.SetActive(false);
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().canControl=false;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().runEngineAtAwake=false;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().engineRunning=false;
				RCCCarCamera camera; 
				camera =	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				camera.playerCar =	gamemanager.car[35].transform;
				gamemanager.car[35].GetComponent<RCCCarControllerV2>().canControl=true;
				gamemanager.car[35].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
				// Level 15 reveals the third point via Parking3 and leaves Ramp unchanged.
				Invoke ("Parking3", 2f);
			}
		}
		// Third stage: every level reaching this point is completed, with no level check.
		if (obj.gameObject.tag == "CarParkingPoint3") {
			// Writes to the Unity console only; gameplay is unaffected.
			print ("333333333333");
		
			// The point stays active here as well, so repeated contacts schedule extra
			// LevleComplete calls.
			Invoke ("LevleComplete", 2f);


		}
	}
		
	/// <summary>
	/// Shows an ad only while the "Adds" preference is 0, its default when unset; any other value
	/// skips it. Setting timeScale to 0 then freezes physics and any pending scaled-time Invokes
	/// until MainMenu.Start sets it back to 1.
	/// </summary>
	void Winadd ()
	{
		if (PlayerPrefs.GetInt ("Adds", 0) == 0) {
			AdsManager.Instance.ShowUnityAdmobStartApp ();
		}
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Public, and also invoked by string name from OnTriggerEnter, so the method name must stay as
	/// spelled.
	/// </summary>
	public void LevleComplete ()
	{
		//**************for completed game panel*************
		script.GetComponent<GamePlay> ().GameCompletePanel ();
		// Winadd runs 0.25 seconds later in scaled time, so the game keeps running briefly after
		// the panel is shown before time freezes.
		Invoke ("Winadd", 0.25f);
		// Advances progress only when the finished level is the highest unlocked one. With levels
		// = 4, finishing level 4 stores 5, while replaying level 2 changes nothing. A repeated
		// call also adds nothing, because Level then no longer equals the stored value.
		if (MainMenu.Level == PlayerPrefs.GetInt ("levels")) {
			// This will increment the levels after each completion
			PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels", 0) + 1);
		}
	}
}
