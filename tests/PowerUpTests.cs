using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 17 and 24–27 (ball position, special balls, bonuses, hazards and bosses, moving
/// objects), played on a lane through the host.</summary>
public class PowerUpTests : LaneTest
{
	const string NoItems = "false,false,false,false,false,false,false,false,false,false,false";
	static ballThrow Ball => GameObject.FindWithTag("curr_ball").GetComponent<ballThrow>();
	static SpeedZone Speed => GameObject.Find("Speed Zone").GetComponent<SpeedZone>();
	static Collider Button(string ball) => GameObject.Find("GUI_Usable_" + ball + " Ball").collider;

	[Fact]
	public void BallPosition_TheCirclesSlideTheBallLeftAndRight()
	{
		PlayLane(50);
		Run("click Ball_position_L", "wait 1.2");
		Assert.Equal(0.4569431f, Ball.transform.position.x);
		Run("click Ball_position_R", "wait 1.2");	// from the left circle straight to the right one
		Assert.Equal(-0.4569431f, Ball.transform.position.x);
		Run("throw 0 0", "wait 2");
		Assert.Equal(0f, Ball.transform.position.x);	// the next ball waits in the centre
	}

	[Fact]
	public void LeadBall_PushesTheLaneBackOnImpact_ThenCoolsDown()
	{
		PlayLane(50, true, "player0_items=true," + NoItems);
		Run("wait 20", "click GUI_Usable_Lead Ball");
		Assert.Equal((9, true), (Ball.flavor, Ball.special));
		Run("throw 0 0", "wait 0.4");
		Assert.Equal(-10f, Speed.lnSpeed);
		Assert.False(Button("Lead").enabled);
		Run("wait 1");
		Assert.Equal(0.7f, Speed.lnSpeed);
		Run("wait 28.6");
		Assert.True(Button("Lead").enabled);	// 30 s cooldown
	}

	[Fact]
	public void QuickCharge_ShortensTheCooldownBy15Seconds()
	{
		PlayLane(50, true, "player0_items=true,false,false,false,false,false,false,false,false,false,false,true");
		Run("click GUI_Usable_Lead Ball", "throw 0 0", "wait 14");
		Assert.False(Button("Lead").enabled);
		Run("wait 1.2");
		Assert.True(Button("Lead").enabled);
	}

	[Fact]
	public void PaintBall_RecoloursThePinsInItsSplash_ThenItsColliderRegrows()
	{
		PlayLane(50, true, "player0_items=false,false,true,false,false,false,false,false,false,false,false,false");
		Run("wait 20", "click GUI_Usable_Paint Ball", "click Bowling Pin_parent(Clone)/Bowling Pin");
		SphereCollider splash = (SphereCollider)GameObject.Find("Paint Ball collider").collider;
		int colour = splash.GetComponent<Paint_Collider>().flavor, before = Painted(colour);
		Run("throw 0 0", "wait 0.5");
		Assert.True(Painted(colour) > before);
		Assert.Equal(0f, splash.radius);
		Run("wait 1");
		Assert.Equal(0.3f, splash.radius);	// ready for the next paint ball
	}

	static int Painted(int colour) => GameObject.FindGameObjectsWithTag("active_pin").Count(g => g.transform.Find("Bowling Pin").GetComponent<Pin_Properties>().flavor == colour);

	[Fact]
	public void NukeBall_WithoutThreeCells_OpensTheNukeWindowAndPauses()
	{
		PlayLane(50, true, "player0_items=false,false,false,false,false,false,false,false,true,false,false,false");
		string screen = Run("click GUI_Usable_Nuke Ball", "show");
		Assert.Contains("(paused)", screen);
		Assert.Contains("GUI_Nuke window", screen);
		Assert.False(Ball.special);
	}

	[Fact]
	public void Bonus_3x_MultipliesTheScoreForTenSecondsFromABuffSlot()
	{
		PlayLane(50);
		Run("wait 20", "throw 0 0", "wait 1");	// the 3x bonus rides in the middle column, behind a few pins
		GameObject bonus = GameObject.FindWithTag("buff_bonus");
		Assert.Equal("3x_bonus(Clone)", bonus.name);
		Assert.Equal(new Vector3(2, 5.835f, -0.9801659f), bonus.transform.position);
		Assert.Equal(3, Ball.bonusMult);
		Run("wait 10");
		Assert.Equal(0, Ball.bonusMult);
		Assert.Equal("queue_3x", bonus.tag);
		Assert.Equal(new Vector3(0, -2, 3), bonus.transform.position);
	}

	[Fact]
	public void Bonus_NotHit_BlinksAndReturnsToThePool()
	{
		PlayLane(50);
		GameObject bonus = GameObject.Find("3x_bonus(Clone)");
		Run("wait 40");
		Assert.Equal("queue_3x", bonus.tag);
		Assert.Equal(new Vector3(0, -2, 3), bonus.transform.position);
		Assert.True(bonus.collider.enabled && bonus.GetComponent<Bonus_Object>().bonusObj.renderer.enabled);
	}

	[Fact]
	public void Boss_PartsTakeHitsOfTheirColour_AndTheBarFollowsTheTotal()
	{
		PlayLane(30);
		Boss_Object boss = GameObject.Find("Boss").GetComponent<Boss_Object>();
		Assert.Equal(1, Ball.flavor);
		Run("throw 0 -0.6", "wait 3.5");
		Assert.Equal(47, boss.currHp);	// the cockpit, a wing and the engine are colour 1
		Assert.True(GameObject.Find("GUI_Progress_bar").animation["Progress Bar"].time > 0);
	}

	[Fact]
	public void MoveObject_MovesByTimeOrSpeed_AndRotates()
	{
		PlayLane(50);
		Transform t = new GameObject("Mover").transform;
		MoveObject mo = MoveObject.use;
		mo.StartCoroutine(mo.Translation(t, new Vector3(1, 0, 0), 0.5f, MoveType.Time));
		Run("wait 0.25");
		Assert.InRange(t.position.x, 0.4f, 0.6f);
		Run("wait 0.3");
		Assert.Equal(new Vector3(1, 0, 0), t.position);
		mo.StartCoroutine(mo.Translation(t, new Vector3(1, 0, 0), new Vector3(1, 0, 2), 4, MoveType.Speed));
		Run("wait 0.55");
		Assert.Equal(new Vector3(1, 0, 2), t.position);
		mo.StartCoroutine(mo.Rotation(t, new Vector3(0, 90, 0), 1));
		Run("wait 1.1");
		Assert.Equal(Quaternion.Euler(0, 90, 0), t.rotation);
	}
}
