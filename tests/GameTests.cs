using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameController;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	static readonly StringWriter output = new StringWriter ();
	static readonly string boot;
	static readonly int[] Dot = { 0, 0 }, Line = { 0, 0, 1, 0 };

	static GameTests () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Console.SetOut (output);
		Program.Boot ();
		boot = output.ToString ();
	}

	static string Logged (Action action) {
		output.GetStringBuilder ().Clear ();
		action ();
		return output.ToString ();
	}

	static string Do (params string[] actions) {
		return Logged (() => Array.ForEach (actions, Program.Do));
	}

	static string Place (int index, int x, int y) {
		return Do ("GameController.PlaceBlock=" + index + "," + x + "," + y);
	}

	static void Menu () {
		Application.LoadLevel ("MainMenuScene");
		Host.Frame ();
	}

	static GameController NewGame (string mode = "ButtonClassic", string play = "ButtonPlay1010=10") {
		Menu ();
		Do ("CanvasMainMenu." + play, "CanvasNewGame." + mode);
		return sharedGameController;
	}

	static void Fill (Func<int, int, bool> filled) {
		foreach (var (x, y) in Enumerable.Range (0, 100).Select (i => (i / 10, i % 10))) {
			sharedGameController.board.filled [x, y] = filled (x, y);
		}
	}

	[Fact]
	public void StartsServicesAdsAndTheMenu () {
		Assert.Contains ("Show BannerView", boot);
		Assert.Contains ("Login failed", boot);
		Assert.Contains ("LogScreen Home", boot);
	}

	[Fact]
	public void Plays1010AtASizeHardDealsLargerBlocks () {
		GameController game = NewGame ("ButtonHardMode", "ButtonPlay1010=8");
		Assert.Equal ("GameScene", Application.loadedLevelName);
		Assert.Equal (64, game.board.filled.Length);
		Assert.Equal (GameMode.Hard, gameMode);
		for (int i = 0; i < 20; i++) {
			game.RestartGame ();
			Assert.All (game.blocks, block => Assert.True (block.Length >= 8));
		}
	}

	[Fact]
	public void PlaysHexWithoutHardAndClearsADiagonal () {
		Menu ();
		Do ("CanvasMainMenu.ButtonPlayHex");
		Assert.False (GameObject.Find ("buttonHard").activeSelf);
		Do ("CanvasNewGame.ButtonClassic");
		GameController game = sharedGameController;
		Assert.IsType<GameControllerHex> (game);

		game.blocks = new[] { Dot, Dot, Dot };
		Assert.Contains ("PlayOneShot returned", Place (0, 0, 0));
		// the line along 1,-1 from 0,4 to 4,0, full but for 4,0
		for (int i = 0; i < 4; i++) {
			game.board.filled [i, 4 - i] = true;
		}
		Assert.Contains ("textPoints: 11", Place (0, 4, 0));
		Assert.DoesNotContain (true, game.board.filled.Cast<bool> ());
	}

	[Fact]
	public void PlacesClearsRowAndColumnDealsNewHand () {
		GameController game = NewGame ();
		Fill ((x, y) => x == 0 ^ y == 0);
		game.blocks = new[] { Dot, Line, Dot };
		Assert.Contains ("PlayOneShot returned", Place (1, 9, 9));
		Assert.Contains ("PlayOneShot returned", Place (0, 1, 0));
		Assert.Contains ("textPoints: 21", Place (0, 0, 0));
		Assert.DoesNotContain (true, game.board.filled.Cast<bool> ());

		Assert.DoesNotContain ("newBlocks", Place (1, 3, 3));
		Assert.Contains ("PlayOneShot newBlocks", Place (2, 0, 0));
		Assert.Equal (24, game.pointsScored);
		Assert.All (game.blocks, Assert.NotNull);
	}

	[Fact]
	public void BombsComeCountDownClearAndExplode () {
		GameController game = NewGame ("ButtonBombMode");
		for (int i = 0; i < 5; i++) {
			game.blocks = new[] { Dot, Dot, Dot };
			Assert.Equal (i == 4, Place (0, i, 5).Contains ("PlayOneShot bombOpen"));
		}
		Assert.Equal (1, game.board.bombs.Cast<int> ().Count (countdown => countdown == 9));

		game.RestartGame ();
		game.blocks = new[] { Dot, Dot, Dot };
		Fill ((x, y) => x > 0 && y == 0 || x + y == 18);
		game.board.bombs [5, 0] = 9;
		game.board.bombs [9, 9] = 2;
		Place (0, 0, 0);
		Assert.Equal (0, game.board.bombs [5, 0]);
		Assert.Equal (1, game.board.bombs [9, 9]);

		string log = Place (1, 3, 3);
		Assert.Contains ("PlayOneShot bombExploded", log);
		Assert.Contains ("textMessage: BOMB EXPLODED", log);
		Do ("CanvasGameOver.BackToHome");
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void BlocksTurnOnlyInRotateMode () {
		GameController game = NewGame ();
		game.blocks = new[] { Line, Line, Line };
		Do ("GameController.RotateBlock=0");
		Assert.Same (Line, game.blocks [0]);

		game = NewGame ("ButtonRotateMode");
		game.blocks = new[] { Line, Line, Line };
		Do ("GameController.RotateBlock=0");
		Assert.Equal (new[] { 0, 0, 0, 1 }, game.blocks [0]);
		// only a turned line fits
		game.blocks [0] = Line;
		Fill ((x, y) => x > 0 || y > 1);
		Do ("GameController.CheckGameOVer");
		Assert.Equal (GameState.Playing, gameState);
	}

	[Fact]
	public void GameOverWhenNoBlockFitsThenRestart () {
		GameController game = NewGame ();
		GameData.getSharedGamedata ().isAdmobEnable = true;
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		// two holes in every row and column, none beside another
		Fill ((x, y) => x != y && x != (y + 5) % 10);
		game.blocks = new[] { Dot, Line, Line };
		string log = Place (0, 0, 0);
		Assert.Equal (GameState.GameOver, gameState);
		Assert.DoesNotContain ("BOMB EXPLODED", log);
		Assert.Contains ("PlayOneShot outOfMove", log);
		Assert.Contains ("PlayOneShot gameOver", log);
		Assert.EndsWith ("textFinalPoints: 1", log.Split ("Show InterstitialAd") [0].Trim ());

		Do ("CanvasGameOver.RestartGame");
		Assert.Equal (GameState.Playing, gameState);
		Assert.Equal (0, game.pointsScored);
		Assert.True (GameObject.Find ("CanvasGameOver") == null);
	}

	[Fact]
	public void PauseStopsPlayRestartsOrGoesHome () {
		GameController game = NewGame ();
		game.blocks = new[] { Dot, Dot, Dot };
		Do ("GameController.ButtonPause", "GameController.PlaceBlock=0,5,5");
		Assert.Equal (GameState.Paused, gameState);
		Assert.False (game.board.filled [5, 5]);
		Do ("CanvasPause.HidePanelMain", "GameController.PlaceBlock=0,5,5");
		Assert.True (game.board.filled [5, 5]);

		Do ("GameController.ButtonPause", "CanvasPause.RestartGame");
		Assert.Equal (GameState.Playing, gameState);
		Assert.Equal (0, game.pointsScored);
		Do ("GameController.ButtonPause", "CanvasPause.BackToHome");
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MagicHatTutorialThenNewHandThenStore () {
		GameController game = NewGame ();
		Do ("GameController.ButtonMagicHat");
		Assert.Contains ("textPage: 2/2", Do ("CanvasMagicHatTutorial.ButtonNextPage"));
		Do ("CanvasMagicHatTutorial.ButtonNextPage");
		Assert.True (GameObject.Find ("CanvasMagicHatTutorial") == null);
		Assert.True (SaveLoadProgress.LoadGame ().isMagicHatTutorialShown);

		GameData.getSharedGamedata ().numMagicHat = 1;
		game.blocks = new int[3][];
		Assert.Contains ("PlayOneShot newMagicHat", Do ("GameController.ButtonMagicHat"));
		Assert.All (game.blocks, Assert.NotNull);
		Assert.Equal (0, SaveLoad.LoadGame ().numMagicHat);
		Assert.Contains ("BuyItem blockfruit.3_magic_hats", Do ("GameController.ButtonMagicHat"));
		Assert.Equal (0, GameData.getSharedGamedata ().numMagicHat);
	}

	[Fact]
	public void SettingsTintButtonsAndSaveTheSkin () {
		Menu ();
		GameObject.Find ("CanvasMainMenu").GetComponent<CanvasMainMenu> ().ButtonSettings ();
		// the prefab's buttons: a background and a shape
		Button[] buttons = { new GameObject ("0").AddComponent<Button> (), new GameObject ("1").AddComponent<Button> () };
		foreach (Button button in buttons) {
			button.gameObject.AddComponent<Image> ();
			new GameObject ("shape").AddComponent<Image> ().transform.parent = button.transform;
		}
		GameObject.Find ("CanvasSelectSkin").GetComponent<CanvasSelectSkin> ().buttons = buttons;
		Host.Frame ();
		Assert.Equal (BlockRandomData.getSharedInstance ().shapeColors [1], buttons [1].GetComponentsInChildren<Image> () [1].color);

		Do ("CanvasSelectSkin.ButtonSelect=1");
		Assert.Equal (Utilities.getColorFromRGB (160, 160, 160), buttons [0].GetComponent<Image> ().color);
		Assert.Equal (Utilities.getColorFromRGB (100, 100, 100), buttons [1].GetComponent<Image> ().color);
		Assert.Equal (1, SaveLoad.LoadGame ().currentSkinIndex);
		Do ("CanvasSelectSkin.ButtonBack");
		Assert.True (GameObject.Find ("CanvasSelectSkin") == null);
	}

	[Fact]
	public void DayNightSwitchesTheBackgroundAndIsSaved () {
		Menu ();
		bool wasDay = GameData.getSharedGamedata ().isDayMode;
		Do ("CanvasMainMenu.ButtonToogleDayNight");
		Assert.Equal (Utilities.hexToColor (wasDay ? "#444444" : "#DADADA"), Camera.main.backgroundColor);
		Assert.Equal (!wasDay, SaveLoad.LoadGame ().isDayMode);
	}

	[Fact]
	public void LeaderboardIsShown () {
		Menu ();
		Assert.Contains ("ShowLeaderboardUI", Do ("CanvasMainMenu.ButtonLeader"));
	}

	[Fact]
	public void RateOpensTheStorePage () {
		Menu ();
		Assert.Contains ("OpenURL market://details?id=com.dorlario.blockfruit", Do ("CanvasMainMenu.ButtonRate"));
	}

	[Fact]
	public void RemoveAdsOnlyWhenPurchased () {
		Menu ();
		GameData.getSharedGamedata ().isAdmobEnable = true;
		Assert.Contains ("BuyItem blockfruit.removead", Do ("CanvasMainMenu.ButtonNoAds"));
		Assert.True (GameData.getSharedGamedata ().isAdmobEnable);

		string log = Logged (() => StoreEvents.OnMarketPurchase (InAppAssets.NO_ADS_LTVG, "", null));
		Assert.Contains ("Destroy BannerView", log);
		Assert.Contains ("Destroy InterstitialAd", log);
		Assert.False (SaveLoad.LoadGame ().isAdmobEnable);
		Do ("CanvasMainMenu.ButtonNoAds");
		Assert.NotNull (GameObject.Find ("CanvasDidRemoveAds"));
		// at the next start the ads stay off
		GoogleMobileAdsDemoScript adsOff = new GameObject ("AdmobOff").AddComponent<GoogleMobileAdsDemoScript> ();
		Host.Frame ();
		adsOff.ShowInterstitial ();
		adsOff.ShowInterstitial ();

		// the ads back, for the other tests
		GameData.getSharedGamedata ().isAdmobEnable = true;
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().StartAdmob ();
	}

	[Fact]
	public void ThreeMagicHatsBought () {
		Menu ();
		int hats = GameData.getSharedGamedata ().numMagicHat;
		StoreEvents.OnMarketPurchase (InAppAssets.THREE_MAGIC_HATS_PACK, "", null);
		Assert.Equal (hats + 3, SaveLoad.LoadGame ().numMagicHat);

		NewGame ();
		Assert.Contains ("textMagicHat: " + (hats + 6), Logged (() => StoreEvents.OnMarketPurchase (InAppAssets.THREE_MAGIC_HATS_PACK, "", null)));
		Assert.Equal (hats + 6, SaveLoad.LoadGame ().numMagicHat);
	}

	[Fact]
	public void BackKeyExitDialog () {
		Menu ();
		Do ("Escape");
		CanvasExitGame dialog = CanvasExitGame.shareInstance;
		Do ("Escape");
		Assert.Same (dialog, CanvasExitGame.shareInstance);
		Do ("CanvasExitGame.ButtonNo");
		Assert.True (CanvasExitGame.shareInstance == null);
		Assert.Contains ("Quit", Do ("Escape", "CanvasExitGame.ButtonYes"));
	}

	[Fact]
	public void BackToTheAppShowsAnInterstitial () {
		Menu ();
		GameData.getSharedGamedata ().isAdmobEnable = true;
		// the first call is let pass
		Assert.Contains ("Show InterstitialAd", Do ("GlobalServices.OnApplicationPause=false", "GlobalServices.OnApplicationPause=false"));
	}

	[Fact]
	public void MutedSourcesPlayNothing () {
		GameData gameData = GameData.getSharedGamedata ();
		gameData.isSoundOff = gameData.isMusicOff = true;
		AudioManager.UpdateSound ();
		AudioManager.UpdateMusic ();
		Assert.False (AudioManager.AudioSourceBackground ().enabled);
		Assert.Equal ("", Logged (() => AudioManager.PlaySound (AudioManager.Instance ().drop)));

		gameData.isSoundOff = gameData.isMusicOff = false;
		AudioManager.UpdateSound ();
		AudioManager.UpdateMusic ();
	}

	[Fact]
	public void BrokenSaveReadsAsNew () {
		GameData.getSharedGamedata ().bestScoredHex = 42;
		SaveLoad.SaveGame ();
		Assert.Equal (42, SaveLoad.LoadGame ().bestScoredHex);
		File.WriteAllText (Application.persistentDataPath + "/savedGames.gd", "broken");
		Assert.Equal (0, SaveLoad.LoadGame ().bestScoredHex);
		SaveLoad.SaveGame ();
	}

	[Fact]
	public void ButtonClickPlaysItsSound () {
		ButtonAudioSource button = new GameObject ("ButtonPlay").AddComponent<ButtonAudioSource> ();
		Assert.Contains ("Play audioSource", Logged (button.PlayButtonClicked));
	}
}
