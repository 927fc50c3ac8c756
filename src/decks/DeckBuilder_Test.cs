/*
 * Checks CardData.NormalizedCount on a fresh test deck. The assertions expect ids 110, 1110 and
 * 2110 to be counted as one group, while 10110, 11110 and 12110 each count only their own copies.
 */
using SharpUnit;

public class DeckBuilder_Test : TestCase
{
	private CardData testDeck;
	
	public DeckBuilder_Test() {
	}
	
	public override void SetUp() {
		// A new CardData before each test means every count starts from zero.
		testDeck = new CardData();
		testDeck.isTesting = true;
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestNormalizedCount() {
		testDeck.AddCard(110, true, false);
		testDeck.AddCard(110, true, false);
		testDeck.AddCard(110, true, false);
		testDeck.AddCard(110, true, false);
		Assert.AreEqual(4, testDeck.NormalizedCount(110));
		
		// Each added 1110 or 2110 raises the count for 110, but adding 10110 leaves it at 6.
		testDeck.AddCard(1110, true, false);
		Assert.AreEqual(5, testDeck.NormalizedCount(110));
		testDeck.AddCard(2110, true, false);
		Assert.AreEqual(6, testDeck.NormalizedCount(110));
		testDeck.AddCard(10110, true, false);
		Assert.AreEqual(6, testDeck.NormalizedCount(110));
		
		Assert.AreEqual(1, testDeck.NormalizedCount(10110));
		// The grouping works both ways: querying 1110 or 2110 returns the same total of 6 as
		// querying 110.
		Assert.AreEqual(6, testDeck.NormalizedCount(1110));
		Assert.AreEqual(6, testDeck.NormalizedCount(2110));
		Assert.AreEqual(1, testDeck.NormalizedCount(11110));
		Assert.AreEqual(1, testDeck.NormalizedCount(12110));
	}
}
