using UnityEngine;
using System;
using System.IO;

public class GameControl : MonoBehaviour {
	/// <summary>
	/// Set by the first instance's Awake and null before it, so other scripts must not read it
	/// earlier.
	/// </summary>
	public static GameControl control; //the single persistent instance
	public int difficulty = 0;		//0 = New Game, 1 = Normal, 2 = Hard, 3 = Hardcore, may only need to differentiate between 2 and 3
	public int checkpoint = 0;		//0 = before sun
	public int mainQuest = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	public int sideQuest1 = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	public int sideQuest2 = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	/// <summary>
	/// health, moving, busy, doorFall and outside are never written by Save or restored by Load.
	/// </summary>
	public int health = 0;			//same as the player's health, but persistent between levels
	public bool foundMap = false;			//resets with attempt
	public bool moving = false;				//sets sound effects in background music
	public bool busy;						//prevents player from moving during talk, death, and cutscenes
	public bool doorFall = false;			//a surface door to the tower has been fallen through
	public bool outside;					//If the player is in the cave, set to false

	/// <summary>
	/// These six are saved and loaded like the named fields.
	/// </summary>
	public int int1 = 0;		//The Unity3D engine has a hard time keeping track of what to save, so I'm attaching these nothing variables in the event I need to fill them for whatever reason
	public int int2 = 0;		//Ditto
	public int int3 = 0;		//Ditto
	public bool bool1 = false;	//Ditto
	public bool bool2 = false;	//Ditto
	public bool bool3 = false;	//Ditto

	void Awake(){
		//if there is no control, have this GameControl persist between levels
		if(control == null){
			// The first instance survives scene loads. Later copies destroy their whole
			// GameObject, so nothing else should live on it.
			DontDestroyOnLoad (gameObject);
			control = this;
		}
		//otherwise, destroy this GameControl if the control is a copy
		else if(control != this){
			Destroy (gameObject);
		}
	} //end Awake()

	//Save to the persistent data path
	public void Save () {
		// Each call overwrites the single save file. File errors propagate to the caller.
		SaveData data = new SaveData ();
		//Game data to be saved
		data.difficulty = difficulty;
		data.checkpoint = checkpoint;
		data.mainQuest = mainQuest;
		data.sideQuest1 = sideQuest1;
		data.sideQuest2 = sideQuest2;
		data.foundMap = foundMap;

		data.int1 = int1;
		data.int2 = int2;
		data.int3 = int3;
		data.bool1 = bool1;
		data.bool2 = bool2;
		data.bool3 = bool3;
		//serialize the data and write it to the file
		File.WriteAllText (Application.persistentDataPath + "/aquam.situla", JsonUtility.ToJson (data));
	}

	//Load from the persistent data path
	public void Load () {
		//check if the file exists, and if it does...
		if (File.Exists (Application.persistentDataPath + "/aquam.situla")) {
			//read the file and turn it back into data
			SaveData data = JsonUtility.FromJson<SaveData> (File.ReadAllText (Application.persistentDataPath + "/aquam.situla"));
			//Value of saved data
			difficulty = data.difficulty;
			// If the file is missing, every field stays as it was. A field absent from the file
			// loads as its SaveData default of 0 or false.
			checkpoint = data.checkpoint;
			mainQuest = data.mainQuest;
			sideQuest1 = data.sideQuest1;
			sideQuest2 = data.sideQuest2;
			foundMap = data.foundMap;

			int1 = data.int1;
			int2 = data.int2;
			int3 = data.int3;
			bool1 = data.bool1;
			bool2 = data.bool2;
			bool3 = data.bool3;
		}
	}
} // end this class


//Take basic data that doesn't refer to things like Game Objects and transforms
//Objects of UnityEngine types can't be stored in the save file
[Serializable]
class SaveData{
	//SaveData is only for the GameControl class
	public int difficulty = 0;		//0 = New Game, 1 = Normal, 2 = Hard, 3 = Hardcore, may only need to differentiate between 2 and 3
	/// <summary>
	/// Field names are the JSON keys. Renaming one stops existing save files from restoring it.
	/// </summary>
	public int checkpoint = 0;		//0 = before sun
	public int mainQuest = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	public int sideQuest1 = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	public int sideQuest2 = 0;		//0 = not started, 1,2,3, etc. dependent on ease of saving variables
	public bool foundMap = false;	//resets with attempt

	//The Unity3D engine has a hard time keeping track of what to save, so I'm attaching these nothing variables in the event I need to fill them for whatever reason
	public int int1 = 0;
	public int int2 = 0;
	public int int3 = 0;
	public bool bool1 = false;
	public bool bool2 = false;
	public bool bool3 = false;
}
