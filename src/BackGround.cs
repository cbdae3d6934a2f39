/*
 * Scrolls the renderer's main texture sideways once the run has started, and keeps this object's x
 * equal to the player's recorded x so the backdrop follows the player.
 */
using UnityEngine;

[System.Serializable]
public class BackGround : MonoBehaviour
{
	public Renderer rend;
	public float scrollSpeed;
	
	public BackGround()
	{
		scrollSpeed = 0.5f;
	}
	
	public virtual void Start()
	{
		rend = GetComponent<Renderer>();
	}
	
	public virtual void Update()
	{
		float offset = (Time.time * scrollSpeed);
		if (Player.comecar)
		{
			rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
		}
		
		Vector3 position = transform.position;
		position.x = Player.posx;
		transform.position = position;
	}
	
	public virtual void Main()
	{
	}
}
