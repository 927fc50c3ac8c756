using System;
using System.Net;
using System.Net.Sockets;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// The start's scenes and the engine stand-in as a player meets them: attack effects that end,
// the world map's birds and clouds, the update screen's download, the deck builder's second
// LOAD page, the match cards' dragging.
[Collection("engine")]
public class ScenesTest
{
	static void Run(string scene, Action<GameWebServer> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				GameStart.Begin("demo", scene, server, jasmine);
				// The seed is fixed after Begin, so random choices made during the job repeat on
				// every run.
				UnityEngine.Random.seed = 1;
				job(server);
			} finally {
				GameStart.End();
			}
		}
	}

	// A quest match as SinglePlayerMatchTest starts it, up to the first sacrifice.
	static void Match(Action job)
	{
		// Wraps the shared match setup and drops the server argument that these tests don't use.
		SinglePlayerMatchTest.Match(delegate { job(); });
	}

	static bool Play(Func<bool> condition, int frames)
	{
		return SinglePlayerMatchTest.Play(condition, frames);
	}

	static GameObject Effect()
	{
		// Returns the first instantiated clone whose name starts with "Attack", or null when none
		// is in the scene.
		return EngineLoop.SceneObjects().Find(go => go.name.StartsWith("Attack") && go.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void AnAttackEffectIsRemovedAfterItsTime()
	{
		Match(delegate {
			Assert.True(Play(delegate {
				// Buttons are pressed only on side 0's turn with input unblocked. Turns keep
				// passing until some attack spawns an effect, within 20000 frames.
				if (GameModel.CurSide() == 0 && !Gameplay.Instance.blockedInput && GUIRecord.Shows("SKIP"))
					GUIRecord.Press("SKIP");
				else if (GameModel.CurSide() == 0 && !Gameplay.Instance.blockedInput && GUIRecord.Shows("END TURN"))
					GUIRecord.Press("END TURN");
				return Effect() != null;
			}, 20000));
			GameObject effect = Effect();
			EngineLoop.RunFor(4f);
			// The == comparison uses UnityEngine.Object's equality, under which a destroyed object
			// compares equal to null. The check therefore means the effect was removed within 4
			// seconds.
			Assert.True(effect == null);
		});
	}

	[Fact]
	public void BirdsAndCloudsComeOverTheWorldMap()
	{
		Run("WorldMap", delegate {
			bool bird = false, cloud = false;
			Assert.True(EngineLoop.RunUntil(delegate {
				// The |= keeps each flag once set, because a bird or cloud can leave the map
				// before the other one appears.
				bird |= UnityEngine.Object.FindObjectOfType<Bird>() != null;
				cloud |= UnityEngine.Object.FindObjectOfType<Cloud>() != null;
				return bird && cloud;
			}, 12000));
		});
	}

	// Cloud.Update, in the rain, destroys its object and then reads its emitter in the same frame.
	[Fact]
	public void ACloudLeavingTheWorldMapInTheRainIsDestroyedAtTheEndOfTheFrame()
	{
		Run("WorldMap", delegate {
			Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<Cloud>() != null, 12000));
			Cloud cloud = UnityEngine.Object.FindObjectOfType<Cloud>();
			// Placing the cloud at the edge makes its next Update take the leaving path. Rain is
			// on for that single step only.
			cloud.transform.position = new Vector3(150, 120, 0);   // at the map's edge
			WorldEnvirontment.raining = true;
			EngineLoop.Step();
			WorldEnvirontment.raining = false;
			Assert.True(cloud == null);
			// No error may be logged when the emitter is read after the destroy.
			Assert.Empty(EngineLoop.Errors);
		});
	}

	[Fact]
	public void TheUpdateScreenDownloadsTheCardBundlesAndShowsAFailedDownload()
	{
		// With the bundle cleared, the update screen must download the cards again and not reuse
		// them.
		GameManager.cardAssetBundle = null;   // as at a fresh start (the tests before loaded it)
		Run(GameStart.FirstScene, delegate(GameWebServer server) {
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("0%"), 300));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("100%") && GUIRecord.Shows("PLAY"), 300));
			Assert.Contains(server.Requests, r => r.StartsWith("cards/cards" + BuildConfig.resourcesVersion));
		});
		// Binding to port 0 gets a free port. Stopping the listener leaves nothing there, so the
		// connection fails and the update screen reports the failure.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		GameManager.cardAssetBundle = null;
		try {
			GameStart.Connect("demo", GameStart.FirstScene, port, 0);
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Updating failed. Please try again."), 300));
			// After 30 more frames the failure message, 0% and CANCEL must all still be shown, so
			// the screen doesn't recover or move on by itself.
			EngineLoop.Step(30);
			Assert.True(GUIRecord.Shows("Updating failed. Please try again.") && GUIRecord.Shows("0%") && GUIRecord.Shows("CANCEL"));
		} finally {
			GameStart.End();
		}
	}

	[Fact]
	public void TheDeckBuildersSecondLoadPageShowsTheLastHeroes()
	{
		Run(GameStart.FirstScene, delegate {
			// Each label is pressed once shown, followed by a second of simulated time for the
			// next screen. ">" turns to the second LOAD page.
			foreach (string label in new[] { "PLAY", "MENU", "Deck Builder", "LOAD", ">" }) {
				Assert.True(Play(() => GUIRecord.Shows(label), 600), label);
				GUIRecord.Press(label);
				EngineLoop.RunFor(1f);
			}
			Assert.True(GUIRecord.Shows("heroIcons32") && GUIRecord.Shows("<"));
			Assert.Empty(EngineLoop.Errors);
		});
	}

	[Fact]
	public void AMatchCardHasTheOneUIDragCardTheGameGivesIt()
	{
		Match(delegate {
			// Each card in side 0's hand has exactly one drag component. Side 0's hero has one and
			// the enemy hero has none.
			for (int i = 0; i < GameModel.HandCount(0); i++)
				Assert.Single(GameModel.GetHand(0, i).gameObject.GetComponents<UIDragCard>());
			Assert.Single(GameModel.GetHero(0).gameObject.GetComponents<UIDragCard>());
			Assert.Empty(GameModel.GetHero(1).gameObject.GetComponents<UIDragCard>());
		});
	}
}
