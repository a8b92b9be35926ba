/*
 * Shows one comic at a time, picked by its Comics key, and toggles shared background and
 * foreground layers around it. Awake builds the lookup from ComicsList, where a duplicate
 * ComicsName throws ArgumentException.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComicsUIController : SingletonePrefab<ComicsUIController>
{
	public GameObject Background;
	public GameObject Foreground;
	
	public List<ComicsSingle> ComicsList = new List<ComicsSingle>();
	
	private Dictionary<Comics,ComicsSingle> ComicsDictionary = new Dictionary<Comics,ComicsSingle>();
	private ComicsSingle ComicsOnScreen;
	
	void Awake()
	{
		foreach(ComicsSingle comics in ComicsList)
		{
			ComicsDictionary.Add(comics.ComicsName,comics);
		}
	}
	
	public void ShowComics(Comics targetComics)
	{
		Background.SetActive(true);
		Foreground.SetActive(true);
		// An unknown key throws KeyNotFoundException after both layers are already active.
		ComicsOnScreen = ComicsDictionary[targetComics];
		ComicsOnScreen.gameObject.SetActive(true);
	}
	
	public void HideComics()
	{
		Background.SetActive(false);
		Foreground.SetActive(false);
		// Needs a prior ShowComics, since ComicsOnScreen is null until one runs and after each
		// hide.
		ComicsOnScreen.gameObject.SetActive(false);
		ComicsOnScreen = null;
	}
	
}
