/*
 * Serializable data for one city: its number and its missions.
 */
using UnityEngine;
using System;

[Serializable]
public class GameLevels {

	public float _cityNo;
	public Missions[] _missions;




}
