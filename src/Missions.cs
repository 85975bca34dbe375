/*
 * Serializable data for one delivery. NewAcceptButtonScript uses _dropPoint and _timers to start
 * it, and MissionButtonScript shows its title, cash, destination, product, distance and time
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]

public class Missions  {
	public Transform _pickUpPoint;
	public Transform _dropPoint;
	public float _timers;
	public int _trailerIndex;
	public int _keyIndex;
	public float _expPoints;
	public float _cashPoints;
	public int _cityNo;

    public string _shipMentTitle;

    public string _destination;
    public string _product;
    public string _time;
    public string _distance;


    public string CouriorCompany;
    public string CityName;
    public string CouriorType;
    public string CouriorCity;
    //Distance//;
    public string ShowDistance;
    //Time//;
    public string ShowTime;

}
