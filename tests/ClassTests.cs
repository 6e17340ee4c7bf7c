/*
 * Plays lane 5 and, between command strings passed to Run, reads the fields of one game component
 * found by object name: the foul line's count and warnings, the colour zone's slots, the back
 * conveyor's speed and riders, and the current ball's shadow.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Five game classes, each as the game runs it in a lane.</summary>
public class ClassTests : PlayTest
{
	[Fact]
	public void FoulLine_CountsAPinOnce_AndItsRestockFreesIt()
	{
		PlayLane(5);
		FoulLine foul = Game<FoulLine>("Foul Line");
		// Knock down the front row but one pin, have a ball of its colour in hand, and let it cross.
		Pin_Properties keeper = null;
		// Until a pin is across the foul line, the bot aims at front-row pins of the ball's
		// colour, the front row being those within 0.05 of the largest z. Once that row is down to
		// one pin, that pin is kept for good: balls of its colour are held and the others go to
		// the gutter.
		Bot(() => foul.foulPinCount > 0, () =>
		{
			var front = Pins().Where(p => p.transform.position.z > Pins().Max(q => q.transform.position.z) - 0.05f).ToList();
			keeper = keeper ?? (front.Count == 1 ? front[0] : null);
			return keeper == null ? At(front.FirstOrDefault(p => p.flavor == Ball.flavor)) : keeper.flavor == Ball.flavor ? Hold : Gutter;
		});
		Run("wait 0.5");
		Assert.Equal((1, 1, true), (foul.foulPinCount, foul.warnings, keeper.foul));
		Assert.Equal(0f, Game<ConveyorMotion>("Conveyor_back").speed);	// stopped while a pin is across
		// The held ball has the kept pin's colour, so this throw knocks it down, and its restock
		// clears the foul count.
		Run(At(keeper));
		Run("wait 1");
		Assert.Equal((0, 1, false), (foul.foulPinCount, foul.warnings, keeper.foul));
		Assert.Equal("queue_pin", keeper.transform.parent.tag);
	}

	[Fact]
	public void ColorZone_FillsItsSlotsInOrder_AndARestockFreesTheSlotForTheNextPin()
	{
		PlayLane(5);
		Transform[] slots = Game<ColorZone>("Color Zone").colorArray;
		var inZone = Pins().Where(p => p.transform.position.z > -0.8f + 0.06f).ToList();
		Assert.True(inZone.Count > 0);
		Assert.All(inZone, p => Assert.Same(p.transform, slots[p.colorZoneElement]));
		// Slots fill in order, so with n pins in the zone their elements are exactly 0 to n-1.
		Assert.Equal(Enumerable.Range(0, inZone.Count), inZone.Select(p => p.colorZoneElement).OrderBy(i => i));
		Pin_Properties hit = inZone.Where(p => p.flavor == Ball.flavor).OrderByDescending(p => p.transform.position.z).First();
		int slot = hit.colorZoneElement;
		Run(At(hit));
		while (hit.transform.parent.tag != "queue_pin") Run("wait 0.05");
		Assert.False(hit.colorZone);
		Assert.Null(slots[slot]);
		Run("wait 6");	// the next row comes in
		Assert.NotNull(slots[slot]);
		Assert.Equal(slot, slots[slot].GetComponent<Pin_Properties>().colorZoneElement);
	}

	[Fact]
	public void ConveyorMotion_CarriesItsRidersOnlyWhileEnabled()
	{
		PlayLane(5, false);
		Run("click GUI_Ok_Objectives_button", "wait 2");	// the countdown holds the conveyors
		Transform pin = GameObject.FindWithTag("active_pin").transform;
		Assert.Equal(Game<ConveyorMotion>("Conveyor_back").transform, pin.parent);
		float z = pin.position.z;
		Run("wait 0.5");
		// At 2.5 s into the countdown the rider has not moved; 2 s later it has.
		Assert.Equal(z, pin.position.z);
		Run("wait 2");
		Assert.True(pin.position.z > z);
		Run("click GUI_Objective_button");
		z = pin.position.z;
		Assert.Contains("(paused)", Run("wait 1", "show"));
		Assert.Equal(z, pin.position.z);
	}

	[Fact]
	public void CurrballShadow_FollowsTheCurrentBall()
	{
		PlayLane(5);
		Run(At(Front()));
		Transform ball = GameObject.FindWithTag("curr_ball").transform, shadow = GameObject.Find("Curr Ball Shadow").transform;
		Assert.True(ball.position.z < 1);
		// The shadow's x and z are offset from the ball by 0.03 and -0.04, while its y is fixed at
		// 0.002; the floats are compared exactly.
		Assert.Equal((ball.position.x + 0.03f, 0.002f, ball.position.z - 0.04f), (shadow.position.x, shadow.position.y, shadow.position.z));
	}
}
