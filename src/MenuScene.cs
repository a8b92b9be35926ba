/*
 * Holds the garage and map scene names as string constants.
 */
using UnityEngine;

public class MenuScene 
{
	public const string Garage = "GarageScene";
	public const string Map = "MapScene";
}
