// Plays the engine's part for one car: level number as first argument, commands on standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

// Stores the level number, builds a car carrying an AudioSource and the game script with stub UI
// and lights, and starts it. It then applies each input line as a command and prints one status
// line, even for an unrecognised command.
PlayerPrefs.SetInt("levelNumber", int.Parse(args[0]));
var car = new GameObject("Car");
car.AddComponent<AudioSource>();
var gift = car.AddComponent<GiftController>();
gift.headlights = new Button();
gift.timeText = new Text();
gift.HeadlightLeft = new Light();
gift.HeadlightRight = new Light();
gift.Begin();
for (string line; (line = Console.ReadLine()) != null;) {
	var words = line.Split(' ');
	if (words[0] == "wait") gift.Tick(float.Parse(words[1]));
	if (words[0] == "click") gift.headlights.onClick.Invoke();
	if (words[0] == "hit") {
		// Each hit makes a fresh object named by the second word and tagged by an optional third
		// word.
		var other = new GameObject(words[1]);
		if (words.Length > 2) other.tag = words[2];
		gift.Collide(other.AddComponent<Collider>());
	}
	Console.WriteLine($"{gift.timeText.text} volume={AudioListener.volume} headlights={(gift.HeadlightLeft.enabled && gift.HeadlightRight.enabled ? "on" : "off")} completed={GamePlayValues.islevelCompleted} failed={GamePlayValues.isLevelFailed} score={PlayerPrefs.GetInt("GameScore")}");
}
