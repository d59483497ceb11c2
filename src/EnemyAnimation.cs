/*
 * Animates an enemy's sprite sheet and hurt flash each frame from the EnemyMover and
 * CharacterController on the enemy object. The sign of the velocity picks the facing row, z before
 * x. enemyTurn keeps that row, so a still enemy keeps its last facing. SetSpriteAnimation turns
 * elapsed time into a cell of a 2-column, 4-row sheet through texture offset and scale. While the
 * mover's swordHit is set, the hurt texture and a random emission tint show; once it clears, the
 * normal look is restored one time.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class EnemyAnimation : MonoBehaviour
{
	public int rowCount;

	public int rowNumber;

	public int colNumber;

	public int totalCells;

	public int fps;

	public Vector2 offset;

	public int enemyTurn;

	/// <summary>
	/// Held untyped, so the comparisons below go through late-bound operator calls.
	/// </summary>
	public object enemySpeed;

	public GameObject enemy;

	public bool hurtAnim;

	public bool hurting;

	public Texture normalEnemy;

	public Texture hurtEnemy;

	public EnemyAnimation()
	{
		rowCount = 4;
	}

	public virtual void Update()
	{
		hurtAnim = ((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).swordHit;
		enemySpeed = ((CharacterController)enemy.GetComponent(typeof(CharacterController))).velocity;
		// Row choice: z negative gives row 0, z positive row 2, x negative row 1, x positive row
		// 3. A diagonal move with any z motion uses the z row.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(enemySpeed, "z"), 0)))
		{
			SetSpriteAnimation(2, 4, 0, 0, 2, fps);
			enemyTurn = 0;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(enemySpeed, "z"), 0)))
		{
			SetSpriteAnimation(2, 4, 2, 0, 2, fps);
			enemyTurn = 2;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(enemySpeed, "x"), 0)))
		{
			SetSpriteAnimation(2, 4, 1, 0, 2, fps);
			enemyTurn = 1;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(enemySpeed, "x"), 0)))
		{
			SetSpriteAnimation(2, 4, 3, 0, 2, fps);
			enemyTurn = 3;
		}
		else
		{
			SetSpriteAnimation(2, 4, enemyTurn, 0, 2, fps);
		}
		if (hurtAnim)
		{
			renderer.material.mainTexture = hurtEnemy;
			// The integer Random.Range excludes its upper bound, so channel is 0, 1 or 2; that
			// channel stays at 0.5 and the other two flicker between 0 and 0.5.
			int channel = Random.Range(0, 3);
			if (channel == 0)
			{
				renderer.material.SetColor("_Emission", new Color(0.5f, Random.Range(0f, 0.5f), Random.Range(0f, 0.5f), 1f));
			}
			else if (channel == 1)
			{
				renderer.material.SetColor("_Emission", new Color(Random.Range(0f, 0.5f), 0.5f, Random.Range(0f, 0.5f), 1f));
			}
			else
			{
				renderer.material.SetColor("_Emission", new Color(Random.Range(0f, 0.5f), Random.Range(0f, 0.5f), 0.5f, 1f));
			}
			hurting = true;
		}
		// hurting makes the restore run only on the first frame after the hurt ends, not every
		// frame.
		if (!hurtAnim && hurting)
		{
			renderer.material.mainTexture = normalEnemy;
			renderer.material.SetColor("_Emission", new Color(0.5f, 0.5f, 0.5f, 1f));
			hurting = false;
		}
	}

	/// <summary>
	/// Its parameters shadow the same-named fields. Example: fps 8 at time 1.4 gives index 11, then
	/// 11 % 2 = 1. size is (0.5, 0.25), uIndex 1, vIndex 0. With rowNumber 2 the offset is (0.5, 1
	/// - 0.25 - 2 * 0.25) = (0.5, 0.25). Rows count from the top of the texture.
	/// </summary>
	public virtual void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		int index = (int)(Time.time * fps);
		index %= totalCells;
		Vector2 size = new Vector2(1f / colCount, 1f / rowCount);
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		offset = new Vector2((uIndex + colNumber) * size.x, 1f - size.y - (vIndex + rowNumber) * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
