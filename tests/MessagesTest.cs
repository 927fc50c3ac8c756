using System;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// Messages (Message.cs through message.php) and the music setting (HeaderMenu, AudioManager),
// reached from the world map through the header menu, as a player would.
[Collection("engine")]
public class MessagesTest
{
	static void As(string login, GameWebServer server, JasmineServer jasmine, Action job)
	{
		try {
			GameStart.Begin(login, "WorldMap", server, jasmine);
			// Several notices can follow one another, so every OK is pressed. The two steps let
			// the next one appear.
			while (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 30)) {
				GUIRecord.Press("OK");   // the unread-mail notice, the first-time help
				EngineLoop.Step();
				EngineLoop.Step();
			}
			Press("MENU");
			job();
		} finally {
			GameStart.End();
		}
	}

	static void Press(string label)
	{
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows(label), 300), label);
		GUIRecord.Press(label);
		// The step lets the press take effect before the next label is looked for.
		EngineLoop.Step();
	}

	static void Compose()
	{
		Press("Messages");
		Press("Compose");
	}

	static void Send(string to)
	{
		GUIRecord.Type(0, to);
		GUIRecord.Type(1, "Hello there");
		GUIRecord.Type(2, "Good luck in the arena.");
		EngineLoop.Step();
		// The label must match exactly, spaces included.
		Press("SEND - 10  .");
		// The result is not asserted, because an empty address may bring no OK at all.
		EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60);
	}

	[Fact]
	public void AMessageSentFromOneLoginIsReadInTheOthersInbox()
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			As("demo", server, jasmine, delegate {
				Compose();
				Send("Rival");
				Assert.True(GUIRecord.Shows("Your message has been sent to Rival for 10g."));
				// 1200 − 10 = 1190 gold.
				Assert.Equal(1190, GameManager.GetPlayerMoney());
			});
			As("rival", server, jasmine, delegate {
				// The unread count comes from login, before the inbox is opened.
				Assert.Equal(1, GameManager.unreadMessages);
				Press("Messages");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Demo"), 300));
				Press("Hello there");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("Good luck in the arena."), 300));
				Assert.True(EngineLoop.RunUntil(() => GameManager.unreadMessages == 0, 300));
				// Reading the message also marks it read on the server.
				Assert.True(server.State.Mail[0].read);
			});
		}
	}

	[Fact]
	public void NoAddressOrAnUnknownPlayerSendsNothingAndCostsNothing()
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			As("demo", server, jasmine, delegate {
				Compose();
				Send(string.Empty);
				// An empty address never reaches the server. An unknown player does reach it, but
				// stores no mail and charges nothing.
				Assert.DoesNotContain(server.Requests, r => r.Contains("SendMessage"));
				Send("Nobody");
				Assert.Contains(server.Requests, r => r.Contains("SendMessage"));
				Assert.Empty(server.State.Mail);
				Assert.Equal(1200, GameManager.GetPlayerMoney());
			});
		}
	}

	[Fact]
	public void DeletingAnUnreadMessageCountsItOff()
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			As("demo", server, jasmine, delegate {
				Compose();
				Send("Rival");
			});
			As("rival", server, jasmine, delegate {
				Press("Messages");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Hello there"), 300));
				GUIRecord.PressAt(2);   // the "all" check box (after MENU and Compose)
				EngineLoop.Step();
				Press("Delete");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("You have no messages to display."), 300));
				Assert.Equal(0, GameManager.unreadMessages);
			});
		}
	}

	[Fact]
	public void TheMusicSettingIsKeptFromOneStartToTheNext()
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				As("demo", server, jasmine, delegate {
					Assert.True(EngineLoop.RunUntil(() => AudioManager.Instance.curState == AudioManager.PlayState.playing, 60));
					Press("Music: On");
					Assert.True(EngineLoop.RunUntil(() => AudioManager.Instance.curState == AudioManager.PlayState.stopped, 300));
				});
				As("demo", server, jasmine, delegate {
					Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Music: Off"), 60));
					Press("Lobby");
					// There is no stop condition: it runs 120 frames so the Lobby has time to
					// start any music.
					EngineLoop.RunUntil(() => false, 120);
					Assert.Contains("MenuTheme", AudioManager.Instance.playList);
					Assert.Equal(AudioManager.PlayState.stopped, AudioManager.Instance.curState);
				});
			} finally {
				// Removing the saved setting lets later tests start with the music on.
				PlayerPrefs.DeleteKey("music");
			}
		}
	}
}
