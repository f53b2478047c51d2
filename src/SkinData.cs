/*
 * Supplies block and tile sprites for the square (1010) and hex boards, choosing between two
 * resource folders from the shared isHex flag on every request. The tile sprites are static and
 * are loaded by the single-string constructor. Block sprites for each shape load lazily into
 * static caches shared by all instances.
 */
using UnityEngine;


public class SkinData{

	//1010 Mode
	static string folderName = "Skin Shape/0. 1010/";

	//Hex Mode
	static string folderNameHex = "Skin Shape/0. Hex/";

	Sprite bgrSprite;
	Sprite blockSprite; 
	public bool isHaveBgrColor;

	/// <summary>
	/// Ten slots each, indexed by shape number 0-9; any higher index throws.
	/// </summary>
	static Sprite[] listBlockSprite1010 = new Sprite[10];
	static Sprite[] listBlockSpriteHex = new Sprite[10];

	static Sprite tileSprite1010;
    static Sprite tileBgrSprite1010;

	static Sprite tileSpriteHex;
	static Sprite tileBgrSpriteHex;

	public SkinData(string blockNameVal, bool haveBgrColor){

	}

    public SkinData(string blockNameVal) {
        // Fills statics shared by every SkinData, so each construction through this overload
        // reloads them for all instances.
        tileSprite1010 = Resources.Load<Sprite>(SkinData.folderName + "Tile");
        tileBgrSprite1010 = Resources.Load<Sprite>(SkinData.folderName + "TileBgr");

        tileSpriteHex = Resources.Load<Sprite>(SkinData.folderNameHex + "Tile");
        tileBgrSpriteHex = Resources.Load<Sprite>(SkinData.folderNameHex + "TileBgr");
    }

	public SkinData(string blockNameVal, string blockDayNameVal, string bgrNameVal, string bgrDayNameVal){
		
	}


	string GetPathFromResourceName(string name){

		var path = folderName;
		if (GameData.getSharedGamedata().isHex){
			path = folderNameHex;
		}


		return path + name;
	}


	public void UpdateSprites()
	{
		if (!bgrSprite) {
			bgrSprite = GetBlockSprite ();
		}

		if (!blockSprite) {
			blockSprite = GetBlockSprite();
		}
	}

	public Sprite GetBlockSprite()
	{	
		if (GameData.getSharedGamedata ().isHex) {
			return tileSpriteHex;
		}

		return tileSprite1010;
	}

	public Sprite GetBlockSprite(int shapeIdx)
	{	
		// The cache is picked by board type, so hex and square sprites never mix.
		var arr = GameData.getSharedGamedata ().isHex ? listBlockSpriteHex : listBlockSprite1010;

		// For example, shapeIdx 0 on a square board loads "Skin Shape/0. 1010/1", and the result
		// is kept, so later calls skip Resources.Load. A missing resource stays null and is looked
		// up again on the next call.
		if (arr [shapeIdx] == null) {
            arr[shapeIdx] = Resources.Load<Sprite>(GetPathFromResourceName((shapeIdx + 1).ToString()));
		}
		return arr[shapeIdx];
	}

	public Sprite GetBgrSprite()
	{
		if (GameData.getSharedGamedata ().isHex) {
			return tileBgrSpriteHex;
		}

        return tileBgrSprite1010;
	}

	public Color GetBgrColor()
	{
		// Skins with a background color get one of two fixed colors depending on day mode; all
		// others get white.
		if (isHaveBgrColor) {

			if (GameData.getSharedGamedata().isDayMode){
				return Utilities.hexToColor("#DADADA");
			}

			return Utilities.hexToColor("#444444");
		}

		return Color.white;
	}
}
