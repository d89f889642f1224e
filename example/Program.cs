using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// Plays one mission level on the stand-in engine: the scripts do the work, this builds the objects and
// runs the frames.
Level.Game();
// Level reads Game_Manager.instance, so it must come after Level.Game().
var level = new Level();
Engine.Run(13.1f);
Console.WriteLine($"GUI shown: {level.Manager.Interface_Set.active}; points left: {level.Manager.Score_Point.text}");

level.Pick(level.Coin.transform.position);
Console.WriteLine($"Silver coin picked: coins {Game_Manager.instance.Coin_Count}");

while (!GameObject.FindGameObjectWithTag("Enemy")) Engine.Frame();
// One more frame lets the new enemy's Start run before the check, and Start calls Warning.
Engine.Frame();
Console.WriteLine($"Run!! She's come! Warning shown: {level.Manager.Warning_HUD.GetComponent<TweenAlpha>().alpha == 1}");

foreach (var item in GameObject.FindGameObjectsWithTag("Mission"))
{
	level.Pick(item.transform.position);
	Console.WriteLine($"Mission item picked: points left {level.Manager.Score_Point.text}; health {level.Manager.Player_Health}");
}

bool cleared = level.Manager.Anchor_Success.active;
Console.WriteLine(cleared ? "Mission clear!" : "Mission not cleared");
foreach (var key in new[] { "Next_Mission", "Mission_Clear", "Mission_Count", "Coin" })
	Console.WriteLine($"Saved {key}: {ObscuredPrefs.GetInt(key)}");
// The exit code is 0 only when the success anchor is shown.
return cleared ? 0 : 1;
