/*
 * Fixture for the draw-then-discard card that gives each test a fresh GameModel; it declares no
 * test methods.
 */
using UnityEngine;
using SharpUnit;

public class DrawThenDiscardCard_Test : TestCase
{
	public DrawThenDiscardCard_Test() : base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
	}
	
	public override void TearDown ()
	{
		
	}

}
