/*
 * Describes one level as data: four roundLevel values, lists of mapSrcLevel and dropItemLevel
 * entries, and name, size and position properties; mapSrcLevel holds each entry's index, position,
 * id and defaults.
 */
using UnityEngine;
using System.Collections.Generic;

//
//The class for mapLevel
//
public class mapLevel
{
	/// <summary>
	/// The four side fields are built when the object is created, so a new mapLevel has none null.
	/// </summary>
	public roundLevel roundLeft = new roundLevel ();
	public roundLevel roundRight = new roundLevel ();
	public roundLevel roundTop = new roundLevel ();
	public roundLevel roundDown = new roundLevel ();
    /// <summary>
    /// Both lists start empty rather than null, so entries can be added without a null check.
    /// </summary>
    public List<mapSrcLevel> _mapSrc = new List<mapSrcLevel>();
    public List<dropItemLevel> _dropItem = new List<dropItemLevel>();
    

    public string levelName { get; set; }
    public float wMap { get; set; }
    public float hMap { get; set; }
    public float px { get; set; }
    public float py { get; set; }
}

public class mapSrcLevel
{
    public int index;
    public float px;
    public float py;
    public int id = 1;
    public float createProbability = 100;
    public float iCameraDistance = 0;
    public float iCameraDistanceY = 0;
    public int bkMap = 3005;
}
