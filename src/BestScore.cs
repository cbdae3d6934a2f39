/*
 * Shows the best score saved under the "BestScore" player preference, with an "R$ " prefix,
 * refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BestScore : MonoBehaviour
{
	public Text Hud;
	
	public BestScore()
	{
	}
	
	public virtual void Start()
	{
		Hud = GetComponent<Text>();
	}
	
	public virtual void Update()
	{
		Hud.text = (("R$ ") + PlayerPrefs.GetInt("BestScore"));
	}
	
	public virtual void Main()
	{
	}
}
