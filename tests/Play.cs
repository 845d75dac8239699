using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example's scenes, each test with a PlayerPrefs file of its own, and
// reads back what the scene shows and what was logged.
public abstract class Play
{
	protected StringWriter log = new StringWriter();

	protected Play()
	{
		Zapis.zapis1a = Zapis.zapis2a = Zapis.zapis3a = 0;
	}

	protected void Start(bool menuController = false, Action prefs = null)
	{
		string file = Path.GetTempFileName();
		Engine.Reset(file);
		Console.SetOut(log);
		if (prefs != null) prefs();
		Host.Start(menuController, file);
	}

	protected void Table(Action prefs = null)
	{
		Start(false, prefs);
		Host.Tap("PlayButton");
		Host.Wait(0.1);
	}

	// Stakes, stacks the shoe with these cards first, deals and waits for the opening cards.
	protected static void Deal(string bets, params string[] cards)
	{
		foreach (var bet in bets.Split(' ')) Host.Tap(bet);
		var list = (List<BlackJack.Karta>)Field("ListaKart").GetValue(BlackJack.instance);
		list.InsertRange(0, cards.Select(f => { int i = Array.IndexOf(Host.figures, f); return new BlackJack.Karta(f, "pik", i < 8 ? i + 2 : i < 12 ? 10 : 11, i * 4); }));
		Field("random").SetValue(BlackJack.instance, new First());
		Host.Tap("DealButton");
		Host.Wait(3);
	}

	static FieldInfo Field(string name) { return typeof(BlackJack).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic); }

	class First : System.Random
	{
		public override int Next(int maxValue) { return 0; }
	}

	protected static void Shows(params string[] lines)
	{
		var screen = Host.Show().Split(Environment.NewLine);
		foreach (var line in lines) Assert.Contains(line, screen);
	}

	protected static bool Reach(string name) { return Host.Reachable().Any(o => o.name == name); }

	protected int Logged(string text) { return log.ToString().Split(Environment.NewLine).Count(l => l.Contains(text)); }
}
