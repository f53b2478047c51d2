public class Board {

	public static int matrixWidth = 10, matrixHeight = 10;

	public bool[,] filled;

	// a bomb's countdown, 0 where there is none
	public int[,] bombs;

	public Board (int width, int height) {
		filled = new bool[width, height];
		bombs = new int[width, height];
	}
}
