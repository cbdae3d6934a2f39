/*
 * Loads the scene named "Game" when the pointer is pressed.
 */
using UnityEngine;

[System.Serializable]
public class PlayMenu : MonoBehaviour
{
	
	
	public virtual void Start()
	{
	}
	
	public virtual void OnPointerDown()
	{
		Application.LoadLevel("Game");
	}
	
	public virtual void Main()
	{
	}
}
