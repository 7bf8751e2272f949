/*
 * Toggles the pyramid between its active and inactive sprite every two seconds, but only while the
 * time line reports scene 15. Each switch to active spawns a sparkle just up and right of the
 * pyramid, and the next switch away, or any other scene, destroys it.
 */
using UnityEngine;

public class moon_pyramid_power_script : MonoBehaviour
{
	public float start_time, current_time;
	private SpriteRenderer spriteman;
	public Sprite active_sprite, inactive_sprite;
	public GameObject sparkle;
	/// <summary>
	/// Starts lit, so the first toggle turns the pyramid off.
	/// </summary>
	private bool active = true;
	private GameTimeLine game_time_line;
	private GameObject sparkled;
	private float offset_time;

	// Use this for initialization
	void Start () {
		offset_time = Random.Range(0.0f, 2.5f);
		start_time = Time.realtimeSinceStartup - offset_time;
		spriteman = GetComponent<SpriteRenderer>();
		game_time_line = GameObject.Find("GameTimeLine").GetComponent(typeof(GameTimeLine)) as GameTimeLine;
	}
	
	// Update is called once per frame
	void Update () {
		if(game_time_line.get_current_scene() == 15){
			// Seconds since the last toggle, because the offset is subtracted here and in
			// start_time alike; a reset at 10 s reads 2.1 at 12.1 s and toggles.
			current_time = Time.realtimeSinceStartup - offset_time - start_time;

			if(current_time > 2.0f){
				if(active){
					active = false;
					spriteman.sprite = inactive_sprite;
					Destroy(sparkled);
				}else{
					active = true; 
					spriteman.sprite = active_sprite;
					float x, y;
					x = transform.position.x + 0.7f;
					y = transform.position.y + 0.5f;
					sparkled = Instantiate(sparkle, new Vector3(x, y, 0), Quaternion.identity);
				}
				start_time = Time.realtimeSinceStartup - offset_time;
			}
		}else{
			Destroy(sparkled);
		}
	}
}
