using System.Linq;

/// <summary>Set-up for the lane tests: a player at a level, with save keys, playing its lane.</summary>
public abstract class LaneTest : MenuTest
{
	/// <summary>Creates Bob at the level with the save keys given, presses Play, and, unless the lane
	/// is left at its objective window, presses OK and waits out the 3-2-1 countdown.</summary>
	protected string PlayLane(int level, bool countdown = true, params string[] keys)
	{
		NewPlayer();
		Rerun(keys.Prepend("player0_levelProgress=" + level).ToArray());
		Run("click GUI_Play_button", "wait 3");
		if (countdown) Run("click GUI_Ok_Objectives_button", "wait 4");
		return Run("show");
	}
}
