/*
 * Checks the enemy scripts in scenes built by SceneTest: the animation rows and hurt flicker, the
 * cloud that hatches an enemy, sparkles that may drop hearts, wandering, and sword hits. Two
 * markers at (100, 0, 100) and (-100, 0, -100) bound the enemies' area.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	readonly GameObject max;
	readonly GameObject min;

	public EnemyTests()
	{
		max = Make("Max", "Untagged", new Vector3(100, 0, 100));
		min = Make("Min", "Untagged", new Vector3(-100, 0, -100));
	}

	/// <summary>
	/// Gives each enemy a collider of radius 1, so a default sword collider (radius 0.5) touches it
	/// from up to 1.5 away under the stub's sphere test.
	/// </summary>
	GameObject Enemy(Vector3 position)
	{
		GameObject enemy = Make("Octorok", "Enemy", position, typeof(CharacterController), typeof(AudioSource), typeof(EnemyMover), typeof(Renderer), typeof(EnemyAnimation));
		EnemyMover mover = Get<EnemyMover>(enemy);
		(mover.max, mover.min) = (max, min);
		mover.sparkle = Engine.Prefab("Sparkle");
		Get<CharacterController>(enemy).radius = 1;
		Get<EnemyAnimation>(enemy).enemy = enemy;
		return enemy;
	}

	[Fact]
	public void EnemyAnimation_PicksTheRowFromVelocityAndFlickersWhileHurt()
	{
		GameObject enemy = Enemy(Vector3.zero);
		EnemyAnimation anim = Get<EnemyAnimation>(enemy);
		(anim.normalEnemy, anim.hurtEnemy) = (new Texture(), new Texture());
		EnemyMover mover = Get<EnemyMover>(enemy);
		(mover.leftRight, mover.upDown) = (-1, 0);
		Run(Step);
		Assert.Equal(1, anim.enemyTurn);
		Assert.Equal(0.5f, enemy.renderer.material.GetTextureOffset("_MainTex").y);
		Assert.Equal(0.25f, enemy.renderer.material.GetTextureScale("_MainTex").y);

		// A hit stamped with the current time starts the hurt texture and a flickering emission;
		// half a second later both return to normal and hurting is cleared.
		mover.swordHit = true;
		mover.swordTime = Time.time;
		Run(Step);
		Assert.Same(anim.hurtEnemy, enemy.renderer.material.mainTexture);
		Color flicker = enemy.renderer.material.GetColor("_Emission");
		Assert.Contains(0.5f, new[] { flicker.r, flicker.g, flicker.b });
		Run(0.5f);
		Assert.Same(anim.normalEnemy, enemy.renderer.material.mainTexture);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), enemy.renderer.material.GetColor("_Emission"));
		Assert.False(anim.hurting);
	}

	[Fact]
	public void EnemyCreated_PlacesTheCloudInItsAreaAndHatchesAnEnemyAfterThePlayerEnters()
	{
		// Link at x -150 is outside the area, so the cloud is expected to stay idle.
		GameObject link = Make("Link", "Player", new Vector3(-150, 0, 0));
		GameObject cloud = Make("Cloud", "Untagged", Vector3.zero, typeof(Renderer), typeof(EnemyCreated));
		EnemyCreated created = Get<EnemyCreated>(cloud);
		(created.max, created.min, created.cloudEnd) = (max, min, new Material());
		created.enemy1 = Engine.Prefab("Octorok", typeof(CharacterController), typeof(EnemyMover));
		created.enemy2 = Engine.Prefab("Moblin", typeof(CharacterController), typeof(EnemyMover));
		// FindWithTag searches only the scene, not prefabs, so it finds no Enemy until one is
		// hatched.
		created.enemy1.tag = created.enemy2.tag = "Enemy";
		Run(1f);
		Vector3 p = cloud.transform.position;
		Assert.InRange(p.x, -80, 80);
		Assert.InRange(p.z, -80, 80);
		Assert.False(created.hatching);

		// Once Link is inside, cloudEnd is expected between 1.2 and 1.35 seconds, and the enemy
		// between 1.35 and 1.6.
		link.transform.position = Vector3.zero;
		Run(1.2f);
		Assert.NotSame(created.cloudEnd, cloud.renderer.material);
		Run(0.15f);
		Assert.Same(created.cloudEnd, cloud.renderer.material);
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Run(0.25f);
		GameObject enemy = GameObject.FindWithTag("Enemy");
		Assert.Equal(p.x, enemy.transform.position.x);
		Assert.Same(max, Get<EnemyMover>(enemy).max);
		Assert.Same(min, Get<EnemyMover>(enemy).min);
		Assert.False(cloud);
	}

	[Fact]
	public void EnemyDestroyed_MayDropAHeartAndTellsMasterThenGoes()
	{
		GameObject heart = Engine.Prefab("Heart");
		heart.tag = "Heart";
		// With eight sparkles, the drop count is only bounded, 1 to 7, since each may or may not
		// drop a heart.
		GameObject[] sparkles = new GameObject[8];
		for (int i = 0; i < sparkles.Length; i++)
		{
			sparkles[i] = Make("Sparkle", "Untagged", new Vector3(5, 0, 5), typeof(EnemyDestroyed));
			Get<EnemyDestroyed>(sparkles[i]).heartDrop = heart;
		}
		Run(0.5f);
		Assert.All(sparkles, s => Assert.True(s));
		Assert.Equal(0, master.dropCount);
		Run(0.1f);
		Assert.All(sparkles, s => Assert.False(s));
		Assert.InRange(master.dropCount, 1, 7);
		Assert.Equal(5, GameObject.FindWithTag("Heart").transform.position.x);
	}

	[Fact]
	public void EnemyMover_LeavesTheEdgeOfItsArea()
	{
		// Starting 10 from the minimum edge, the enemy must head inward past -89.
		GameObject enemy = Enemy(new Vector3(-90, 0, 0));
		Run(3f);
		Assert.True(enemy.transform.position.x > -89);
		Assert.Equal(0, enemy.transform.position.z);
	}

	[Fact]
	public void EnemyMover_TakesSwordHitsWithStunAndKnockbackAndDiesIntoASparkle()
	{
		GameObject enemy = Enemy(new Vector3(1, 0, 0));
		EnemyMover mover = Get<EnemyMover>(enemy);
		mover.life = 2;
		// The sword at the origin is 1 from the enemy, within 1.5, so the first step lands a hit:
		// life falls from 2 to 1 and knockback carries the enemy to x 7.
		GameObject sword = Make("Sword", "Sword", Vector3.zero, typeof(Collider));
		Run(Step);
		Assert.Equal(1, mover.life);
		Assert.True(mover.swordHit);
		Assert.Equal(7, enemy.transform.position.x, 3);

		Run(Step);
		sword.transform.position = enemy.transform.position;
		Run(Step);
		Assert.Equal(1, mover.life);

		sword.transform.position = Vector3.zero;
		Run(0.5f);
		Assert.False(mover.swordHit);
		// After the stun, a sword at x 6 is 1 from the enemy at 7 and lands the last hit; the kill
		// is counted a step later, and the sparkle is expected at 13.
		sword.transform.position = new Vector3(6, 0, 0);
		Run(Step);
		Assert.Equal(0, mover.life);
		Assert.Equal(0, master.killCount);
		Run(Step);
		Assert.False(enemy);
		Assert.Equal(1, master.killCount);
		Assert.Equal(13, GameObject.Find("Sparkle(Clone)").transform.position.x, 3);
	}
}
