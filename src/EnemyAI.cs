using UnityEngine;

/// <summary>
/// On the enemy prefab that Spawn_Enemy spawns: it comes at the player and attacks within range,
/// lowering Playing_Manager's Player_Health.
/// </summary>
public class EnemyAI : MonoBehaviour {
	
	public float Speed = 2;
	public float Attack_Range = 1.5f;
	public float Attack_Interval = 1;
	public int Damage = 10;
	
	private Transform Player_Target;
	private Playing_Manager Playing_manager;
	private float Attack_Timer;
	
	/// <summary>
	/// Needs objects tagged Player and PlayingManager to exist when the enemy first runs. It marks
	/// an enemy as present and shows the warning.
	/// </summary>
	void Start () {
		Player_Target = GameObject.FindGameObjectWithTag("Player").transform;
		Playing_manager = GameObject.FindGameObjectWithTag("PlayingManager").GetComponent<Playing_Manager>();
		Game_Manager.instance._EnemyResponOn = true;
		Playing_manager.Warning();
	}
	
	void Update () {
		
		if(Game_Manager.instance.EndGame){
			return;
		}
		
		Vector3 toPlayer = Player_Target.position - transform.position;
		
		// Walks straight at the player with no pathing. At Speed 2 it closes 10 units in 5
		// seconds.
		if(toPlayer.magnitude > Attack_Range){
			transform.position += toPlayer.normalized * Speed * Time.deltaTime;
			return;
		}
		
		// The timer only runs in range and keeps its value when the player steps away. With the
		// defaults, the first hit lands after 1 second in range, then 10 damage follows each
		// second.
		Attack_Timer += Time.deltaTime;
		
		if(Attack_Timer >= Attack_Interval){
			Attack_Timer = 0;
			Playing_manager.Player_Health -= Damage;
			Playing_manager.Attacked_State();
		}
	}
	
	/// <summary>
	/// Clears the presence flag before asking for the next respawn.
	/// </summary>
	public void DestroyEnemy () {
		Game_Manager.instance._EnemyResponOn = false;
		Playing_manager.Start_Respawn();
		Destroy(gameObject);
	}
}
