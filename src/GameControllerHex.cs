// The hexagon board of radius 4, in axial coordinates inside a 9 x 9 array.
public class GameControllerHex : GameController {

	protected override Board NewBoard () {
		return new Board (9, 9);
	}

	protected override bool Exists (int x, int y) {
		return base.Exists (x, y) && x + y >= 4 && x + y <= 12;
	}

	protected override int[] Directions () {
		return new int[] { 1, 0, 0, 1, 1, -1 };
	}

	// a sixth of a turn
	protected override int[] TurnCell (int x, int y) {
		return new int[] { -y, x + y };
	}

	protected override int[][] Shapes () {
		return BlockRandomData.getSharedInstance ().shapesHex;
	}
}
