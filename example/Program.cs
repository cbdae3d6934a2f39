// The start: does the engine's part. Game builds the Game scene as its scene file would; Main plays one
// game as a player would and prints, twice a game second, what a screen would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Counts frames over every Play call and is never reset. With the 0.02 s step, a line is
	/// printed every 25 frames, which is each 0.5 game seconds, even when that falls partway
	/// through a call.
	/// </summary>
	static int frame;
	
	/// <summary>
	/// The constructor already gives the object a Transform and puts it in the scene. The listed
	/// components follow in the given order, and GetComponent returns the first one of a type.
	/// </summary>
	static GameObject Make(string name, float x, params Type[] types)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, 0);
		Array.ForEach(types, t => g.AddComponent(t));
		return g;
	}
	
	// A prefab stays out of the scene until it is instantiated.
	static T Prefab<T>(string name, params Type[] types) where T : Component
	{
		GameObject g = Make(name, 0, types);
		GameObject.scene.Remove(g);
		return g.GetComponent<T>();
	}
	
	public static void Game()
	{
		Make("Player", 0, typeof(Animator), typeof(CharacterController), typeof(Player)).tag = "Player";
		Make("Chaser", -25, typeof(Animator), typeof(NPC)).transform.rotation = Quaternion.Euler(0, 90, 0);
		Make("BackGround", 0, typeof(Renderer), typeof(BackGround));
		Make("Pontos", 0, typeof(Text), typeof(Pontos));
		Make("BestScore", 0, typeof(Text), typeof(BestScore));
		Make("Panel", 0, typeof(Menu));
		Make("Confirmar", 0, typeof(Animator), typeof(Confirmar));
		// GameOver is made live and handed to ShowMenu. The tests find it gone from load until
		// about 1.4 s after death.
		Make("ShowMenu", 0, typeof(ShowMenu)).GetComponent<ShowMenu>().other = Make("GameOver", 0, typeof(PlayMenu));
		GerenteAudio morte = Prefab<GerenteAudio>("Morte", typeof(GerenteAudio));
		GerenteAudio correr = Prefab<GerenteAudio>("Correr", typeof(GerenteAudio));
		GerenteAudio intro = Make("Intro", 0, typeof(GerenteAudio)).GetComponent<GerenteAudio>();
		morte.gameover = correr.correr = intro.intro = true;
		// Intro points at the Correr prefab, and Correr points at the Morte prefab. Instantiate
		// copies field values, so a clone of Correr still points at Morte.
		correr.audioMorte = morte.transform;
		intro.audiocorrer = correr.transform;
		Transform efeito = Prefab<Transform>("Efeito");
		for (int i = 0; i < 10; i++)
		{
			Make("Moeda", 4 + 2 * i, typeof(Collider), typeof(Moeda)).GetComponent<Moeda>().efeito = efeito;
		}
		// An obstacle box is 0.5 high against the player's 1, so they overlap in y only while the
		// player is below 0.75 (|dy| × 2 < 1.5). In x they overlap from 29 to 31 around the first
		// obstacle.
		foreach (float x in new[] { 30, 320f })
		{
			GameObject obstaculo = Make("Obstaculo", x, typeof(Collider));
			obstaculo.tag = "morte";
			obstaculo.GetComponent<Collider>().size.y = 0.5f;
		}
		Type[] segment = { typeof(Collider), typeof(Geradorlevel) };
		Geradorlevel[] leve = { Make("Trigger", 60, segment).GetComponent<Geradorlevel>(), Prefab<Geradorlevel>("leve1", segment),
			Prefab<Geradorlevel>("leve2", segment), Prefab<Geradorlevel>("leve3", segment) };
		// Every segment, prefabs included, holds the three prefab transforms, so a clone made from
		// any of them keeps the whole set.
		foreach (Geradorlevel g in leve)
		{
			g.leve1 = leve[1].transform;
			g.leve2 = leve[2].transform;
			g.leve3 = leve[3].transform;
		}
		leve[0].inicial = true;
	}
	
	public static void Play(float seconds)
	{
		// Runs whole frames until their steps add up to the given time, so Play(Time.deltaTime)
		// runs exactly one frame.
		for (float t = 0; t < seconds; t += Time.deltaTime)
		{
			PlayerLoop.Run();
			if (++frame % 25 == 0)
			{
				Show();
			}
		}
	}
	
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	
	/// <summary>
	/// New objects, clones included, are appended to the scene, so this names the newest music or
	/// segment. Prefabs are out of the scene and never count.
	/// </summary>
	static string Last<T>() where T : Component => GameObject.scene.Last(g => g.GetComponent<T>() != null).name;
	
	static void Show()
	{
		Vector3 p = GameObject.Find("Player").transform.position;
		Console.WriteLine($"t={Time.time:0.0} x={p.x:0.0} y={p.y:0.00} score={Text("Pontos")} best={Text("BestScore")}"
			+ $" chaser={GameObject.Find("Chaser").transform.position.x:0.0}"
			+ $" offset={GameObject.Find("BackGround").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x:0.00}"
			+ $" music={Last<GerenteAudio>()} segment={Last<Geradorlevel>()} shown="
			+ string.Join(",", new[] { "Panel", "Confirmar", "GameOver" }.Where(n => GameObject.Find(n) != null)));
	}
	
	public static void Main()
	{
		Application.levels["Game"] = Game;
		Application.LoadLevel("Game");
		Play(0.5f);
		GameObject.Find("Panel").SendMessage("OnPointerDown");
		Play(0.5f);
		GameObject.Find("Confirmar").SendMessage("OnPointerDown");
		Transform player = GameObject.Find("Player").transform;
		while (!Player.morreu)
		{
			// Jump is held only while x is between 25 and 26, just before the obstacle at 30. The
			// run then goes on until the player dies.
			Input.button = player.position.x > 25 && player.position.x < 26 ? "Jump" : null;
			Play(Time.deltaTime);
		}
		Play(2);
		GameObject.Find("GameOver").SendMessage("OnPointerDown");
		Play(1);
	}
}
