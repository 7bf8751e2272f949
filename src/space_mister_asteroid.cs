/*
 * Drifts the asteroid down-left during scene 9 and counts hits against hp. From zero hp it runs a
 * dying sequence of scattered explosions, then reports its loss to the time line and destroys
 * itself.
 */
using UnityEngine;

public class space_mister_asteroid : MonoBehaviour
{
	public GameObject space_explosion;
	public int hp = 100;
	private GameTimeLine game_time_line;

	// Use this for initialization
	void Start () {
		game_time_line = GameObject.Find("GameTimeLine").GetComponent(typeof(GameTimeLine)) as GameTimeLine;
	}
	
	// Update is called once per frame
	void Update () {
		float x, y;
		x = gameObject.transform.position.x;
		y = gameObject.transform.position.y;

		if(game_time_line.get_current_scene() == 9){
			// A fixed step per frame, not scaled by frame time.
			x-=0.002f;
			y-=0.001f;
			// True for one frame only, since the block below drops hp past zero that same frame.
			if(hp == 0){
				game_time_line.play_music(23);
			}
			if(hp <= 0){
				Instantiate(space_explosion, new Vector3(Random.Range(x - 5.0f, x + 5.0f), Random.Range(y - 5.0f, y + 5.0f), 0), Quaternion.identity);
				hp--;
			}
			// From hp 0 this is reached after 100 frames, each adding one explosion within 5
			// units.
			if(hp <= -100){
				Instantiate(space_explosion, new Vector3(x, y, 0), Quaternion.identity);
				game_time_line.space_mister_asteroid_reduce();
				Destroy(gameObject);
				return;
			}
			gameObject.transform.position = new Vector3(x, y, 0);
		}
	}

	/// <summary>
	/// Each hit costs one hp and destroys the hitting object; the trigger handler matches.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col) {
		float x, y;
		x = col.gameObject.transform.position.x;
		y = col.gameObject.transform.position.y;
		Instantiate(space_explosion, new Vector3(x, y, 0), Quaternion.identity);
		hp--;
		Destroy(col.gameObject);
	}

	void OnTriggerEnter2D(Collider2D col){
		float x, y;
		x = col.gameObject.transform.position.x;
		y = col.gameObject.transform.position.y;
		Instantiate(space_explosion, new Vector3(x, y, 0), Quaternion.identity);
		hp--;
		Destroy(col.gameObject);
	}
}
