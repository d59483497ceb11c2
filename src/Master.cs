using UnityEngine;

/// <summary>
/// The game state on the object tagged "Master". The other scripts reach these members by name
/// through the runtime, so each name must stay as it is.
/// </summary>
[System.Serializable]
public class Master : MonoBehaviour
{
	public int level;

	public int life;

	public bool sword;

	public bool triforce1;

	public bool triforce2;

	public bool triforce3;

	public int triforceCount;

	public int counter;

	public bool justGotTri1;

	public bool justGotTri2;

	public bool justGotTri3;

	public bool justGotRoads;

	public int slashCount;

	public int killCount;

	public int dropCount;

	/// <summary>
	/// The game begins on the overworld (level 2) with six heart pieces.
	/// </summary>
	public Master()
	{
		level = 2;
		life = 6;
	}

	public virtual void lifePlus()
	{
		life++;
	}

	public virtual void lifeMinus()
	{
		life--;
	}

	public virtual void counterPlus()
	{
		counter++;
	}

	public virtual void counterReset()
	{
		counter = 0;
	}

	public virtual void slashPlus()
	{
		slashCount++;
	}

	public virtual void killPlus()
	{
		killCount++;
	}

	public virtual void dropPlus()
	{
		dropCount++;
	}

	public virtual void triforcePlus()
	{
		triforceCount++;
	}

	public virtual void swordGot()
	{
		sword = true;
	}

	public virtual void triforce1Got()
	{
		triforce1 = true;
		justGotTri1 = true;
	}

	public virtual void triforce2Got()
	{
		triforce2 = true;
		justGotTri2 = true;
	}

	public virtual void triforce3Got()
	{
		triforce3 = true;
		justGotTri3 = true;
	}

	public virtual void roadsEntered()
	{
		justGotRoads = true;
	}
}
