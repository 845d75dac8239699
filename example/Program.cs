// The start: plays the host's part for the game's scripts. It builds scene 0 (the menu) and scene 1
// (the table) as the engine stand-in loads them, and reads commands from standard input, one a
// line: tap NAME, key escape, wait SECONDS, show, enable NAME, disable NAME (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static bool menuController;
	static Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();
	static Type[] componentTypes = { typeof(UILabel), typeof(Camera), typeof(ParticleSystem), typeof(AudioSource) };
	// The card faces in the ID order of BlackJack.Tasowanie, four colours each.
	public static string[] figures = { "dwa", "trzy", "cztery", "piec", "szesc", "siedem", "osiem", "dziewiec", "dziesiec", "walet", "dama", "krol", "as" };

	// Loads scene 0, with MenuController in Menu's place when asked, and runs its first frame.
	public static void Start(bool useMenuController, string prefsFile)
	{
		menuController = useMenuController;
		Engine.Reset(prefsFile);
		string[] colours = { "pik", "zol", "ser", "pod" };
		for (int id = 0; id < 53; id++)
		{
			var card = new GameObject("Karta");
			card.AddComponent<UI2DSprite>().sprite2D = new Sprite { name = id < 52 ? figures[id / 4] + "_" + colours[id % 4] : "rewers" };
			Resources.Add("Prefabs", card);
		}
		Engine.BuildScene = Build;
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
	}

	static void Build(int level)
	{
		taps.Clear();
		var games = Script<GPgamesScript>();
		var camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var buy = Script<Buy>();
		Script<Wungiel>();
		if (level == 0)
		{
			if (menuController)
			{
				var menu = Script<MenuController>();
				menu.nazwaPaczki = "com.example.blackjack";
				menu.coin.AddComponent<UI2DSprite>().sprite2D = new Sprite { name = "coin" };
				var tween = menu.coin.AddComponent<TweenPosition>();
				tween.from = new Vector3(0, -0.4f, 0);
				tween.to = new Vector3(0, 0.8f, 0);
				tween.onFinished = menu.TweenCoinDisable;
				tween.enabled = false;
				Wire(menu, null, "collectButton:CollectButtonClick playButton:PlayPress rateButton:RatePress freeCoinsButton:freeCoinsPanelToggle");
				Wire(menu, menu.freeCoinsPanel, "FreeCoinsClose:freeCoinsPanelToggle");
				Wire(buy, menu.freeCoinsPanel, "FreeCoinsMovie:MovieOn");
				Wire(buy, null, "buyButton:BuyPanelOn moreCreditsButton:BuyPanelOn");
				menu.freeCoinsPanel.SetActive(false);
			}
			else
			{
				var menu = Script<Menu>();
				menu.nazwaPaczki = "com.example.blackjack";
				Wire(menu, null, "collectButton:CollectButtonClick PlayButton:PlayPress RateButton:RatePress");
				menu.collectButton.SetActive(false);
			}
			Script<TestTransformSpeed>();
			var googlePlus = new GameObject("GooglePlusButton");
			googlePlus.transform.localPosition = new Vector3(0, -0.5f, 0);
			googlePlus.AddComponent<GooglePlus>().mCam = camera.GetComponent<Camera>();
			Wire(games, null, "LeaderboardButton:ShowLB AchievementsButton:ShowAchievements");
		}
		else
		{
			var table = Script<BlackJack>();
			foreach (var h in new[] { "1a", "2a", "3a", "1b", "2b", "3b" })
			{
				Find("Tlo" + h).AddComponent<UI2DSprite>().sprite2D = table.kafelka1;
				Find("pktbg" + h).AddComponent<UI2DSprite>().sprite2D = table.kafelka1m;
				Find("Grid" + h).AddComponent<UIGrid>();
			}
			table.GridKrupier.AddComponent<UIGrid>();
			Wire(table, null, "Bet1:bet1 Bet2:bet2 Bet3:bet3 Bet1p:Bet1plus Bet2p:Bet2plus Bet3p:Bet3plus Bet1m:Bet1minus Bet2m:Bet2minus Bet3m:Bet3minus"
				+ " DealButton:Deal Losujbutton:LosowanieGracza Passbutton:Passuje DoubleButton:DoubleFunc SplitButton1:Splituj1 SplitButton2:Splituj2"
				+ " SplitButton3:Splituj3 ReBetButton:ReBetFunc ChangeBetButton:ChangeBetFunc HomeButton:Home");
			foreach (var name in "Losujbutton Passbutton DoubleButton SplitButton1 SplitButton2 SplitButton3 Bet1p Bet2p Bet3p Bet1m Bet2m Bet3m ReBetButton BlackJackWin labelwin pkt1a pkt2a pkt3a pkt1b pkt2b pkt3b pktk labelbet1b labelbet2b labelbet3b".Split(' '))
				Find(name).SetActive(false);
		}
		Wire(buy, null, "BuyButton:BuyPanelOn");
		Wire(buy, buy.buyPanel, "MovieButton:MovieOn BuyPanelClose:BuyPanelOff");
		Wire(buy, buy.ExitPanel, "ExitYes:ExitGame ExitNo:ExitPanelOff");
		buy.buyPanel.SetActive(false);
		buy.ExitPanel.SetActive(false);
	}

	// An object carrying the script, then an object, or a blank sprite, for each of its public
	// fields that the scene fills, named after the field.
	static T Script<T>() where T : MonoBehaviour, new()
	{
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (f.FieldType == typeof(Sprite))
				f.SetValue(script, new Sprite { name = f.Name });
			else if (f.FieldType == typeof(GameObject))
				f.SetValue(script, new GameObject(f.Name));
			else if (componentTypes.Contains(f.FieldType))
				f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(new GameObject(f.Name), null));
		}
		return script;
	}

	// Wires each "object:handler" of the list, making the objects that no field names. A button
	// outside a panel takes taps through its BoxCollider and carries the tag "Colliders".
	static void Wire(object target, GameObject panel, string list)
	{
		foreach (var pair in list.Split(' ').Select(p => p.Split(':')))
		{
			var button = Find(pair[0]);
			if (button == null)
			{
				button = new GameObject(pair[0]);
				if (panel != null) button.transform.parent = panel.transform;
			}
			if (panel == null)
			{
				button.AddComponent<BoxCollider>();
				button.tag = "Colliders";
			}
			var handler = target.GetType().GetMethod(pair[1]);
			taps[button] = () => handler.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	// The objects that a tap reaches now: active, and with their BoxCollider, if any, enabled.
	public static IEnumerable<GameObject> Reachable()
	{
		return taps.Keys.Where(o => o.activeInHierarchy && (o.GetComponent<BoxCollider>() == null || o.GetComponent<BoxCollider>().enabled)).ToList();
	}

	public static void Tap(string name)
	{
		var button = Reachable().FirstOrDefault(o => o.name == name);
		if (button == null)
		{
			Console.WriteLine("(" + name + " can't be tapped now)");
		}
		else
		{
			Engine.Touch(Camera.main.WorldToScreenPoint(button.transform.position));
			taps[button]();
		}
		Engine.Frame();
	}

	public static void Key()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
	}

	public static void Wait(double seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++)
			Engine.Frame();
	}

	// The screen as text: a line an active object that shows something, in scene order.
	public static string Show()
	{
		var lines = new List<string>();
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var label = o.GetComponent<UILabel>();
			var sprite = o.GetComponent<UI2DSprite>();
			var grid = o.GetComponent<UIGrid>();
			if (label != null)
				lines.Add(o.name + ": " + label.text);
			else if (grid != null)
				lines.Add(o.name + ": " + string.Join(" ", Enumerable.Range(0, o.transform.childCount).Select(i => o.transform.GetChild(i).gameObject.GetComponent<UI2DSprite>().sprite2D.name)));
			else if (sprite != null && sprite.enabled && o.transform.parent == null)
				lines.Add(o.name + ": " + sprite.sprite2D.name);
		}
		lines.Add("taps: " + string.Join(" ", Reachable().Select(o => o.name)));
		return string.Join(Environment.NewLine, lines);
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Contains("MenuController"), "PlayerPrefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "tap") Host.Tap(arg);
			else if (words[0] == "key" && arg == "escape") Host.Key();
			else if (words[0] == "wait") Host.Wait(double.Parse(arg, CultureInfo.InvariantCulture));
			else if (words[0] == "show") Console.WriteLine(Host.Show());
			else if (words[0] == "enable" || words[0] == "disable") Host.Find(arg).SetActive(words[0] == "enable");
			else if (words[0] != "") Console.WriteLine("unknown command: " + line);
		}
	}
}
