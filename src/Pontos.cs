/*
 * Holds the shared point total and shows it with an "R$ " prefix; after death it saves the total
 * as "BestScore" when it beats the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Pontos : MonoBehaviour
{
	public static int pontos;
	public Text Hud;
	
	public Pontos()
	{
	}
	
	static Pontos()
	{
		pontos = 0;
	}
	
	public virtual void Start()
	{
		Hud = GetComponent<Text>();
	}
	
	public virtual void Update()
	{
		Hud.text = (("R$ ") + pontos);
		if (Player.morreu && (pontos > PlayerPrefs.GetInt("BestScore")))
		{
			PlayerPrefs.SetInt("BestScore", pontos);
		}
	}
	
	public virtual void Main()
	{
	}
}
