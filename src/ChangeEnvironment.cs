/*
 * Picks the wall and building textures for the current game level and writes them into shared
 * materials at start. The level, taken modulo each texture array's length, selects one index for
 * the walls and one for the buildings. Levels therefore cycle through the texture sets.
 */
using UnityEngine;

public class ChangeEnvironment : MonoBehaviour {

	//-- Tanks
	public Material[] walls;
	public Texture[] leftWall;
	public Texture[] frontWall;
	public Texture[] rightWall;

	//-- Buildings
	public Material[] building;
	public Texture[] building1;
	public Texture[] building2;
	public Texture[] building3;

	private int wTextureCounter;
	private int bTextureCounter;
	// Use this for initialization
	void Start () {
		// Example: level 7 with 3 wall textures gives index 1. frontWall and rightWall must be at
		// least as long as leftWall, and building2 and building3 as long as building1.
		wTextureCounter = SettingsGame.GetGameLevel() % leftWall.Length;
		bTextureCounter = SettingsGame.GetGameLevel() % building1.Length;
		ChangeEnvironmentTexture();
	}

	private void ChangeEnvironmentTexture(){
		walls[0].mainTexture = leftWall[wTextureCounter];
		walls[1].mainTexture = frontWall[wTextureCounter];
		walls[2].mainTexture = rightWall[wTextureCounter];

		building[0].mainTexture = building1[bTextureCounter];
		building[1].mainTexture = building2[bTextureCounter];
		building[2].mainTexture = building3[bTextureCounter];
		building[3].mainTexture = building1[bTextureCounter];
		building[4].mainTexture = building2[bTextureCounter];
		building[5].mainTexture = building3[bTextureCounter];
		building[6].mainTexture = building1[bTextureCounter];
		building[7].mainTexture = building1[bTextureCounter];
		building[8].mainTexture = building2[bTextureCounter];
		building[9].mainTexture = building3[bTextureCounter];

	}
}
