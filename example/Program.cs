// The start: does the Unity player's part. It builds what the scenes would hold, then carries out
// the clicks it is given: "Object.Method" or "Object.Method=a,b" on the named object, or a key released ("Escape").
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Program {

	public static void Boot () {
		// Each scene name maps to a builder of that scene's root object together with its
		// controller component.
		Host.scenes ["MainMenuScene"] = () => new GameObject ("CanvasMainMenu").AddComponent<CanvasMainMenu> ();
		Host.scenes ["GameScene"] = () => new GameObject ("GameController").AddComponent<GameController> ();
		Host.scenes ["GameSceneHex"] = () => new GameObject ("GameController").AddComponent<GameControllerHex> ();

		new GameObject ("StoreEvents");
		new GameObject ("GAv3").AddComponent<GoogleAnalyticsV3> ();
		GameObject audio = new GameObject ("AudioManager");
		audio.AddComponent<AudioSource> ();
		// AudioManager gets two AudioSource components, and only the second has playOnAwake turned
		// off. Both are added before AudioManager itself.
		audio.AddComponent<AudioSource> ().playOnAwake = false;
		audio.AddComponent<AudioManager> ();
		new GameObject ("Admob").AddComponent<GoogleMobileAdsDemoScript> ();
		new GameObject ("GlobalServices").AddComponent<GlobalServices> ().canvasExitGamePrefab = Resources.Load ("Prefab/CanvasExitGame") as GameObject;

		Application.LoadLevel ("MainMenuScene");
		Host.Frame ();
	}

	public static void Do (string action) {
		// Without a dot the action is a key name: "Escape" becomes KeyCode.Escape, and an unknown
		// name makes Enum.Parse throw.
		int dot = action.IndexOf ('.');
		if (dot < 0) {
			Host.keyUp = Enum.Parse<KeyCode> (action);
		} else {
			// For "GameController.PlaceBlock=0,3,4" the object is "GameController" and call is
			// ["PlaceBlock", "0,3,4"].
			string[] call = action.Substring (dot + 1).Split ('=');
			// If no object has that name, Find returns null and this line throws.
			foreach (Component component in GameObject.Find (action.Substring (0, dot)).GetComponents<Component> ()) {
				MethodInfo method = Host.FindMethod (component.GetType (), call [0]);
				if (method != null) {
					ParameterInfo[] parameters = method.GetParameters ();
					// Without "=" the values are empty, so a method that takes parameters fails
					// when values[i] is indexed.
					string[] values = call.Length > 1 ? call [1].Split (',') : new string[0];
					// Convert.ChangeType turns each string into its parameter's type, so "3"
					// becomes int 3. DoNotWrapExceptions lets the method's own exception surface
					// instead of a TargetInvocationException.
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, parameters.Select ((p, i) => Convert.ChangeType (values [i], p.ParameterType)).ToArray (), null);
					// Only the first component that has a matching method is called. If none has
					// one, the action does nothing but still runs a frame.
					break;
				}
			}
		}
		Host.Frame ();
	}

	public static void Main (string[] args) {
		Boot ();
		foreach (string action in args) {
			Do (action);
		}
	}
}
