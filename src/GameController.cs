/*
 * Runs one game on a square board. It deals a hand of three random shapes, places the one chosen
 * where it fits, clears full lines, counts bombs down in Bomb mode and ends the game when no block
 * in the hand fits anywhere. The board size, the cell test, line directions, turning and the shape
 * table come from virtual methods, which GameControllerHex overrides. Within PlaceBlock, placing,
 * clearing, the bomb update, refilling the hand and the game-over check happen in that order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public enum GameMode { None, Classic, Bomb, Hard, CanRotate }

	public enum GameState { Playing, Paused, GameOver }

	public static GameController sharedGameController;
	/// <summary>
	/// This class never sets gameMode, and RestartGame does not reset it. None gets no special
	/// branch, so it plays like Classic.
	/// </summary>
	public static GameMode gameMode;
	public static GameState gameState;

	public Text textPoints;
	public Text textMagicHat;

	public int pointsScored;
	public Board board;

	// the hand: each block's cell offsets, null once placed
	public int[][] blocks = new int[3][];

	/// <summary>
	/// This counter is incremented only in UpdateBombs, so it counts only Bomb-mode placements that
	/// did not explode.
	/// </summary>
	int numPlacements;

	void Awake () {
		sharedGameController = this;
	}

	// Use this for initialization
	void Start () {
		RestartGame ();
	}

	public void RestartGame () {
		board = NewBoard ();
		pointsScored = 0;
		numPlacements = 0;
		gameState = GameState.Playing;
		NewBlocks ();
		textPoints.text = pointsScored.ToString ();
		textMagicHat.text = GameData.getSharedGamedata ().numMagicHat.ToString ();
	}

	void NewBlocks () {
		int[][] shapes = Shapes ();
		for (int i = 0; i < blocks.Length; i++) {
			// Random.Range excludes its upper bound, so Hard draws indices 5 to 9 and skips the
			// five smallest shapes.
			blocks [i] = shapes [Random.Range (gameMode == GameMode.Hard ? 5 : 0, shapes.Length)];
			// 12 is a whole number of square and of hex turns
			for (int turns = Random.Range (0, 12); turns > 0; turns--) {
				blocks [i] = Turn (blocks [i]);
			}
		}
	}

	// Drops hand block index with its first cell at x, y.
	public void PlaceBlock (int index, int x, int y) {
		// The index must be 0 to 2. A null entry has already been placed, and placing it again is
		// ignored.
		int[] block = blocks [index];
		if (gameState != GameState.Playing || block == null) {
			return;
		}
		if (!Fits (block, x, y)) {
			AudioManager.PlaySound (AudioManager.Instance ().returned);
			return;
		}

		AudioManager.PlaySound (AudioManager.Instance ().drop);
		for (int i = 0; i < block.Length; i += 2) {
			var (cellX, cellY) = CellAt (block, i, x, y);
			board.filled [cellX, cellY] = true;
		}
		blocks [index] = null;
		// A placed block scores one point per cell, so a 3-cell block gives 3. ClearLines then
		// adds 10 per full line.
		pointsScored += block.Length / 2;
		ClearLines ();
		textPoints.text = pointsScored.ToString ();

		// Lines are cleared before the countdown, so clearing a bomb's line in time defuses it.
		// After an explosion GameOver has already run, and the return skips the refill and the
		// check.
		if (gameMode == GameMode.Bomb && !UpdateBombs ()) {
			return;
		}
		// The hand is refilled only after all three blocks are placed.
		if (blocks.All (b => b == null)) {
			NewBlocks ();
			AudioManager.PlaySound (AudioManager.Instance ().newBlocks);
		}
		CheckGameOVer ();
	}

	// the board cell of the block's offset i, with its first cell at x, y
	(int x, int y) CellAt (int[] block, int i, int x, int y) {
		// For block {0,0,1,0,0,1} at x=3, y=4, offsets 0, 2 and 4 give (3,4), (4,4) and (3,5).
		// Subtracting the first pair pins that cell to x, y whatever its value is.
		return (x + block [i] - block [0], y + block [i + 1] - block [1]);
	}

	bool Fits (int[] block, int x, int y) {
		for (int i = 0; i < block.Length; i += 2) {
			var (cellX, cellY) = CellAt (block, i, x, y);
			// Exists is tested first, so an index outside the array never reaches filled.
			if (!Exists (cellX, cellY) || board.filled [cellX, cellY]) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Lists the cells in x-then-y order and leaves out those Exists rejects, such as the hexagon's
	/// corners.
	/// </summary>
	IEnumerable<(int x, int y)> Cells () {
		for (int x = 0; x < board.filled.GetLength (0); x++) {
			for (int y = 0; y < board.filled.GetLength (1); y++) {
				if (Exists (x, y)) {
					yield return (x, y);
				}
			}
		}
	}

	// Clears every full line at once: a line is a run of cells along a direction, from edge to edge.
	void ClearLines () {
		int[] directions = Directions ();
		List<(int x, int y)> cleared = new List<(int x, int y)> ();
		for (int d = 0; d < directions.Length; d += 2) {
			int dx = directions [d], dy = directions [d + 1];
			// A line starts at a cell whose backward neighbour is off the board. On the square
			// board with direction (1,0), these are the ten cells with x = 0.
			foreach (var (x, y) in Cells ().Where (cell => !Exists (cell.x - dx, cell.y - dy))) {
				List<(int x, int y)> line = new List<(int x, int y)> ();
				for (int cellX = x, cellY = y; Exists (cellX, cellY); cellX += dx, cellY += dy) {
					line.Add ((cellX, cellY));
				}
				// Cells are emptied only after every direction has been checked. A full row
				// crossing a full column therefore scores 20, and both lines are cleared.
				if (line.All (cell => board.filled [cell.x, cell.y])) {
					pointsScored += 10;
					cleared.AddRange (line);
				}
			}
		}
		foreach (var (x, y) in cleared) {
			board.filled [x, y] = false;
			// Emptying a cell also removes its bomb.
			board.bombs [x, y] = 0;
		}
	}

	// Counts every bomb down, then puts a new one every fifth placement; false when one exploded.
	bool UpdateBombs () {
		bool exploded = false;
		foreach (var (x, y) in Cells ()) {
			// Only live counters tick down. Every counter still ticks even after one has reached
			// 0.
			if (board.bombs [x, y] > 0 && --board.bombs [x, y] == 0) {
				exploded = true;
			}
		}
		if (exploded) {
			AudioManager.PlaySound (AudioManager.Instance ().bombExploded);
			GameOver (true);
			return false;
		}

		// Bombs appear on the 5th, 10th and later placements.
		if (++numPlacements % 5 != 0) {
			return true;
		}
		// The new bomb fills a random empty cell with countdown 9, so it explodes on the ninth
		// placement after this one unless a cleared line removes it first. If the board has no
		// empty cell, no bomb is placed.
		List<(int x, int y)> empty = Cells ().Where (cell => !board.filled [cell.x, cell.y]).ToList ();
		if (empty.Count > 0) {
			var (x, y) = empty [Random.Range (0, empty.Count)];
			board.filled [x, y] = true;
			board.bombs [x, y] = 9;
			AudioManager.PlaySound (AudioManager.Instance ().bombOpen);
		}
		return true;
	}

	public void RotateBlock (int index) {
		// Turns a quarter on the square board and a sixth on the hexagon board, and only in
		// CanRotate mode.
		if (gameMode == GameMode.CanRotate && blocks [index] != null) {
			blocks [index] = Turn (blocks [index]);
		}
	}

	public void CheckGameOVer () {
		if (!blocks.Any (block => block != null && CanPlace (block))) {
			GameOver (false);
		}
	}

	bool CanPlace (int[] block) {
		// In CanRotate mode six orientations are tried, which covers the hexagon's six; on the
		// square, turns 4 and 5 repeat turns 0 and 1. In other modes only the block as held is
		// tried.
		for (int turn = 0; turn < (gameMode == GameMode.CanRotate ? 6 : 1); turn++, block = Turn (block)) {
			if (Cells ().Any (cell => Fits (block, cell.x, cell.y))) {
				return true;
			}
		}
		return false;
	}

	void GameOver (bool isBombExplode) {
		gameState = GameState.GameOver;
		// The game-over canvas is loaded from Resources and told whether a bomb caused it.
		GameObject canvas = Instantiate (Resources.Load ("Prefab/CanvasGameOver") as GameObject);
		canvas.GetComponent<CanvasGameOver> ().isBombExplode = isBombExplode;
	}

	public void ButtonPause () {
		gameState = GameState.Paused;
		Instantiate (Resources.Load ("Prefab/CanvasPause") as GameObject);
	}

	public void ButtonMagicHat () {
		ProgressData progressData = ProgressData.getSharedProgressData ();
		GameData gameData = GameData.getSharedGamedata ();

		// The first press only shows the tutorial and saves the progress flag; no hat is spent.
		if (!progressData.isMagicHatTutorialShown) {
			progressData.isMagicHatTutorialShown = true;
			SaveLoadProgress.SaveGame ();
			Instantiate (Resources.Load ("Prefab/CanvasMagicHatTutorial") as GameObject);
		} else if (gameData.numMagicHat > 0) {
			gameData.numMagicHat--;
			SaveLoad.SaveGame ();
			textMagicHat.text = gameData.numMagicHat.ToString ();
			// Deals a full new hand, which also replaces blocks not yet placed, then checks for
			// game over again.
			NewBlocks ();
			AudioManager.PlaySound (AudioManager.Instance ().newMagicHat);
			CheckGameOVer ();
		} else {
			// With no hats left a purchase is requested; the count rises only when BuyMagicHat
			// runs.
			Soomla.Store.StoreInventory.BuyItem (InAppAssets.THREE_MAGIC_HATS);
		}
	}

	public void BuyMagicHat () {
		GameData gameData = GameData.getSharedGamedata ();
		gameData.numMagicHat += 3;
		SaveLoad.SaveGame ();
		textMagicHat.text = gameData.numMagicHat.ToString ();
	}

	protected virtual Board NewBoard () {
		return new Board (Board.matrixWidth, Board.matrixHeight);
	}

	protected virtual bool Exists (int x, int y) {
		return x >= 0 && y >= 0 && x < board.filled.GetLength (0) && y < board.filled.GetLength (1);
	}

	// the line directions, as dx, dy pairs
	protected virtual int[] Directions () {
		return new int[] { 1, 0, 0, 1 };
	}

	int[] Turn (int[] block) {
		int[] turned = new int[block.Length];
		for (int i = 0; i < block.Length; i += 2) {
			// Each x, y pair is turned into a new array, so the shared shape table stays
			// unchanged.
			TurnCell (block [i], block [i + 1]).CopyTo (turned, i);
		}
		return turned;
	}

	// a quarter turn
	protected virtual int[] TurnCell (int x, int y) {
		// (1,0) becomes (0,1), then (-1,0); four turns bring a cell back.
		return new int[] { -y, x };
	}

	protected virtual int[][] Shapes () {
		return BlockRandomData.getSharedInstance ().shapes1010;
	}
}
