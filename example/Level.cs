using UnityEngine;

/// <summary>
/// The engine's part: the objects of one mission level as its scene would hold them. Audio clips are
/// blank placeholders.
/// </summary>
public class Level
{
	public GameObject Player, Coin;
	public Playing_Manager Manager;
	public EnemyAI Enemy;

	/// <summary>
	/// Every made object stands at y = 1 unless told otherwise, the same height as the player.
	/// </summary>
	public static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 1, float z = 0, bool active = true)
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, z);
		made.active = active;
		return made;
	}

	// The first scene's Game_Manager, with the menu music.
	public static Game_Manager Game()
	{
		var made = Make("Game_Manager");
		made.AddComponent<AudioSource>().clip = new AudioClip { name = "Menu music" };
		return made.AddComponent<Game_Manager>();
	}

	/// <summary>
	/// Items share the player's height of 1 and carry a sphere collider of radius 0.3.
	/// </summary>
	public static GameObject Item(string name, string tag, float x, float z, bool active = true)
	{
		var item = Make(name, tag, x, 1, z, active);
		item.AddComponent<SphereCollider>().radius = 0.3f;
		return item;
	}

	/// <summary>
	/// Game must run first, since this writes scene into Game_Manager.instance. items becomes
	/// Spawn_Manager's Pre_Num.
	/// </summary>
	public Level(int scene = 5, int items = 3)
	{
		Game_Manager.instance.GameScene = scene;
		Player = Make("Player", "Player");
		Player.AddComponent<SphereCollider>();
		var view = Make("Main Camera", "MainCamera");
		// The camera is a child of the player, so walking in Pick carries it and the centre click
		// aims from there.
		view.transform.parent = Player.transform;
		view.AddComponent<Camera>();

		// The enemy starts inactive and is handed to Spawn_Enemy as its Enemy object.
		var enemy = Make("Enemy", "Enemy", active: false);
		Enemy = enemy.AddComponent<EnemyAI>();
		var respawn = Make("Respawn", "Respawn").AddComponent<Spawn_Enemy>();
		respawn.spawnPoints = new[] { Make("Point", x: 30).transform, Make("Point", z: 30).transform };
		respawn.Enemy = enemy;
		respawn.Distant = 10;

		// Also inactive; it is the Items object Spawn_Manager works from, with one mission to
		// count.
		var mission = Item("Mission item", "Mission", 0, 0, false);
		mission.AddComponent<Missions_Data>().Missions_amount = 1;
		var spawner = Make("Missions_Count", "Missions_Count").AddComponent<Spawn_Manager>();
		spawner.spawnPoints = new[] { Make("Point", x: -4, z: 4).transform, Make("Point", z: 6).transform, Make("Point", x: 4, z: 4).transform, Make("Point", z: -6).transform };
		spawner.Items = mission;
		spawner.Pre_Num = items;
		Coin = Item("Silver coin", "SilverCoin", 3, -3);
		Coin.AddComponent<Coin_data>().Coins_Value = 10;

		var playing = Make("Playing_Manager", "PlayingManager");
		playing.AddComponent<AudioSource>();
		Manager = playing.AddComponent<Playing_Manager>();
		Manager.Score_Point = Make("Score_Point").AddComponent<UILabel>();
		Manager.Interface_Set = Make("Interface_Set", active: false);
		Manager.GUI_Camera = Make("GUI_Camera", active: false);
		Manager.Player_HUD = Make("Player_HUD");
		Manager.Anchor_HUD = Make("Anchor_HUD");
		Manager.Anchor_Faild = Make("Anchor_Faild", active: false);
		Manager.Anchor_Pause = Make("Anchor_Pause", active: false);
		Manager.Anchor_Success = Make("Anchor_Success", active: false);
		Manager.lack_Menu = Make("lack_Menu", active: false);
		Manager.SecondFaild_Menu = Make("SecondFaild_Menu", active: false);
		Manager.Hurt_HUD = Make("Hurt_HUD", active: false);
		Manager.Mission_HUD = Make("Mission_HUD");
		Manager.Coin_HUD = Make("Coin_HUD");
		Manager.Collect_HUD = Make("Collect_HUD");
		Manager.Attacked_HUD = Make("Attacked_HUD");
		Manager.Warning_HUD = Make("Warning_HUD");
		Manager.Firspawn_Time = 15;
		Manager.Respawn_Time = 10;
	}

	// Walks the player up to 1.5 units before the point, facing it, and clicks at the screen's centre.
	public void Pick(Vector3 point)
	{
		// The stand point lies 1.5 units back along -z, so a point at (3, 1, -3) gives (3, 1,
		// -4.5).
		var stand = point - Vector3.forward * 1.5f;
		for (var way = stand - Player.transform.position; way.magnitude > 0.01f; way = stand - Player.transform.position)
		{
			// Moves at most 0.1 per frame and stops within 0.01, so 5 units take 50 frames.
			Player.transform.position += way.normalized * System.Math.Min(way.magnitude, 0.1f);
			Engine.Frame();
		}
		Engine.Click(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		Engine.Frame();
	}
}
