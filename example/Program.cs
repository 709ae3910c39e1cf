// The start: it does the engine's part and no more. It registers the build list, loads SCENE (a name
// or a build index, 0 when none is given), then runs the commands typed on standard input, one a
// line, until the input ends or the game quits. The game's log is printed as it happens.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		Scenes.Register();
		string scene = args.Length > 0 ? args[0] : "0";
		if (!Engine.Load(scene)) {
			Console.WriteLine("No scene " + scene + " in the build list");
			return;
		}
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null) {
			if (!Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine("Unknown command: " + line);
		}
	}

	static bool Number (string text, out float value) {
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// " NAME" for a texture, nothing for none
	static string Name (Texture texture) { return texture ? " " + texture.name : ""; }

	static bool Run (string[] words) {
		float a, b;
		KeyCode key;
		switch (words.Length == 0 ? "" : words[0]) {
		case "":
			return true;
		case "wait":
			if (words.Length != 2 || !Number(words[1], out a)) return false;
			Engine.Wait(a);
			return true;
		case "click":
			if (words.Length != 3 || !Number(words[1], out a) || !Number(words[2], out b)) return false;
			Engine.Click(a, b);
			return true;
		case "tap":
			if (words.Length != 2) return false;
			if (!Engine.Tap(words[1])) Console.WriteLine("No active object " + words[1]);
			return true;
		case "key":
			if (words.Length != 2 || !Enum.TryParse(words[1], out key) || !Enum.IsDefined(typeof(KeyCode), key)) return false;
			Engine.Key(key);
			return true;
		case "axis":
			if (words.Length < 3 || !Number(words[words.Length - 1], out a)) return false;
			Engine.SetAxis(string.Join(" ", words, 1, words.Length - 2), a);
			return true;
		case "button":
			if (words.Length != 3 || words[2] != "0" && words[2] != "1") return false;
			Engine.SetButton(words[1], words[2] == "1");
			return true;
		case "gui":
			// what the engine draws itself (the skybox, GUITexture and GUIText), then the OnGUI pass
			if (RenderSettings.skybox) Console.WriteLine("Skybox " + RenderSettings.skybox.name);
			foreach (GameObject go in Engine.Live()) {
				GUITexture texture = go.GetComponent<GUITexture>();
				if (texture && texture.enabled) Console.WriteLine("GUITexture (" + texture.pixelInset + ")" + Name(texture.texture));
				GUIText text = go.GetComponent<GUIText>();
				if (text && text.enabled) Console.WriteLine("GUIText (" + text.pixelOffset.x.ToString("0") + "," + text.pixelOffset.y.ToString("0") + ") \"" + text.text + "\"");
			}
			foreach (GUIControl control in Engine.Gui) Console.WriteLine(control);
			return true;
		case "objects":
			foreach (GameObject go in Engine.Live()) {
				Console.WriteLine(Engine.PathOf(go) + " [" + go.tag + "] " + go.transform.position + (go.renderer ? Name(go.renderer.material.mainTexture) : ""));
			}
			return true;
		}
		return false;
	}
}
