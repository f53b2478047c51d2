/*
 * Holds the color palette and the two shape tables, square and hexagon, in one instance that is
 * created lazily. Each shape is a flat array of x, y pairs. GameController picks a shape at random
 * from the table for its board and turns it.
 */
using UnityEngine;

public class BlockRandomData {

	static BlockRandomData sharedInstance;

	/// <summary>
	/// The ten colors are parsed from "#RRGGBB" strings by Utilities.hexToColor when the instance
	/// is built.
	/// </summary>
	public Color[] shapeColors = {
		Utilities.hexToColor ("#E74C3C"), Utilities.hexToColor ("#F39C12"), Utilities.hexToColor ("#F1C40F"), Utilities.hexToColor ("#2ECC71"), Utilities.hexToColor ("#1ABC9C"),
		Utilities.hexToColor ("#3498DB"), Utilities.hexToColor ("#9B59B6"), Utilities.hexToColor ("#E67E22"), Utilities.hexToColor ("#16A085"), Utilities.hexToColor ("#D35400")
	};

	// cell offsets x, y, smallest shape first
	public int[][] shapes1010 = {
		new int[] { 0, 0 },
		new int[] { 0, 0, 1, 0 },
		new int[] { 0, 0, 1, 0, 2, 0 },
		new int[] { 0, 0, 1, 0, 0, 1 },
		new int[] { 0, 0, 1, 0, 0, 1, 1, 1 },
		new int[] { 0, 0, 1, 0, 2, 0, 3, 0 },
		new int[] { 0, 0, 1, 0, 2, 0, 1, 1 },
		new int[] { 0, 0, 1, 0, 2, 0, 3, 0, 4, 0 },
		new int[] { 0, 0, 1, 0, 2, 0, 0, 1, 0, 2 },
		new int[] { 0, 0, 1, 0, 2, 0, 0, 1, 1, 1, 2, 1, 0, 2, 1, 2, 2, 2 }
	};

	// axial coordinates of the hexagon board
	public int[][] shapesHex = {
		new int[] { 0, 0 },
		new int[] { 0, 0, 1, 0 },
		new int[] { 0, 0, 1, 0, 2, 0 },
		new int[] { 0, 0, 1, 0, 0, 1 },
		new int[] { 0, 0, 1, 0, 0, 1, 1, 1 },
		new int[] { 0, 0, 1, 0, 2, 0, 3, 0 },
		new int[] { 0, 0, 1, 0, 1, 1, 2, 1 },
		new int[] { 0, 0, 1, 0, 2, 0, 0, 1 },
		new int[] { 0, 0, 1, 0, 2, 0, 0, 1, 1, 1 },
		new int[] { 0, 0, 1, 0, -1, 0, 0, 1, 0, -1, 1, -1, -1, 1 }
	};

	/// <summary>
	/// The first call creates the instance and later calls return that same one, so the shape
	/// arrays are shared. GameController keeps references to them in its hand, and Turn builds new
	/// arrays rather than editing them.
	/// </summary>
	public static BlockRandomData getSharedInstance () {
		if (sharedInstance == null) {
			sharedInstance = new BlockRandomData ();
		}
		return sharedInstance;
	}
}
