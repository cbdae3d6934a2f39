/*
 * Shows a panel only until it is first tapped; the static votei flag outlives this object, so
 * later Starts hide the panel, which defaults to this object.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public GameObject other;
	
	public static bool votei;
	
	
	public Menu()
	{
	}
	
	static Menu()
	{
		votei = false;
	}
	
	public virtual void Start()
	{
		if (other == null)
		{
			other = gameObject;
		}
		if ((votei == false))
		{
			other.gameObject.SetActive(true);
		}
		else
		{
			other.gameObject.SetActive(false);
		}
	}
	
	public virtual void OnPointerDown()
	{
		votei = true;
		other.gameObject.SetActive(false);
	}
	
	public virtual void Main()
	{
	}
}
