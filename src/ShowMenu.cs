/*
 * Keeps the target object, which defaults to this one, hidden while the player is alive, and shows
 * it 1.4 seconds after death through a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowMenu : MonoBehaviour
{
	public GameObject other;
	
	
	public ShowMenu()
	{
	}
	
	public virtual void Start()
	{
		if (other == null)
		{
			other = gameObject;
		}
	}
	
	public virtual void Update()
	{
		if (Player.morreu)
		{
			StartCoroutine(menu());
		}
		
		if ((Player.morreu == false))
		{
			other.gameObject.SetActive(false);
		}
	}
	
	public virtual IEnumerator menu()
	{
		yield return new WaitForSeconds(1.4f);
		other.gameObject.SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
