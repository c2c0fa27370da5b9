using UnityEngine;

/// <summary>
/// Sets the shared static speed from how long the button is held. timeGame rises 2 per second while
/// held, stopping once it passes 5, and falls 2 per second after release.
/// </summary>
public class TouchButtonlogic : MonoBehaviour {

	public float timeGame;
	public bool SpeedBool;
	public static float speed = 0;

	void Start()
	{
		speed = 0;
	}
	void Update()
	{
		if(!SpeedBool)
		{
			if(timeGame >= 0f){
				timeGame -= Time.smoothDeltaTime * 2;
				if(timeGame <= 0.5f)
				{
					speed = 0f;
				}
				// Bands: up to 0.5 gives 0, up to 0.7 gives 4, up to 1 gives 6, up to 2 gives 8, up
				// to 3 gives 12. Above 3 the speed keeps its last value.
				else if(timeGame <= 0.7f){
					speed = 4f;
				}
				else if(timeGame <= 1f){
					speed = 6f;
				}
				else if(timeGame <= 2f)
				{
					speed =8f;
				}
				else if(timeGame <= 3f)
				{
					speed = 12f;
				}         
				
			}
		}
		else if(SpeedBool){
			if(timeGame <= 5f){
				timeGame += Time.smoothDeltaTime * 2;
				if(timeGame <= 0.5f)
				{
					speed = 0f;
				}
				else if(timeGame <= 0.7f){
					speed = 4f;
				}
				else if(timeGame <= 1f){
					speed = 6f;
				}
				else if(timeGame <= 2f)
				{
					speed =8f;
				}
				else if(timeGame <= 3f)
				{
					speed = 12f;
				}  
				
			}
		}
	}
	/// <summary>
	/// Hooked to the button's release; SpeedButtonDown is hooked to its press.
	/// </summary>
	public void SpeedButtonUp()
	{
		SpeedBool = false;
	}
	public void SpeedButtonDown()
	{
		SpeedBool = true;
	}
}
