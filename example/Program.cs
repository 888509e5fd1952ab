// The start: does the engine's part for one round. It loads "init", then plays as a player would,
// pressing the buttons and sending the contacts a physics engine would send.
using Object = UnityEngine.Object;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Application.productName = "Car Chain";
		Application.bundleIdentifier = "com.example.carchain";
		if (args.Length > 0)
			Application.persistentDataPath = args[0];
		SceneManager.sceneLoaded += Scenes.Build;
		SceneManager.LoadScene("init");
		Host.Run(1f);

		GameCore core = GameCore.instance;
		PlayerController car = core.player.GetComponent<PlayerController>();
		Collider body = core.player.GetComponent<Collider>();
		core.GameReady();
		Host.Run(0.5f);
		core.GameStart();
		car.TurnLeft(true);
		Host.Run(1f);
		car.TurnLeft(false);
		car.TurnRight(true);
		Host.Run(1f);
		car.TurnRight(false);
		for (int i = 0; i < 3; i++)
		{
			FollowerController waiting = Object.FindObjectsOfType<FollowerController>().First(f => !f.follow);
			waiting.SendMessage("OnTriggerEnter", body);
			foreach (Money coin in Object.FindObjectsOfType<Money>())
				coin.SendMessage("OnTriggerEnter", body);
			Host.Run(1f);
		}
		Object.FindObjectsOfType<FollowerController>().First(f => f.follow).SendMessage("OnTriggerEnter", body);
		for (int i = 0; i < 600 && !core.pnl_gameover.activeSelf; i++)
			Host.Frame();

		Console.WriteLine($"launches {GlobalVars.launches}, score {core.t_final_score.text}, best score {core.t_best_score.text}, money {core.t_money.text}");
	}
}
