/*
 * Runs the game from console lines. Main opens a scene. Command then turns each line into an
 * engine event, steps frames of 0.1 s game time and returns Show's screen line. Open hands Build
 * to Engine first, so later LoadLevel calls also rebuild their scenes through it, creating each
 * scene's objects and wiring the scripts' fields to them.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: the Unity player's part. It builds each scene in code, then plays the game from typed commands.
public static class Program
{
	public static void Main(string[] args)
	{
		Open(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}

	public static void Open(int scene)
	{
		Engine.Build = Build;
		Engine.Load(scene);
	}

	// wait SECONDS, hit TAG, a key's name, or a button: the public method of that name.
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		// A wait of 2.5 seconds rounds to 25 frames, and "wait 0" steps none and only shows the
		// screen; every other command steps one frame.
		int frames = 1;
		KeyCode key;
		if (words[0] == "wait")
			frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 10);
		else if (words[0] == "hit")
		{
			// The collided object is taken out of Engine.Objects at once, so it gets no messages
			// and never shows on the screen line; only the collision carries it, with its name as
			// its tag.
			GameObject other = new GameObject(words[1]) { tag = words[1] };
			Engine.Objects.Remove(other);
			Engine.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		}
		else if (Enum.TryParse(words[0], out key))
			Engine.Press(key);
		else
			Engine.SendMessage(words[0]);
		for (int i = 0; i < frames; i++)
			Engine.Frame(0.1f);
		return Show();
	}

	static string Show()
	{
		// Lists the active objects in creation order, a Text one as name=text; the scene, volume
		// and time values are words 1, 3 and 5, with their commas and colon.
		return "scene " + Application.loadedLevel + ", volume " + AudioListener.volume + ", time " + Time.timeScale + ":"
			+ string.Concat(Engine.Objects.Where(o => o.activeInHierarchy).Select(o => " " + o.name + (o.GetComponent<Text>() == null ? "" : "=" + o.GetComponent<Text>().text)));
	}

	// The build order: 0 the menu, 1 the native ads demo, 2 to 13 levels 1 to 12.
	static void Build(int scene)
	{
		if (scene == 0)
		{
			GameObject menu = new GameObject("menu");
			main_menu main = menu.AddComponent<main_menu>();
			levels levels = menu.AddComponent<levels>();
			menu.AddComponent<AudioSource>();
			// One level_selection object backs both scripts' fields.
			main.level_selection = levels.level_selection = Make("level_selection", false, menu);
			main.quit_panal = Make("quit_panal", false, menu);
			main.loading_panal = Make("loading_panal", true, menu);
			main.main_menu_panal = Make("main_menu_panal", false, menu);
			main.soundon = Make("soundon", true, menu);
			main.soundoff = Make("soundoff", false, menu);
			levels.loading = Make("loading", false, menu);
			// Range(2, 11) gives lock2 to lock12, eleven locks.
			levels.lockimages = Enumerable.Range(2, 11).Select(n => Make("lock" + n, true, menu)).ToArray();
		}
		else if (scene == 1)
			new GameObject("demo").AddComponent<demoTest>();
		else
		{
			GameObject level = new GameObject("level");
			comp_fail game = level.AddComponent<comp_fail>();
			level.AddComponent<AudioSource>();
			Make("pause_panal_Left", false, level);
			Make("pause_panal_Right", false, level);
			game.VRLoading = Make("VRLoading", false, level);
			game.fail_Left = Make("fail_Left", false, level);
			game.fail_Right = Make("fail_Right", false, level);
			game.comp_Left = Make("comp_Left", false, level);
			game.comp_Right = Make("comp_Right", false, level);
			game.ImageLeft = Make("ImageLeft", true, level);
			game.ImageRight = Make("ImageRight", true, level);
			// Each timer Text is a child of its panel, so it appears on the screen line only while
			// that panel is active.
			game.SameTimer_Left = Make("SameTimer_Left", true, game.fail_Left).AddComponent<Text>();
			game.SameTimer_Right = Make("SameTimer_Right", true, game.fail_Right).AddComponent<Text>();
			game.NextTimer_Left = Make("NextTimer_Left", true, game.comp_Left).AddComponent<Text>();
			game.NextTimer_Right = Make("NextTimer_Right", true, game.comp_Right).AddComponent<Text>();
		}
	}

	static GameObject Make(string name, bool active, GameObject parent)
	{
		GameObject made = new GameObject(name, parent.transform);
		made.SetActive(active);
		return made;
	}
}
